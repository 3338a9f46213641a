/*
 * Death state with every enable flag off: Enter plays the death animation and, when a sound entry
 * exists for the unit's card, loads the die sound and plays it on the skill channel.
 */
using EnumLibrary;

public class DeadState : UnitState
{
    public DeadState(Unit role, UnitStateType state) : base(role, state)
    {
        this.ConduceSkillEnable = false;
        this.HarmfulSkillEnable = false;
        this.HotBuffEnable = false;
        this.DotBuffEnable = false;
        this.ChangeActionBuffEnable = false;
        IsBaTi = true;
        OutOfControl = true;

        m_AnimationDatas = AnimationDataManager.GetInstance().GetData(AnimationDataEnum.DEAD);
    }

    public override void Enter(params object[] ps)
    {
        base.Enter(ps);

        m_Owner.AnimationComp.Play(m_AnimationDatas);

        // The card id comes from UnitManager's data for this unit's uid, not from the owner's
        // AttributeComp.
        UnitPropData prop = UnitManager.GetInstance().GetData(m_Owner.m_Uid);

        // No sound plays when the dictionary lacks the id or the entry is not a CardSoundItem.
        if (GameData.Instance.CardSoundDictionary.ContainsKey(prop.Config.id))
        {
            CardSoundItem soundItem = GameData.Instance.CardSoundDictionary[prop.Config.id] as CardSoundItem;

            if (soundItem != null)
            {
                // Playback happens inside the load callback.
                GameTools.LoadAudio(soundItem.DieSound, delegate(UnityEngine.AudioClip Sound)
                {
                    Audio.AudioManager.Instance.PlaySoundEffect(Sound, AudioEnum.SoundChannelType.CHANNEL_SKILL, 0, false);
                });
            }
        }
    }

    public override void Update()
    {
        base.Update();
    }

    public override void Exit()
    {
        base.Exit();
    }
}
