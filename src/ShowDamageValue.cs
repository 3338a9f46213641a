/*
 * Floats a damage number from its current local position by the given offset over the lifetime.
 * ArtDigital draws up to seven digits, and when the position tween finishes, PrefabDisappear is
 * called.
 */
using UnityEngine;

public class ShowDamageValue : BattleUIEffect
{
    private const int MAX_SIZE = 7;
    public Transform m_digitalRoot;
    public ArtDigital m_digitalValue;
    public UISprite[] mSpList;

    private float lifeTime;
    private TweenPosition twPosition;
    int numSize;
    float numWidth;

    public void initShowDamageValue(int _value, int _baseZeroId, float _lifeTime, float toDeltaX, float toDeltaY, float toDeltaZ)
    {
        lifeTime = _lifeTime;
        m_digitalValue.InitArtDigital(_baseZeroId);
        numSize = m_digitalValue.SetValue(_value, MAX_SIZE);
        // Shifts the digits left by half a digit width plus half the digit count minus one. A
        // width of 20 with 4 digits gives x = -(10 + 1) = -11.
        m_digitalRoot.localPosition = new Vector3(-(numWidth * 0.5f + (numSize * 0.5f - 1)), 0, 0);

        twPosition.duration = lifeTime;
        Vector3 basePos = transform.localPosition;
        twPosition.from = basePos;        
        twPosition.to = new Vector3(basePos.x + toDeltaX, basePos.y + toDeltaY, basePos.z + toDeltaZ);
        twPosition.ResetToBeginning();
        twPosition.PlayForward();
    }
    // Use this for initialization
    void Awake()
    {
        // Replaces any assigned m_digitalRoot and m_digitalValue with the child named Container
        // and its ArtDigital.
        m_digitalRoot = transform.FindChild("Container");
        m_digitalValue = m_digitalRoot.GetComponent<ArtDigital>();

        numWidth = m_digitalRoot.GetChild(0).GetComponent<UISprite>().width;


        twPosition = transform.GetComponent<TweenPosition>();

        EventDelegate.Add(twPosition.onFinished, PrefabDisappear);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
