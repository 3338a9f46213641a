/*
 * Shows an integer with an array of sprites named by numbers. InitArtDigital sets the sprite-name
 * number for digit zero. SetValue asks UITools.getDigital for one digit per slot, hides the slots
 * marked -1 and names each other slot baseZeroId plus its digit. SetSprite puts one fixed sprite
 * on every slot.
 */
using UnityEngine;

public class ArtDigital : MonoBehaviour 
{
	public UISprite[] DigitalList;
    private int baseZeroId = 0;
    public void InitArtDigital(int _baseZeroId)
    {
        this.baseZeroId = _baseZeroId;
    }

    public int SetValue(int value, int maxSize)
    {
        // Slot i takes entry i, so maxSize must be at least DigitalList.Length; with baseZeroId
        // 100, value 42 and maxSize 3 the digits are [-1,2,4], so slot 0 is hidden, slots 1 and 2
        // show "102" and "104", and the method returns 2.
        int[] digitalArr=UITools.getDigital(value,maxSize);
        int sLen = DigitalList.Length;
        int realSLen = 0;
        for (int i=0;i<sLen;++i) {
            UISprite sprite = DigitalList[i];

            int artNo = digitalArr[i];
            if (artNo == -1)
            {
                sprite.gameObject.SetActive(false);
            }
            else
            {
                sprite.gameObject.SetActive(true);
                sprite.spriteName = (baseZeroId + artNo).ToString();
                realSLen++;
            }
        }

        return realSLen;
    }
    /// <summary>
    /// 设置一个固定sprite
    /// </summary>
    /// <param name="spriteName">Sprite name.</param>
    public void SetSprite(string spriteName)
    {
        int sLen = DigitalList.Length;
        for (int i = 0; i < sLen; ++i)
        {
            UISprite sprite = DigitalList[i];
            // Enables the sprite component and reactivates slot GameObjects that SetValue
            // deactivated.
            sprite.gameObject.SetActive(true);
            sprite.enabled = true;
            sprite.spriteName = spriteName;
        }
    }
}
