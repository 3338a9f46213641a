/*
 * The game's UI helpers: instances of UI prefabs and effects (from the caches, else from the prefab asset),
 * audio clips, materials, label localisation, atlases from the atlas cache, screenshots, colours,
 * screen/world conversions, the 3DES text codec of the guarded card/equipment values, and small text/time
 * formatters.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class GameTools
{
    /// <summary>
    /// An active instance of the named UI prefab, named like the prefab: with useCache, a view returned to the UI
    /// cache (CacheManager CACHE_UI) is reused first. The prefab comes from the editor layout folder when
    /// GameApp.IsResourceLoad, else from ResManager.ReqUI, which must answer at once from the preloaded UI bundle.
    /// Null when there is no such prefab.
    /// </summary>
    public static GameObject LoadUI(string PrefabName, bool useCache = true)
    {
        if (string.IsNullOrEmpty(PrefabName))
        {
            return null;
        }
        if (useCache)
        {
            GameObject Cached = FromCache(CacheType.CACHE_UI, PrefabName);
            if (Cached != null)
            {
                return Cached;
            }
        }
        GameObject Prefab = null;
        if (GameApp.IsResourceLoad)
        {
            Prefab = Resources.LoadAssetAtPath<GameObject>("Assets/RawRes/ui/layout2/" + PrefabName + ".prefab");
        }
        else
        {
            ResManager.GetInstance().ReqUI(PrefabName, delegate(GameObject Go, string ModelName, string InfoName, object Data)
            {
                Prefab = Go;
            }, null, null, null);
        }
        if (Prefab == null)
        {
            Debug.LogWarning("GameTools.LoadUI: no UI prefab " + PrefabName);
            return null;
        }
        return Copy(Prefab, PrefabName);
    }

    /// <summary>
    /// An instance of the named UI effect: an effect returned to the effect cache first, else a copy of the prefab
    /// that ResManager.ReqUiEffect hands over (at once, from the preloaded effects). Null when there is none.
    /// </summary>
    public static GameObject LoadUIEffect(string EffectName)
    {
        GameObject Cached = FromCache(CacheType.CACHE_EFFECT, EffectName);
        if (Cached != null)
        {
            return Cached;
        }
        GameObject Prefab = null;
        ResManager.GetInstance().ReqUiEffect(EffectName, delegate(GameObject Go) { Prefab = Go; });
        return Copy(Prefab, EffectName);
    }

    /// <summary>
    /// An instance of the named battle effect: from the effect cache, else a copy of ResManager.ReqBattleEffect's prefab.
    /// </summary>
    public static GameObject LoadBattleEffect(string EffectName)
    {
        GameObject Cached = FromCache(CacheType.CACHE_EFFECT, EffectName);
        if (Cached != null)
        {
            return Cached;
        }
        GameObject Prefab = null;
        ResManager.GetInstance().ReqBattleEffect(EffectName, delegate(GameObject Go) { Prefab = Go; });
        return Copy(Prefab, EffectName);
    }

    /// <summary>
    /// Hands the named clip of the audio bundle (GameData.GameAudio) to the callback; nothing is called when there is
    /// no such clip.
    /// </summary>
    public static void LoadAudio(string AudioName, Action<AudioClip> OnLoaded)
    {
        if (string.IsNullOrEmpty(AudioName) || GameData.Instance.GameAudio == null)
        {
            return;
        }
        AudioClip Clip = GameData.Instance.LoadAudio(AudioName);
        if (Clip != null && OnLoaded != null)
        {
            OnLoaded(Clip);
        }
    }

    /// <summary>
    /// The named material asset (Resources), or null.
    /// </summary>
    public static Material LoadMaterial(string MaterialName)
    {
        return Resources.Load<Material>(MaterialName);
    }

    // The cached object, or null when there is none or the cache is not set up yet (before GameApp.InitGame).
    private static GameObject FromCache(CacheType Type, string Name)
    {
        CacheManager Cache = CacheManager.Instance;
        return Cache.CacheLib != null ? Cache.GetCache(Type, Name) : null;
    }

    private static GameObject Copy(GameObject Prefab, string Name)
    {
        if (Prefab == null)
        {
            return null;
        }
        GameObject Instance = UnityEngine.Object.Instantiate(Prefab) as GameObject;
        Instance.name = Name;
        Instance.SetActive(true);
        return Instance;
    }

    /// <summary>
    /// Localises the labels under go: a label whose text is a number found in the language table shows that text.
    /// </summary>
    public static void initTxt(GameObject go)
    {
        if (go == null || GameData.Instance.LangDictionary == null)
        {
            return;
        }
        foreach (UILabel Label in go.GetComponentsInChildren<UILabel>(true))
        {
            int Id;
            if (Label.text == null || !int.TryParse(Label.text.Trim(), out Id))
            {
                continue;
            }
            LangItem Item = GameData.Instance.LangDictionary[Id] as LangItem;
            if (Item != null)
            {
                Label.text = Item.txt;
            }
        }
    }

    /// <summary>
    /// The UIAtlas of that name: from the atlas cache (CacheManager CACHE_ATALAS), else the main asset of the
    /// preloaded atlas bundle of that name (uiAtlas/), or in the editor its prefab. Null when there is none.
    /// </summary>
    public static object LoadAtlas(string AtlasName)
    {
        if (string.IsNullOrEmpty(AtlasName))
        {
            return null;
        }
        GameObject AtlasObject = FromCache(CacheType.CACHE_ATALAS, AtlasName);
        if (AtlasObject == null && GameApp.IsResourceLoad)
        {
            AtlasObject = Resources.LoadAssetAtPath<GameObject>("Assets/RawRes/uiAtlas/" + AtlasName + ".prefab");
        }
        else if (AtlasObject == null)
        {
            AssetBundle Bundle = null;
            ResManager.GetInstance().ReqUiAtlasAssetbundle(AtlasName, ResPathManager.UiAtlasPath, delegate(AssetBundle Ab) { Bundle = Ab; });
            AtlasObject = Bundle != null ? Bundle.mainAsset as GameObject : null;
        }
        return AtlasObject != null ? AtlasObject.GetComponent<UIAtlas>() : null;
    }

    /// <summary>
    /// A texture of the screen area (the whole screen when Area is null).
    /// </summary>
    public static Texture2D CreateAreaScreenshot(Rect? Area)
    {
        Rect Source = Area.HasValue ? Area.Value : new Rect(0, 0, Screen.width, Screen.height);
        Texture2D Shot = new Texture2D(Mathf.Max(1, (int)Source.width), Mathf.Max(1, (int)Source.height), TextureFormat.RGB24, false);
        Shot.ReadPixels(Source, 0, 0);
        Shot.Apply();
        return Shot;
    }

    public static Color CreateColor(float r, float g, float b, float a = 1f)
    {
        return new Color(r, g, b, a);
    }

    /// <summary>
    /// World size of a length in screen pixels for the UI camera (orthographic, the screen's height is 2 units).
    /// </summary>
    public static float PixelConvertTo3DSize(float Pixel)
    {
        return Screen.height > 0 ? Pixel * 2f / Screen.height : Pixel;
    }

    /// <summary>
    /// The world point under a screen point, through the UI camera (the main camera when there is none).
    /// </summary>
    public static Vector3 ScreenPositionToWorldPosition(float x, float y, float z)
    {
        Camera Cam = CPanelManager.Instance.MainUICamera;
        if (Cam == null)
        {
            Cam = Camera.main;
        }
        if (Cam == null)
        {
            return new Vector3(x, y, z);
        }
        return Cam.ScreenToWorldPoint(new Vector3(x, y, z));
    }

    /// <summary>
    /// 3DES (CBC) of the UTF-8 text, as base64; the key and IV are derived from the key text.
    /// </summary>
    public static string Des3EncodeCBC(string Data, string Key)
    {
        using (TripleDES Des = CreateDes(Key))
        using (ICryptoTransform Encryptor = Des.CreateEncryptor())
        {
            byte[] Plain = Encoding.UTF8.GetBytes(Data ?? string.Empty);
            return Convert.ToBase64String(Encryptor.TransformFinalBlock(Plain, 0, Plain.Length));
        }
    }

    public static string Des3DecodeCBC(string Data, string Key)
    {
        using (TripleDES Des = CreateDes(Key))
        using (ICryptoTransform Decryptor = Des.CreateDecryptor())
        {
            byte[] Cipher = Convert.FromBase64String(Data ?? string.Empty);
            return Encoding.UTF8.GetString(Decryptor.TransformFinalBlock(Cipher, 0, Cipher.Length));
        }
    }

    private static TripleDES CreateDes(string Key)
    {
        byte[] Hash;
        using (SHA256 Sha = SHA256.Create())
        {
            Hash = Sha.ComputeHash(Encoding.UTF8.GetBytes(Key ?? string.Empty));
        }
        byte[] DesKey = new byte[24];
        byte[] Iv = new byte[8];
        Array.Copy(Hash, 0, DesKey, 0, 24);
        Array.Copy(Hash, 24, Iv, 0, 8);
        TripleDES Des = TripleDES.Create();
        Des.Mode = CipherMode.CBC;
        Des.Padding = PaddingMode.PKCS7;
        Des.Key = DesKey;
        Des.IV = Iv;
        return Des;
    }

    /// <summary>
    /// "k=v#k=v" (also ';' or '|' between pairs, ':' or ',' inside a pair) to an int dictionary; bad pairs are skipped.
    /// </summary>
    public static Dictionary<int, int> SplitStringToDic(string Text)
    {
        Dictionary<int, int> Result = new Dictionary<int, int>();
        if (string.IsNullOrEmpty(Text))
        {
            return Result;
        }
        string[] Pairs = Text.Split(new char[] { '#', ';', '|' }, StringSplitOptions.RemoveEmptyEntries);
        if (Pairs.Length == 1 && Text.IndexOf(',') >= 0 && (Text.IndexOf('=') >= 0 || Text.IndexOf(':') >= 0))
        {
            Pairs = Text.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        }
        foreach (string Pair in Pairs)
        {
            string[] Parts = Pair.Split(new char[] { '=', ':', ',' });
            int Key;
            int Value;
            if (Parts.Length >= 2 && int.TryParse(Parts[0].Trim(), out Key) && int.TryParse(Parts[1].Trim(), out Value))
            {
                Result[Key] = Value;
            }
        }
        return Result;
    }

    /// <summary>
    /// Milliseconds as "hh:mm:ss" (hours not limited to 24); negative counts as 0.
    /// </summary>
    public static string GetFormatTimeByMilliSecond(long MilliSecond)
    {
        long Seconds = Math.Max(0L, MilliSecond) / 1000;
        return string.Format("{0:D2}:{1:D2}:{2:D2}", Seconds / 3600, Seconds / 60 % 60, Seconds % 60);
    }
}
