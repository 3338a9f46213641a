/*
 * Shows a number with a fixed row of digit sprites (the main screen's two-digit VIP level). The
 * sprites come in the order UITools.getDigital fills its slots: index 0 is the right-hand
 * sprite. setValue(value, spriteNameZeroId) names each used slot spriteNameZeroId plus its digit, as
 * the sprites are named by number, and hides the slots getDigital marks unused: 14 with 9022 on two
 * slots gives "9026" on the right and "9023" on the left; 7 shows "9029" on the left and hides the
 * right-hand slot.
 */
using UnityEngine;

public class UINumbers
{
    private UISprite[] m_digits;

    public UINumbers(UISprite[] _digits)
    {
        m_digits = _digits;
    }

    public void setValue(int _value, int _spriteNameZeroId)
    {
        int size = m_digits.Length;
        int[] digitals = UITools.getDigital(_value, size);
        for (int i = 0; i < size; ++i)
        {
            UISprite sprite = m_digits[i];
            if (sprite == null)
            {
                continue;
            }
            if (digitals[i] == -1)
            {
                sprite.enabled = false;
            }
            else
            {
                sprite.enabled = true;
                sprite.spriteName = (_spriteNameZeroId + digitals[i]).ToString();
            }
        }
    }
}
