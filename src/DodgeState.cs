/*
 * Dodge state entered by WhenBeHurt when a fall hit is dodged, with the attacker's UnitPropData as
 * ps[0]. Enter shows UI for left-side units, plays the animation and sound, pushes the unit away
 * from the attacker and shows the dodge effect, and Exit adds a buff.
 */
using System;

using UnityEngine;

using FenveRen;
using EnumLibrary;
using Audio;

public class DodgeState : UnitState
{
    public DodgeState(Unit role, UnitStateType state)
        : base(role, state)
    {
        this.ConduceSkillEnable = true;
        this.HarmfulSkillEnable = false;
        this.HotBuffEnable = true;
        this.DotBuffEnable = true;
        this.ChangeActionBuffEnable = false;
        IsBaTi = false;
        OutOfControl = true;

        m_AnimationDatas = AnimationDataManager.GetInstance().GetData(AnimationDataEnum.DODGE);
    }

    public override void Enter(params object[] ps)
    {
        base.Enter(ps);

        //闪避时向远离攻击者的方向移动
        UnitPropData attacker = (UnitPropData)ps[0];

        // With no attacker unit, Enter stops here: no animation, sound, push or effect.
        if (attacker.Owner == null) return;

        if (m_Owner.AttributeComp.Prop.InitSide == UnitSideType.Left)
        {
            BattleUIManager.Instance.ShowDodge(m_Owner.GetPosition());
        }

        m_Owner.AnimationComp.Play(m_AnimationDatas);

        //闪避音效
        UnitPropData ownerData = UnitManager.GetInstance().GetData(m_Owner.m_Uid);

        // Same lookup as DeadState: sound plays only when the card id is listed and the entry is a
        // CardSoundItem.
        if (GameData.Instance.CardSoundDictionary.ContainsKey(ownerData.Config.id))
        {
            CardSoundItem soundItem = GameData.Instance.CardSoundDictionary[ownerData.Config.id] as CardSoundItem;

            if (soundItem != null)
            {
                GameTools.LoadAudio(soundItem.DieSound, delegate(UnityEngine.AudioClip Sound)
                {
                    Audio.AudioManager.Instance.PlaySoundEffect(Sound, AudioEnum.SoundChannelType.CHANNEL_SKILL, 0, false);
                });
            }
        }

        //击退设定
        Vector3 dir = m_Owner.GetPosition() - attacker.Owner.GetPosition();
        // Direction points from attacker to owner: owner at (3,0,0) and attacker at (1,0,0) give
        // (1,0,0); matching positions give a zero vector.
        dir.Normalize();
        m_Owner.SteeringComp.AddExternalForce(0, 4f, dir, true);

        //显示闪避特效
        EffectManager.GetInstance().ShowGeneralEffect(m_Owner, (int)EffectID.Dodge);
    }

    public override void Update()
    {
        base.Update();
    }

    public override void Exit()
    {
        base.Exit();

        m_Owner.BuffComp.Add((int)BuffEnum.BingZhiNinBuff, m_Owner.UID, 1, 0);
    }
}
