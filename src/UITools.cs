/*
 * Static UI helpers: splitting a number into per-slot digits for sprite displays, creating and
 * removing prefabs under a parent, building vectors and colours from plain arguments, shuffling an
 * int list, bounds-checked string access, tinting child sprites and starting a scale tween. The
 * methods are independent except that GetColorEx1 feeds GetColorEx0, which feeds GetColor, and
 * GetIndexCh relies on GetStringLen.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UITools {

    /// <summary>
    /// The highest index always holds the most significant digit: 42 with size 4 gives [-1,-1,2,4],
    /// and when the number has at least size digits, only its leading digits are kept, so 12345
    /// with size 3 gives [3,2,1].
    /// </summary>
    public static int[] getDigital(int value,int size) {
        int[] r_list=new int[size];
        if (value<0)value=-value;
        string sValue = value.ToString();
        int length = sValue.Length;
        if (size>length) {
            //数字不够位数的部分补充-1,客户端可以用-1判定不显示
            for (int i=0;i<size;++i) {
                if (i<length) {
                    r_list[size-i-1]=sValue[i]-'0';
                }
                else {
                    r_list[size-i-1]=-1;
                }
            }
        }
        else {
            for (int i=0;i<size;++i) {
                r_list[i] = sValue[size - 1 - i]-'0'; 
            }
        }
        return r_list;
    }
    public static float getCurTime()
    {
        return RealTime.time;
    }
    public static GameObject CreatePrefabEx(float posX, float posY, float posZ, string name, GameObject parent, int worldCoord)
    {
        GameObject go = GameTools.LoadUI(name, false);
        Transform t = go.transform;
        t.parent = parent.transform;
        // worldCoord 0 sets the position relative to the parent; any other value sets it in world
        // space, after parenting in both cases.
        if (worldCoord==0)
        {
            t.localPosition = new Vector3(posX, posY, posZ);
        }
        else
        {
            t.position = new Vector3(posX, posY, posZ);
        }
        t.localScale = new Vector3(1f,1f,1f);

        return go;
    }
    public static void RemovePrefab(GameObject go)
    {
        GameObject.Destroy(go);
    }

	public static GameObject UIAnimEffectAppear(float posX, float posY, float posZ, string name, GameObject parent, int worldCoord, int count = 10)
    {
        // count is passed through to PoolTool.SpawnUI.
        return BattleUIEffect.PrefabAppear(posX, posY, posZ, name, parent, worldCoord, count);
    }

    public static Vector3 GetVector3(float x, float y, float z)
    {
        return new Vector3(x, y, z);
    }
    public static int Float2Int(float f)
    {
        return (int)f;
    }
    public static Color GetColor(float r, float g, float b, float a=1.0f)
    {
        return new Color(r, g, b, a);
    }
    /// <summary>
    /// Multiplying a 0 to 255 channel by this maps it to 0 to 1; 128 becomes about 0.502.
    /// </summary>
    const float MASK_RGB = 0.003921569f;//= 1/255;
    public static Color GetColorEx0(int r, int g, int b, int a = 255)
    {
        float i = MASK_RGB;

        float rr = r * i;
        float gg = g * i;
        float bb = b * i;
        float aa = a * i;
        return GetColor(rr, gg, bb, aa);
    }
    /*  _hex alpha ＋ RGB
     *  注：此方法是将16进制的值转为0 ~ 1 颜色，alpha为0时按255处理
     */
    public static Color GetColorEx1(string hex)
    {
        // Eight digits such as 80FF0000 give a = 0x80, r = 0xFF, g = b = 0; values above 7FFFFFFF
        // parse as a negative int, but the masks still extract each byte, and a six-digit string
        // leaves the top byte zero, so it takes the opaque branch.
        int intHex = int.Parse(hex, System.Globalization.NumberStyles.HexNumber);
        int r = (intHex >> 16) & 0xFF;
        int g = (intHex >> (8)) & 0xFF;
        int b = (intHex) & 0xFF;
        int a = (intHex >> 24) & 0xFF;
        if (a == 0)
        {
            return GetColorEx0(r, g, b);
        }
        return GetColorEx0(r, g, b, a);
    }

    /// <summary>
    /// Repeatedly picks a random index in a working copy, moves that value to the result and
    /// removes it; the last remaining value is appended without a draw. Remove drops the first
    /// equal value, so duplicates still leave a permutation of the input, and an empty list returns
    /// an empty one.
    /// </summary>
    public static List<int> GetRandomIntList(List<int> srcList)
    {
        List<int> intList = new List<int>();
        List<int> srcListEx = new List<int>();
        int count = srcList.Count;
        if (count < 1)
        {
            return intList;
        }
        for (int i = 0; i < count; i++)
        {
            srcListEx.Add(srcList[i]);
        }
        while (count - 1 > 0)
        {
            int pickIndex = UnityEngine.Random.Range(0, count);
            int picked = srcListEx[pickIndex];
            intList.Add(picked);
            srcListEx.Remove(picked);
            count = srcListEx.Count;
        }
        intList.Add(srcListEx[0]);
        return intList;
    }

    /// <summary>
    /// 取得字符串index对应的字符
    /// index 0 ~ (len - 1)
    /// </summary>
    public static string GetIndexCh(string text, int index)
    {
        int len = UITools.GetStringLen(text);

        // Only the upper bound is checked, so index must not be negative; null or empty text gives
        // length 0, and every index from 0 up returns an empty string.
        if ((len - 1) < index)
        {
            return string.Empty;
        }
        return text[index].ToString();
    }
    /// <summary>
    /// 取得子字符串
    /// </summary>
    public static string GetSubString(string text, int offsetBeg, int offsetLen)
    {
        if (string.IsNullOrEmpty(text))
        {
            return string.Empty;
        }
        // The whole range must fit or the result is empty rather than truncated: "abcdef" with 4
        // and 3 returns an empty string.
        if (text.Length < offsetBeg + offsetLen)
        {
            return string.Empty;
        }
        return text.Substring(offsetBeg, offsetLen);
    }
    /// <summary>
    /// 字符串长度
    /// </summary>
    public static int GetStringLen(string text)
    {
        return string.IsNullOrEmpty(text) ? 0 : text.Length;
    }
    /// <summary>
    /// 长度为1的字符是否是16进制表示
    /// </summary>
    public static bool IsHexLetter(string letter)
    {
        // Only the first character is examined, and only lowercase a to f count, so "A" returns
        // false; an empty string makes the indexer throw.
        char c = letter[0];
        if ((c >= '0' && c <= '9') || (c >= 'a' && c <= 'f'))
        {
            return true;
        }
        return false;
    }

    // 设置子节点UISprite颜色
    public static void SetChildUISpriteColor(GameObject go, Color color)
    {
        // Only direct children are tinted, not deeper descendants.
        int count = go.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            Transform t = go.transform.GetChild(i);
            UISprite sp = t.GetComponent<UISprite>();
            if (sp != null)
            {
                sp.color = color;
            }
        }
    }

    // 绑定缩放动画到 相应节点 
    public static void SetTweenScale( GameObject go , Vector3 src, Vector3 mid, Vector3 dst, float delayTime, float sumTime, float midTime)
    {
        // An existing TweenScale is reused, so repeated calls retarget it, and ResetToBeginning
        // before PlayForward restarts from src even mid-tween.
        TweenScale TweenScale = go.GetComponent<TweenScale>();
        if ( TweenScale == null )
        {
            TweenScale = go.AddComponent<TweenScale>();
        }
        TweenScale.from     = src;
        TweenScale.middle   = mid;
        TweenScale.to       = dst;
        TweenScale.delay    = delayTime;
        TweenScale.duration = sumTime;
        TweenScale.midTime  = midTime;
        TweenScale.ResetToBeginning();
        TweenScale.PlayForward();
    }

    static public string[] SplitString( string Val , string Split )
    {
        // Only the first character of Split is used: "a,b;c" split by ",;" gives "a" and "b;c",
        // and an empty separator returns one empty string instead of Val.
        char[] split = Split.ToCharArray();

        if (split.Length > 0)
            return  Val.Split(split[0]) ;
        else
            return  new string[]{ string.Empty } ;
    }
}
