/*
 * Plays a critical-hit number. ArtDigital draws up to seven digits, TweenScale runs over the
 * lifetime with midTime at half of it, and the tween's finish calls PrefabDisappear.
 */
using UnityEngine;

public class ShowCrit : BattleUIEffect
{
    private const int MAX_SIZE = 7;
    public TweenScale m_TweenScale;
    public Transform m_digitalTRoot;
    public ArtDigital m_digitalValue;

    private float height;   // 相对高度
    private float numWidth;
    private float totalWidth;

    public void initShowCrit(int _value, int _baseZeroId, float _lifeTime)
    {
        m_digitalValue.InitArtDigital(_baseZeroId);
        int digitalNumber = m_digitalValue.SetValue(_value, MAX_SIZE);

        // Shifts the digits left by half a digit width plus half the digit count minus one, and
        // down by the sprite height. A width of 20 with 3 digits gives x = -(10 + 0.5) = -10.5.
        m_digitalTRoot.localPosition = new Vector3(-(numWidth * 0.5f + (digitalNumber * 0.5f - 1)), -height);

        m_TweenScale.duration = _lifeTime;
        m_TweenScale.midTime = 0.5f * _lifeTime;
        m_TweenScale.ResetToBeginning();
        m_TweenScale.PlayForward();
    }
    // Use this for initialization
    void Awake()
    {
        height = GetComponent<UISprite>().height;
        numWidth = m_digitalTRoot.GetChild(0).GetComponent<UISprite>().width;
        totalWidth = numWidth * (MAX_SIZE - 1);

        EventDelegate.Add(m_TweenScale.onFinished, PrefabDisappear);
    }
}
