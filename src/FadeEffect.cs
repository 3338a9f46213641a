/*
 * The full-screen fade mask: Start(target colour, seconds, callback) moves the mask's colour from its
 * current value to the target over that time (frame by frame, unscaled), then calls the callback once.
 * The colour is kept in MaskColor and applied to a UI widget on the same object when there is one.
 */
using UnityEngine;

public class FadeEffect : MonoBehaviour
{
    public delegate void FadeCallBack();

    public Color MaskColor = new Color(0f, 0f, 0f, 1f);

    private Color m_From;
    private Color m_Target;
    private float m_Duration;
    private float m_Elapsed;
    private bool m_IsFading;
    private FadeCallBack m_OnFinish;

    public void Start(Color Target, float Seconds, FadeCallBack OnFinish)
    {
        m_From = MaskColor;
        m_Target = Target;
        m_Duration = Seconds;
        m_Elapsed = 0f;
        m_OnFinish = OnFinish;
        m_IsFading = true;
        if (Seconds <= 0f)
        {
            Step(0f);
        }
    }

    private void Update()
    {
        if (m_IsFading)
        {
            Step(Time.unscaledDeltaTime);
        }
    }

    private void Step(float Delta)
    {
        m_Elapsed += Delta;
        float t = m_Duration > 0f ? Mathf.Clamp01(m_Elapsed / m_Duration) : 1f;
        SetColor(new Color(
            m_From.r + (m_Target.r - m_From.r) * t,
            m_From.g + (m_Target.g - m_From.g) * t,
            m_From.b + (m_Target.b - m_From.b) * t,
            m_From.a + (m_Target.a - m_From.a) * t));
        if (t >= 1f)
        {
            m_IsFading = false;
            FadeCallBack OnFinish = m_OnFinish;
            m_OnFinish = null;
            if (OnFinish != null)
            {
                OnFinish();
            }
        }
    }

    private void SetColor(Color Value)
    {
        MaskColor = Value;
        UIWidget Widget = GetComponent<UIWidget>();
        if (Widget != null)
        {
            Widget.color = Value;
        }
    }
}
