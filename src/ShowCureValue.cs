/*
 * Floats a heal number from its current local position by the given offset over the lifetime.
 * ArtDigital draws up to seven digits, and the position tween's finish calls PrefabDisappear.
 */
using UnityEngine;

public class ShowCureValue : BattleUIEffect
{
    private const int MAX_SIZE = 7;
    public Transform m_digitalRoot;
    public ArtDigital m_digitalValue;
    public UISprite[] mSpList;

    private float lifeTime;
    private TweenPosition m_TwnPos;
    private int numSize;
    private float numWidth;
    private float totalWidth;

    public void initShowCureValue(int _value, int _baseZeroId, float _lifeTime, float toDeltaX, float toDeltaY, float toDeltaZ)
    {
        lifeTime = _lifeTime;
        m_digitalValue.InitArtDigital(_baseZeroId);
        numSize = m_digitalValue.SetValue(_value, MAX_SIZE);
        // totalWidth is six digit widths, so a width of 20 with 3 digits gives x = 2 * 0.5 * 20 -
        // 120 = -100.
        m_digitalRoot.localPosition = new Vector3((numSize - 1) * 0.5f * numWidth - totalWidth, 0);

        Vector3 basePos = transform.localPosition;
        m_TwnPos.from = basePos;

        m_TwnPos.to = new Vector3(basePos.x + toDeltaX, basePos.y + toDeltaY, basePos.z + toDeltaZ);
        m_TwnPos.duration = lifeTime;
        m_TwnPos.ResetToBeginning();
        m_TwnPos.PlayForward();
    }
    // Use this for initialization
    void Awake()
    {
       
        // Needs a TweenPosition on this object and at least one child under m_digitalRoot.
        m_TwnPos = transform.GetComponent<TweenPosition>();

        EventDelegate.Add(m_TwnPos.onFinished, PrefabDisappear);

        numWidth = m_digitalRoot.GetChild(0).GetComponent<UISprite>().width;
        totalWidth = numWidth * (MAX_SIZE - 1);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
