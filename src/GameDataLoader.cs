/*
 * Fetches the data bundle, config/gamedata.assetbundle under the resource root (the persistent copy when there is
 * one), and takes the tables out of it on the main thread: one TextAsset per table, named after its
 * ProtocolDictionary key, whose bytes are the table in the PacketDataUtils layout. The bundle is built from
 * Assets/DataSource by tools/DataTool. A bundle that cannot be fetched is reported on the upgrade tips and the
 * boot stops there.
 */
using System.Collections.Generic;
using UnityEngine;

public static class GameDataLoader
{
    public delegate void OnAssetBundleComplete(AssetBundle bundle);

    public const string BUNDLE_NAME = "gamedata.assetbundle";

    /// <summary>
    /// Requests the bundle; onComplete runs on the main thread with it (null when the file is not a bundle).
    /// </summary>
    public static void StartLoad(OnAssetBundleComplete onComplete)
    {
        string url = ResPathManager.GetResPathAuto(ResPathManager.ConfigPath, BUNDLE_NAME);
        LResources.GetInstance().ReqAssetbundle(url, delegate (AssetBundle bundle)
        {
            onComplete(bundle);
        }, delegate ()
        {
            Debug.LogError("GameDataLoader: cannot load the data bundle " + url);
            UpgradeTips.Instance.SetTips("Fail to load the game data!");
        }, null);
    }

    /// <summary>
    /// The bytes of every table in the bundle by table name; the bundle is unloaded afterwards.
    /// </summary>
    public static Dictionary<string, byte[]> LoadFromAssetbundle(AssetBundle bundle)
    {
        Dictionary<string, byte[]> tables = new Dictionary<string, byte[]>();
        if (bundle == null)
        {
            Debug.LogError("GameDataLoader: the data bundle is missing or unreadable, no table is loaded");
            return tables;
        }
        foreach (Object asset in bundle.LoadAll(typeof(TextAsset)))
        {
            tables[asset.name] = (asset as TextAsset).bytes;
        }
        bundle.Unload(true);
        return tables;
    }
}
