/*
 * The game's resource manager. Resources come in asset bundles, files "<folder>/<name>.assetbundle" under
 * ResPathManager's roots (the downloaded copy first), read through LResources and kept by folder and name; a
 * request for a bundle that is loading waits for that load. Every request calls back, with null when the bundle
 * or the asset is missing (and a warning). Once a bundle is kept, its assets are answered at once.
 *   - packages: ReqResourcesPackage / ReqUiAtlasAssetbundle (the bundle itself);
 *   - UI prefabs: ReqUI, from the "uiPrefab" package of ui/ (the asset, for the caller to instantiate);
 *   - textures: from the registered "uiTex" / "battleTex" packages (sync), else a bundle of that name;
 *   - effects, spines, models, scripts: the asset of that name in a kept bundle of its folder, else the bundle
 *     of that name (battleEffect/, spine/, model/, uiEffect/, text/);
 *   - sounds: the registered "audio" package is the game data's sound bundle (GameData.GameAudio);
 *   - Lua: ReqAllLuaScript reads every text asset of the "luaScripts" package of text/ (one "@text <name>" block
 *     per Lua file) and becomes the Lua file reader (LuaScriptMgr.Loader), by name, without ".lua" and case.
 * ReleaseAssetbundle frees the packages whose content is taken out at start (uiRes/, text/), and
 * ReleaseBattleResource the bundles asked for by the battle.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

public class ResManager
{
    public const string BUNDLE_EXTENSION = ".assetbundle";
    public const string UI_PACKAGE = "uiPrefab";
    public const string LUA_PACKAGE = "luaScripts";

    private static ResManager m_Instance;

    private Dictionary<string, AssetBundle> m_Bundles = new Dictionary<string, AssetBundle>();
    private Dictionary<string, List<Action<AssetBundle>>> m_Loading = new Dictionary<string, List<Action<AssetBundle>>>();
    private HashSet<string> m_BattleBundles = new HashSet<string>();
    private Dictionary<string, byte[]> m_LuaScripts = new Dictionary<string, byte[]>();

    private AssetBundle m_UITexAB;
    private AssetBundle m_BattleTexAB;
    private AssetBundle m_AudioAB;

    public static ResManager GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new ResManager();
        }
        return m_Instance;
    }

    // ===== bundles =====

    public void ReqResourcesPackage(string name, string folder, Action<AssetBundle> onLoaded)
    {
        string key = folder + name;
        AssetBundle bundle;
        if (m_Bundles.TryGetValue(key, out bundle))
        {
            Answer(onLoaded, bundle);
            return;
        }
        List<Action<AssetBundle>> waiting;
        if (m_Loading.TryGetValue(key, out waiting))
        {
            waiting.Add(onLoaded);
            return;
        }
        waiting = new List<Action<AssetBundle>>();
        waiting.Add(onLoaded);
        m_Loading[key] = waiting;
        string url = ResPathManager.GetResPathAuto(folder, name + BUNDLE_EXTENSION);
        LResources.GetInstance().ReqAssetbundle(url, delegate(AssetBundle ab)
        {
            OnBundleLoaded(key, ab);
        }, delegate()
        {
            Debug.LogWarning("ResManager: cannot load the bundle " + url);
            OnBundleLoaded(key, null);
        }, null);
    }

    public void ReqUiAtlasAssetbundle(string name, string folder, Action<AssetBundle> onLoaded)
    {
        ReqResourcesPackage(name, folder, onLoaded);
    }

    private void OnBundleLoaded(string key, AssetBundle bundle)
    {
        if (bundle != null)
        {
            m_Bundles[key] = bundle;
        }
        List<Action<AssetBundle>> waiting;
        if (!m_Loading.TryGetValue(key, out waiting))
        {
            return;
        }
        m_Loading.Remove(key);
        foreach (Action<AssetBundle> onLoaded in waiting)
        {
            Answer(onLoaded, bundle);
        }
    }

    private static void Answer<T>(Action<T> callback, T value)
    {
        if (callback != null)
        {
            callback(value);
        }
    }

    // The named asset of a kept bundle of the folder, else of the bundle of that name (its main asset when no
    // asset has the name); null when there is none.
    private void ReqAsset<T>(string folder, string name, bool isBattle, Action<T> onLoaded) where T : UnityEngine.Object
    {
        T found = FindAsset<T>(folder, name);
        if (found != null)
        {
            Answer(onLoaded, found);
            return;
        }
        if (isBattle)
        {
            m_BattleBundles.Add(folder + name);
        }
        ReqResourcesPackage(name, folder, delegate(AssetBundle bundle)
        {
            T asset = null;
            if (bundle != null)
            {
                asset = bundle.Load(name, typeof(T)) as T;
                if (asset == null)
                {
                    asset = bundle.mainAsset as T;
                }
            }
            if (asset == null)
            {
                Debug.LogWarning("ResManager: no " + typeof(T).Name + " " + folder + name);
            }
            Answer(onLoaded, asset);
        });
    }

    private T FindAsset<T>(string folder, string name) where T : UnityEngine.Object
    {
        foreach (KeyValuePair<string, AssetBundle> pair in m_Bundles)
        {
            if (pair.Key.StartsWith(folder) && pair.Key.IndexOf('/', folder.Length) < 0)
            {
                T asset = pair.Value.Load(name, typeof(T)) as T;
                if (asset != null)
                {
                    return asset;
                }
            }
        }
        return null;
    }

    // ===== UI =====

    /// <summary>
    /// The UI prefab (asset) from the UI package; answered at once when the package is kept.
    /// </summary>
    public void ReqUI(string prefabName, Action<GameObject, string, string, object> onLoaded, string ModelName, string InfoName, object Data)
    {
        ReqResourcesPackage(UI_PACKAGE, ResPathManager.UiPath, delegate(AssetBundle bundle)
        {
            GameObject prefab = bundle != null ? bundle.Load(prefabName, typeof(GameObject)) as GameObject : null;
            if (prefab == null)
            {
                Debug.LogWarning("ResManager: no UI prefab " + prefabName);
            }
            if (onLoaded != null)
            {
                onLoaded(prefab, ModelName, InfoName, Data);
            }
        });
    }

    public void ReqUiEffect(string name, Action<GameObject> onLoaded)
    {
        ReqAsset(ResPathManager.UiEffectPath, name, false, onLoaded);
    }

    public void ReqUiSpine(string name, Action<GameObject> onLoaded)
    {
        ReqAsset(ResPathManager.SpinePath, name, false, onLoaded);
    }

    // ===== textures =====

    public void RegisterUITexAB(AssetBundle bundle)
    {
        m_UITexAB = bundle;
    }

    public void RegisterBattleTexAB(AssetBundle bundle)
    {
        m_BattleTexAB = bundle;
    }

    public Texture ReqUiTexture(string name)
    {
        return TextureOf(m_UITexAB, name, "UI");
    }

    public void ReqUiTexture(string name, Action<Texture> onLoaded)
    {
        Texture tex = m_UITexAB != null ? m_UITexAB.Load(name, typeof(Texture)) as Texture : null;
        if (tex != null)
        {
            Answer(onLoaded, tex);
            return;
        }
        ReqAsset(ResPathManager.UiTexturePath, name, false, onLoaded);
    }

    public Texture ReqBattleTexture(string name)
    {
        return TextureOf(m_BattleTexAB, name, "battle");
    }

    public void ReqBattleTexture(string name, Action<Texture> onLoaded)
    {
        Texture tex = m_BattleTexAB != null ? m_BattleTexAB.Load(name, typeof(Texture)) as Texture : null;
        if (tex != null)
        {
            Answer(onLoaded, tex);
            return;
        }
        ReqAsset(ResPathManager.BattleTexturePath, name, true, onLoaded);
    }

    private static Texture TextureOf(AssetBundle bundle, string name, string kind)
    {
        Texture tex = bundle != null ? bundle.Load(name, typeof(Texture)) as Texture : null;
        if (tex == null)
        {
            Debuger.LogWarning("ResManager: no " + kind + " texture " + name);
        }
        return tex;
    }

    // ===== sound =====

    public void RegisterAudioAB(AssetBundle bundle)
    {
        m_AudioAB = bundle;
        GameData.Instance.GameAudio = bundle;
    }

    // ===== battle =====

    public void ReqBattleEffect(string name, Action<GameObject> onLoaded)
    {
        ReqAsset(ResPathManager.BattleEffectPath, name, true, onLoaded);
    }

    public void ReqBattleSpineEffect(string name, Action<GameObject> onLoaded)
    {
        ReqAsset(ResPathManager.BattleEffectPath, name, true, onLoaded);
    }

    public void ReqBattleSpine(string name, Action<GameObject> onLoaded)
    {
        ReqAsset(ResPathManager.SpinePath, name, true, onLoaded);
    }

    public void ReqModel(string name, Action<GameObject> onLoaded)
    {
        ReqAsset(ResPathManager.ModelPath, name, true, onLoaded);
    }

    public void ReqScript(string name, Action<TextAsset> onLoaded)
    {
        ReqAsset(ResPathManager.TextPath, name, false, onLoaded);
    }

    public void ReleaseBattleResource()
    {
        foreach (string key in m_BattleBundles)
        {
            Release(key);
        }
        m_BattleBundles.Clear();
    }

    /// <summary>
    /// Frees the UI dependency packages (uiRes/) and the script packages (text/), whose content is taken out.
    /// </summary>
    public void ReleaseAssetbundle()
    {
        List<string> keys = new List<string>();
        foreach (string key in m_Bundles.Keys)
        {
            if (key.StartsWith(ResPathManager.UiResPath) || key.StartsWith(ResPathManager.TextPath))
            {
                keys.Add(key);
            }
        }
        foreach (string key in keys)
        {
            Release(key);
        }
    }

    private void Release(string key)
    {
        AssetBundle bundle;
        if (m_Bundles.TryGetValue(key, out bundle))
        {
            m_Bundles.Remove(key);
            if (bundle != m_UITexAB && bundle != m_BattleTexAB && bundle != m_AudioAB)
            {
                bundle.Unload(false);
            }
        }
    }

    // ===== Lua =====

    /// <summary>
    /// Reads every Lua source of the Lua package and hands the reader to the Lua bridge.
    /// </summary>
    public void ReqAllLuaScript()
    {
        m_LuaScripts.Clear();
        AssetBundle bundle;
        if (m_Bundles.TryGetValue(ResPathManager.TextPath + LUA_PACKAGE, out bundle))
        {
            foreach (UnityEngine.Object asset in bundle.LoadAll(typeof(TextAsset)))
            {
                TextAsset script = asset as TextAsset;
                string key = LuaKey(script.name);
                m_LuaScripts[key] = script.bytes;
                string bare = key.Substring(key.LastIndexOf('/') + 1);
                if (!m_LuaScripts.ContainsKey(bare))
                {
                    m_LuaScripts[bare] = script.bytes;
                }
            }
        }
        else
        {
            Debug.LogWarning("ResManager: the Lua package " + ResPathManager.TextPath + LUA_PACKAGE + " is not loaded");
        }
        Debug.Log("ResManager: " + m_LuaScripts.Count + " Lua names");
        LuaScriptMgr.Loader = ReadLuaFile;
    }

    private byte[] ReadLuaFile(string name, bool isLocal)
    {
        byte[] bytes;
        return name != null && m_LuaScripts.TryGetValue(LuaKey(name), out bytes) ? bytes : null;
    }

    private static string LuaKey(string name)
    {
        string key = name.Replace('\\', '/').Trim();
        if (key.EndsWith(".lua", StringComparison.OrdinalIgnoreCase))
        {
            key = key.Substring(0, key.Length - 4);
        }
        return key.ToLowerInvariant();
    }
}
