/*
 * Shows and hides an indicator with two tweens. Show rewinds both and plays the position tween
 * forward, ignoring repeat calls while already shown. Hide plays the alpha tween forward. Awake
 * registers a finish handler on each tween, passing this game object as the parameter.
 */
using UnityEngine;

public class ShowFuKong : MonoBehaviour
{
    public TweenAlpha m_TwnAlpha;
    public TweenPosition m_TwnPos;

    private bool m_show;

    public void Show()
    {
        if (m_show)
        {
            return;
        }

        m_show = true;
        // Alpha is only rewound here, not played, so it stays at its starting value until Hide.
        m_TwnAlpha.ResetToBeginning();
        m_TwnPos.ResetToBeginning();
        m_TwnPos.Play(true);
    }
    public void Hide()
    {
        m_show = false;
        m_TwnAlpha.Play(true);
    }
    public void Reset()
    {

    }
    private void OnAlphaFinish(GameObject go)
    {
    }
    private void OnPosFinish(GameObject go)
    {

    }

    // Use this for initialization
    void Awake()
    {
        m_show = false;

        EventDelegate TwAlphafinish = new EventDelegate(this, "OnAlphaFinish");
        TwAlphafinish.parameters = new EventDelegate.Parameter[] { new EventDelegate.Parameter(gameObject, string.Empty) };
        EventDelegate.Add(m_TwnAlpha.onFinished, TwAlphafinish);

        EventDelegate TwPosfinish = new EventDelegate(this, "OnPosFinish");
        TwPosfinish.parameters = new EventDelegate.Parameter[] { new EventDelegate.Parameter(gameObject, string.Empty) };
        EventDelegate.Add(m_TwnPos.onFinished, TwPosfinish);
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
