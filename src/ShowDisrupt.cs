/*
 * Fades its content after a delay, then calls PrefabDisappear. With a lifetime of 1 it waits 1.25
 * s, fades for 0.75 s and disappears at 2 s.
 */
using UnityEngine;

public class ShowDisrupt : BattleUIEffect
{
    private TweenAlpha twAlpha;
    public void initShowDisrupt(float _lifeTime)
    {
        twAlpha.duration = 0.75f * _lifeTime;
        twAlpha.delay = 1.25f * _lifeTime;
        twAlpha.ResetToBeginning();
        twAlpha.Play(true);
    }
    // Use this for initialization
    void Awake()
    {
        twAlpha = transform.GetComponent<TweenAlpha>();
        EventDelegate.Add(twAlpha.onFinished, PrefabDisappear);
    }
}
