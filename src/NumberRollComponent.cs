/*
 * Rolls a number up on a row of digit sprites (the power-change popup's containers). The digit
 * sprites are the UISprites under this object, taken right to left: by x, and where x ties, the
 * later child to the right. PlayRollEffect counts the shown number from 0 up to the value over
 * RollTime seconds, naming each digit sprite after the resource id that resName gives for its digit
 * and hiding the sprites UITools.getDigital marks unused (the right-hand ones, as the number is
 * laid out from the left); an optional label shows the same number as text. Once the
 * value is reached it is kept on show for HoldTime seconds, then the callback gets this object.
 * Playing again restarts the roll; the roll advances only while the object is active.
 */
using UnityEngine;
using System.Collections.Generic;

public class NumberRollComponent : MonoBehaviour
{
    public float RollTime = 1f;
    public float HoldTime = 1f;

    private UISprite[] m_Digits = null;
    private UILabel m_Label = null;
    private Dictionary<int, int> m_ResName = null;
    private UIEventListener.VoidDelegate m_CallBack = null;
    private int m_TargetValue = 0;
    private float m_Elapsed = 0f;
    private bool m_Playing = false;

    public void PlayRollEffect(int _Value, UILabel _Label, Dictionary<int, int> _ResName, UIEventListener.VoidDelegate _CallBack)
    {
        if (m_Digits == null)
        {
            FindDigits();
        }
        m_TargetValue = _Value;
        m_Label = _Label;
        m_ResName = _ResName;
        m_CallBack = _CallBack;
        m_Elapsed = 0f;
        m_Playing = true;
        ShowNumber(0);
    }

    void Update()
    {
        if (!m_Playing)
        {
            return;
        }
        m_Elapsed += Time.deltaTime;
        if (m_Elapsed < RollTime)
        {
            ShowNumber((int)(m_TargetValue * (m_Elapsed / RollTime)));
            return;
        }
        ShowNumber(m_TargetValue);
        if (m_Elapsed < RollTime + HoldTime)
        {
            return;
        }
        m_Playing = false;
        UIEventListener.VoidDelegate _CallBack = m_CallBack;
        m_CallBack = null;
        if (_CallBack != null)
        {
            _CallBack(gameObject);
        }
    }

    private void FindDigits()
    {
        UISprite[] _Sprites = GetComponentsInChildren<UISprite>(true);
        int _Count = _Sprites.Length;
        m_Digits = new UISprite[_Count];
        for (int i = 0; i < _Count; ++i)
        {
            // later children first, then a stable sort by x from right to left
            UISprite _Sprite = _Sprites[_Count - 1 - i];
            int j = i;
            while (j > 0 && m_Digits[j - 1].transform.position.x < _Sprite.transform.position.x)
            {
                m_Digits[j] = m_Digits[j - 1];
                --j;
            }
            m_Digits[j] = _Sprite;
        }
    }

    private void ShowNumber(int _Value)
    {
        if (m_Label != null)
        {
            m_Label.text = _Value.ToString();
        }
        int _Size = m_Digits.Length;
        if (_Size == 0)
        {
            return;
        }
        int[] _Digitals = UITools.getDigital(_Value, _Size);
        for (int i = 0; i < _Size; ++i)
        {
            UISprite _Sprite = m_Digits[i];
            int _Digit = _Digitals[i];
            if (_Digit == -1)
            {
                _Sprite.enabled = false;
                continue;
            }
            _Sprite.enabled = true;
            int _Res;
            if (m_ResName != null && m_ResName.TryGetValue(_Digit, out _Res))
            {
                _Sprite.spriteName = _Res.ToString();
            }
            else
            {
                _Sprite.spriteName = _Digit.ToString();
            }
        }
    }
}
