/*
 * Downloads and installs game resource updates one file at a time, driven by an outside per-frame
 * call to Update. The query methods chain server requests through callbacks: package check, then
 * incremental check, then server manifest, then local manifest. Comparing the two manifests fills
 * m_DownloadFiles and m_DownloadRecord, and Init and the integrity check fill the same queue.
 * Update pops that queue, writes each file under ResDicCheckPath and unpacks zips on a thread-pool
 * worker. Once every record is true, Update acts on m_Status. A separate first-package path
 * downloads and unpacks one zip while m_isFirstLoad holds the normal queue back.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
public class UpgradeManager
{
    public delegate void OnFinishFirstUpgrade();
    public delegate void OnFinishUpgrade();
    public delegate void OnFinishIntegrityCheck();
    /// <summary>
    /// Phase that decides what Update does once every queued file is recorded as done; only
    /// InitResFiles, Upgrading and IntegrityCheck trigger an action there.
    /// </summary>
    public enum Status
    {
        None, InitResFiles, QueryFullUpgrade, QueryIncrementUpgrade, QueryServerManifest, Upgrading, IntegrityCheck, Done
    }

    /// <summary>
    /// Invoked from Update on the main thread after the first-package zip has been unpacked and
    /// zip_config.txt written.
    /// </summary>
    public OnFinishFirstUpgrade onFinishFirstUpgrade;

    /// <summary>
    /// Invoked when neither a package nor an incremental update is reported, or when upgrade checks
    /// are off; after an incremental download the chain is rerun from QueryPackageUpgradeInfo
    /// instead of calling this directly.
    /// </summary>
    public OnFinishUpgrade onFinishUpgrade;

    /// <summary>
    /// Invoked when no files are missing, when upgrade checks are off, or when a repair queue has
    /// finished.
    /// </summary>
    public OnFinishIntegrityCheck onFinishIntegrityCheck;

    private Status m_Status;
    private float m_StartQueryTick;

    /// <summary>
    /// Download URL to completion flag. The unzip worker marks entries under a lock on this
    /// dictionary, which IsAllFilesDownloadFinish also takes. Entries are added with Add, so URLs
    /// must be unique.
    /// </summary>
    private Dictionary<string, bool> m_DownloadRecord;
    /// <summary>
    /// Pending files, consumed from index 0; a failed save or unpack puts the file back at index 0
    /// so it is retried next.
    /// </summary>
    private List<UpgradeFileInfo> m_DownloadFiles;
    private string m_PackageDownloadURL;

    private string m_CurFileName;

    /// <summary>
    /// Floats so the ratio in Update divides without integer truncation, e.g. 3 of 12 gives 25.
    /// </summary>
    private float m_LoadedFileCount;
    private float m_TotalFileCount;

    private bool m_Runnable;
    /// <summary>
    /// First-package flags: the worker thread sets m_isFirstLoadFnish or m_isFirstLoadFailed, and
    /// Update reads and clears them on the main thread on a later frame.
    /// </summary>
    private bool m_isFirstLoad = false;
    private byte[] m_firstUnzipBytes;
    private bool m_isFirstUnzip = false;
    private bool m_isFirstLoadFnish = false;
    private bool m_isFirstLoadFailed = false;
    private bool m_NeedCheckFinish = false;
    /// <summary>
    /// True while one file is being downloaded or unpacked, which keeps Update to a single file at
    /// a time; cleared by the download callback, the unzip worker or a retry button.
    /// </summary>
    private bool m_IsDownloading = false;
    /// <summary>
    /// Progress of the current download, multiplied by 100 for display, so 0.456 shows as 46.
    /// </summary>
    private float m_Progress = 0.0f;

    private string m_CurZipFileName;
    private string m_CurIncrementVersion;
    /// <summary>
    /// Used by both flows: in the first-package flow it means zip bytes are ready for Update; in
    /// the queue flow it suppresses the progress text while a zip unpacks.
    /// </summary>
    private bool m_IsUnzipping = false;

    /// <summary>
    /// Manifests map a relative resource path to a version string, as parsed from key:value lines.
    /// </summary>
    private Dictionary<string, string> m_ServerManifest = new Dictionary<string, string>();
    private Dictionary<string, string> m_LocalManifest = new Dictionary<string, string>();

    public UpgradeManager()
    {
        m_DownloadRecord = new Dictionary<string, bool>();
        m_DownloadFiles = new List<UpgradeFileInfo>();
    }


    /// <summary>
    /// Nulls the collections, so any later Init, Update or check on this instance throws
    /// NullReferenceException; onFinishIntegrityCheck stays assigned.
    /// </summary>
    public void Destroy()
    {
        m_DownloadRecord.Clear();
        m_DownloadRecord = null;
        m_DownloadFiles.Clear();
        m_DownloadFiles = null;
        onFinishUpgrade = null;
        onFinishFirstUpgrade = null;
    }

    /// <summary>
    /// Queues manifest2.txt from the package root ahead of the given files and starts the queue in
    /// InitResFiles, so that once every file is stored Update moves on to QueryPackageUpgradeInfo.
    /// A URL given twice, or one equal to the manifest URL, makes Dictionary.Add throw.
    /// </summary>
    public void Init(List<UpgradeFileInfo> infos)
    {
        Debug.Log("初始化资源文件 开始！");
        GameApp.Instance.State = GameState.ResInit;
        m_DownloadRecord.Clear();
        m_DownloadFiles.Clear();
        UpgradeFileInfo manifestFileInfo = new UpgradeFileInfo("manifest2.txt", ResPathManager.ResPackageRootPath + "manifest2.txt", string.Empty,0,"-1");
        m_DownloadFiles.Add(manifestFileInfo);
        m_DownloadRecord.Add(manifestFileInfo.URL, false);
        foreach (UpgradeFileInfo info in infos)
        {
            m_DownloadFiles.Add(info);
            m_DownloadRecord.Add(info.URL, false);
        }
        m_LoadedFileCount = 0;
        m_TotalFileCount = m_DownloadFiles.Count;
        m_Status = Status.InitResFiles;
        m_Runnable = true;
    }

    /// <summary>
    /// First step of the query chain. The request carries the package version and channel id, and
    /// the reply goes to OnQueryFullUpgradeInfoCallback. On failure a dialog offers a retry that
    /// reruns this method. With upgrade checks off it reports completion at once.
    /// </summary>
    public void QueryPackageUpgradeInfo()
    {
        if (GameApp.IsCheckUpgrade)
        {
            Debug.LogWarning("查询整包更新：" + ResPathManager.QueryPackageUpgradeInfoURL + "?version=" + VersionConfig.PACKAGE_VERSION+"&unionid="+ChannelConfig.CHANNEL_ID);
            m_Status = Status.QueryFullUpgrade;
            LResources.GetInstance().ReqText(ResPathManager.QueryPackageUpgradeInfoURL + "?version=" + VersionConfig.PACKAGE_VERSION + "&unionid=" + ChannelConfig.CHANNEL_ID, OnQueryFullUpgradeInfoCallback, () =>
            {
                TipsDialogManager.GetInstance().Show("Update failed", "Fail to check the update information, please check the network and try again!", "Try again", RetryQueryPackageUpgrade);
                Debug.LogWarning("查询更新信息失败！ URL：" + ResPathManager.QueryPackageUpgradeInfoURL);
            }, null);
        }
        else
        {
            if (onFinishUpgrade != null)
            {
                onFinishUpgrade();
            } 
        }
    }

    private void RetryQueryPackageUpgrade()
    {
        TipsDialogManager.GetInstance().Hide();
        QueryPackageUpgradeInfo();
    }

    /// <summary>
    /// Second step: asks with the resource version; OnQueryIncrementInfoCallback parses the reply,
    /// and the failure dialog retries this same request.
    /// </summary>
    public void QueryIncrementUpgradeInfo()
    {
        Debug.LogWarning("查询增量更新：" + ResPathManager.QueryIncrementUpgradeInfoURL + "?version=" + VersionConfig.RES_VERSION+"&unionid="+ChannelConfig.CHANNEL_ID);
        m_Status = Status.QueryIncrementUpgrade;
        LResources.GetInstance().ReqText(ResPathManager.QueryIncrementUpgradeInfoURL + "?version=" + VersionConfig.RES_VERSION + "&unionid=" + ChannelConfig.CHANNEL_ID, 
            OnQueryIncrementInfoCallback, () =>
            {
                TipsDialogManager.GetInstance().Show("Update failed", "Fail to check the increment information, please check the network and try again!", "Try again", RetryQueryIncrement);
                Debug.LogError("查询增量信息失败！ URL：" + ResPathManager.QueryIncrementUpgradeInfoURL);
            }, null);
    }
    private void RetryQueryIncrement()
    {
        TipsDialogManager.GetInstance().Hide();
        QueryIncrementUpgradeInfo();
    }
    /// <summary>
    /// The URL is built from ServerResourcesRootURL, which ParseIncrementXml sets from the
    /// incremental reply; the manifest text goes to the given callback.
    /// </summary>
    public void QueryServerManifestFile(LOnReqTextCallback callback)
    {
        m_Status = Status.QueryServerManifest;
        LResources.GetInstance().ReqText(ResPathManager.ServerResourcesRootURL + "manifest2.txt", callback, ()=>{
            TipsDialogManager.GetInstance().Show("Update failed", "Fail to check the list information, please check the network and try again!", "Try again", RetryQueryServerManifestFile);
            Debug.LogError("查询清单信息失败！ URL：" + ResPathManager.ServerResourcesRootURL + "manifest2.txt");
        }, null);
    }
    /// <summary>
    /// The caller's callback is not kept, so a retry restarts at the incremental query, which
    /// fetches the manifest again when an update is reported.
    /// </summary>
    private void RetryQueryServerManifestFile()
    {
        TipsDialogManager.GetInstance().Hide();
        QueryIncrementUpgradeInfo();
    }

    /// <summary>
    /// Picks a manifest in order of preference: a server manifest already parsed in this instance,
    /// then a local manifest2.txt under ResDicCheckPath, then a fresh server download; each route
    /// ends in StartIntegrityCheck.
    /// </summary>
    public void IntegrityCheck()
    {
        if (!GameApp.IsCheckUpgrade)
        {
            if (onFinishIntegrityCheck != null)
            {
                onFinishIntegrityCheck();
            }
            return;
        }
        GameApp.Instance.State = GameState.ResCheck;
        UpgradeTips.Instance.SetTips("Check for the integrality");
        Debug.LogWarning("开始 完整性检查");
        if (m_ServerManifest.Count>0)
        {
            StartIntegrityCheck(m_ServerManifest);
        }
        else if (FileTool.IsFileExist(ResPathManager.ResDicCheckPath + "manifest2.txt"))
        {
            Debug.LogWarning("读取本地清单文件");
            // The existence test uses ResDicCheckPath while the read goes through
            // GetOutsideResPath; a failed read only logs, so no callback follows on that path.
            LResources.GetInstance().ReqText(ResPathManager.GetOutsideResPath(string.Empty, "manifest2.txt"), (string text) =>
            {
                Dictionary<string, string> compareManifest = ParseManifestFile(text);
                StartIntegrityCheck(compareManifest);
            }, () =>
            {
                Debug.LogError("查询版本信息失败！ URL：" + ResPathManager.ResPersistentRootPath + "manifest2.txt");
            }, null);
        }
        else
        {
            Debug.LogWarning("读取远程清单文件");

            QueryServerManifestFile(
            (string text) =>
            {
                // The parsed manifest is kept, so a later IntegrityCheck takes the first branch
                // and skips the download.
                m_ServerManifest.Clear();
                m_ServerManifest = ParseManifestFile(text);
                StartIntegrityCheck(m_ServerManifest);
            });
        }
    }

    /// <summary>
    /// Queues only files listed in the manifest but absent on disk; versions are not compared here.
    /// Paths become relative by turning backslashes into slashes and removing the ResDicCheckPath
    /// prefix. For example, with root /data/res/ the file /data/res/ui/a.png becomes ui/a.png and
    /// matches that manifest key.
    /// </summary>
    private void StartIntegrityCheck(Dictionary<string, string> compareManifest)
    {
        m_DownloadRecord.Clear();
        m_DownloadFiles.Clear();
        List<string> managerFilePath = new List<string>();
        DirectoryInfo folder = new DirectoryInfo(ResPathManager.ResDicCheckPath);
        List<string> fullfilepath = new List<string>();
        FileTool.GetFiles(folder, ref fullfilepath, true);
        string path;
        foreach (string file in fullfilepath)
        {
            // Any path containing .meta anywhere is skipped, not only names ending in it.
            if (file.Contains(".meta"))
            {
                continue;
            }
            path = file.Replace("\\", "/").Replace(ResPathManager.ResDicCheckPath, string.Empty);
            managerFilePath.Add(path);
        }
        foreach (KeyValuePair<string, string> keyValuePair in compareManifest)
        {
            if (!managerFilePath.Contains(keyValuePair.Key))
            {
                AddDownloadFile(keyValuePair.Key);
            }
        }
        Debug.LogWarning("需要补全的文件数：" + m_DownloadFiles.Count);
        // Nothing downloads until the player presses Repair; StartIntegrity then lets Update work
        // through the queue.
        if (m_DownloadFiles.Count > 0)
        {
            TipsDialogManager.GetInstance().Show("Resource prompt", "Resource missing detected", "Repair", StartIntegrity);
        }
        else
        {
            Debug.Log("资源补全完成！");
            if (onFinishIntegrityCheck != null)
            {
                onFinishIntegrityCheck();
            }
        }
    }

    /// <summary>
    /// Resets the counters to the new queue size and switches Update on; finishing in
    /// IntegrityCheck status invokes onFinishIntegrityCheck.
    /// </summary>
    private void StartIntegrity()
    {
        m_Status = Status.IntegrityCheck;
        m_LoadedFileCount = 0;
        m_TotalFileCount = m_DownloadFiles.Count;
        m_Runnable = true;
        TipsDialogManager.GetInstance().Hide();
        Debug.Log("开始补全资源！");
    }

    /// <summary>
    /// A true isUpdate means a whole new package is needed; the player is then only offered the
    /// package download and the incremental query is not run.
    /// </summary>
    private void OnQueryFullUpgradeInfoCallback(string text)
    {
        Debug.Log(text);
        if (!IsFullUpgrade(text))
        {
            QueryIncrementUpgradeInfo();
        }
        else
        {
            TipsDialogManager.GetInstance().Show("Update prompt", "New version detected", "Download", DownloadPackage);
        }
    }

    /// <summary>
    /// Passes the URL stored by IsFullUpgrade to the native Android side under the name
    /// PackageUpgrade.
    /// </summary>
    private void DownloadPackage()
    {
        AndroidBridge.Call("PackageUpgrade", m_PackageDownloadURL);
    }

    private void OnQueryIncrementInfoCallback(string text)
    {
        Debug.LogWarning(text);
        ParseIncrementXml(text);
    }

    /// <summary>
    /// Keeps the server manifest, then reads the local copy; the callback order ensures both are
    /// parsed before CompareManifest runs.
    /// </summary>
    private void OnQueryServerManifestCallback(string text)
    {
        m_ServerManifest.Clear();
        m_ServerManifest = ParseManifestFile(text);
        LResources.GetInstance().ReqText(ResPathManager.GetOutsideResPath(string.Empty, "manifest2.txt"), OnQueryLocalManifestCallback, () =>
        {
            Debug.LogError("查询版本信息失败！ URL：" + ResPathManager.ResPersistentRootPath + "manifest2.txt");
        }, null);
    }

    private void OnQueryLocalManifestCallback(string text)
    {
        m_LocalManifest.Clear();
        m_LocalManifest = ParseManifestFile(text);
        CompareManifest();
    }

    /// <summary>
    /// Queues every server entry whose path is missing locally or whose version string differs,
    /// e.g. server ui/a.png:3 against local ui/a.png:2. Entries found only in the local manifest
    /// are ignored. With nothing to fetch, it reports completion through onFinishUpgrade.
    /// </summary>
    private void CompareManifest()
    {
        m_DownloadRecord.Clear();
        m_DownloadFiles.Clear();
        foreach (KeyValuePair<string, string> keyValuePair in m_ServerManifest)
        {
            if (!m_LocalManifest.ContainsKey(keyValuePair.Key))
            {
                AddDownloadFile(keyValuePair.Key);
            }
            else
            {
                string localVer;
                m_LocalManifest.TryGetValue(keyValuePair.Key, out localVer);
                if (!keyValuePair.Value.Equals(localVer))
                {
                    AddDownloadFile(keyValuePair.Key);
                }
            }
        }
        if (m_DownloadFiles.Count > 0)
        {
            TipsDialogManager.GetInstance().Show("Update prompt", "Update detected", "Update", StartIncrementUpgrade);
        }
        else
        {
            Debug.Log("已是最新版本！");
            if (onFinishUpgrade != null)
            {
                onFinishUpgrade();
            }
        }
    }

    /// <summary>
    /// Starts the queue in Upgrading status, so on completion Update saves the server manifest
    /// locally and reruns the config and query chain; the SDK is told 0 here and 1 at completion.
    /// </summary>
    private void StartIncrementUpgrade()
    {
        GameApp.Instance.State = GameState.Upgrade;
        m_Status = Status.Upgrading;
        m_LoadedFileCount = 0;
        m_TotalFileCount = m_DownloadFiles.Count;
        m_Runnable = true;
        TipsDialogManager.GetInstance().Hide();
        Debug.Log("开始增量下载！");
        SDKManager.GetInstance().UpgradeRes("0");
    }

    /// <summary>
    /// Builds the URL from ServerResourcesRootURL plus the relative path. Only the last directory
    /// name becomes the folder, e.g. ui/icons/a.png gives folder icons and file a.png, and a path
    /// without a slash gives an empty folder.
    /// </summary>
    private void AddDownloadFile(string path)
    {
        Debug.LogWarning("add file:" + path);
        string infoURL = ResPathManager.ServerResourcesRootURL + path;
        string[] pathSpli = path.Split('/');
        string fileName = pathSpli[pathSpli.Length - 1];
        string folder ;
        if (pathSpli.Length >= 2)
        {
            folder = pathSpli[pathSpli.Length - 2];
        }
        else
        {
            folder = string.Empty;
        }

        UpgradeFileInfo info = new UpgradeFileInfo(fileName, infoURL, folder ,0 ,"-1");
        m_DownloadFiles.Add(info);
        m_DownloadRecord.Add(info.URL, false);
    }

    /// <summary>
    /// Reads one key:value pair per line. Text after a second colon is dropped. A line with no
    /// colon throws IndexOutOfRangeException, and a repeated key throws ArgumentException. Empty
    /// text gives an empty dictionary.
    /// </summary>
    private Dictionary<string, string> ParseManifestFile(string text)
    {
        Dictionary<string, string> pairs = new Dictionary<string, string>();
        StringReader sr = new StringReader(text);
        string inputString;
        while ((inputString = sr.ReadLine()) != null)
        {
            string[] spiltKV = inputString.Split(new char[]{':'});
            pairs.Add(spiltKV[0], spiltKV[1]);
        }
        return pairs;
    }

    /// <summary>
    /// Expects a root update element whose isUpdate attribute is compared case-insensitively with
    /// true; when true, the url of its file child is stored in m_PackageDownloadURL. A missing
    /// update or file element leads to NullReferenceException.
    /// </summary>
    private bool IsFullUpgrade(string text)
    {
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.LoadXml(text);
        XmlNode updateNode = xmlDocument.SelectSingleNode("update");
        XmlElement updateElement = updateNode as XmlElement;
        if (updateElement.GetAttribute("isUpdate").ToLower().Equals("true"))
        {
            XmlElement fileElement = updateNode.SelectSingleNode("file") as XmlElement;
            m_PackageDownloadURL = fileElement.GetAttribute("url");
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Sets ServerResourcesRootURL to the file url plus res1/ first, because the manifest query and
    /// every queued download URL are built from it. On channel 8000 with a matching appstoreVer, it
    /// turns on APPSTORE_OPEN_SHIELD. A true isUpdate records serverVersion and continues with the
    /// server manifest; otherwise the chain ends with onFinishUpgrade.
    /// </summary>
    private void ParseIncrementXml(string text)
    {
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.LoadXml(text);
        XmlNode updateNode = xmlDocument.SelectSingleNode("update");
        XmlElement updateElement = updateNode as XmlElement;
        XmlElement fileElement = updateNode.SelectSingleNode("file") as XmlElement;
        // 增量资源的服务器URL
        ResPathManager.ServerResourcesRootURL = fileElement.GetAttribute("url") + "res1/";

        if (ChannelConfig.CHANNEL_ID == 8000 && updateElement.GetAttribute("appstoreVer").Equals(VersionConfig.APPSTORE_VERSION))
        {
            SystemConfig.APPSTORE_OPEN_SHIELD = true;
        }

        if (updateElement.GetAttribute("isUpdate").ToLower().Equals("true"))
        {
            m_CurIncrementVersion = updateElement.GetAttribute("serverVersion");
            QueryServerManifestFile(OnQueryServerManifestCallback);
        }
        else
        {
            if (onFinishUpgrade != null)
            {
                onFinishUpgrade();
            } 
            Debug.Log("已经是最新版本！");
        }
    }

    /// <summary>
    /// Rewrites manifest2.txt under ResDicCheckPath in the key:value form that ParseManifestFile
    /// reads. OpenOrCreate keeps old bytes, so SetLength(0) prevents leftover lines from a longer
    /// earlier file. Any IO error is logged and the application quits.
    /// </summary>
    private void UpdateLocalManifestFile()
    {
        Debug.LogWarning("更新本地清单文件！");
        try
        {
            FileStream fs = new FileStream(ResPathManager.ResDicCheckPath + "manifest2.txt", FileMode.OpenOrCreate, FileAccess.Write);
            fs.SetLength(0);
            StreamWriter sw = new StreamWriter(fs);
            foreach (KeyValuePair<string, string> keyValuePair in m_ServerManifest)
            {
                sw.WriteLine(keyValuePair.Key + ":" + keyValuePair.Value);
            }
            sw.Flush();
            sw.Close();
        }
        catch (System.Exception ex)
        {
            Debug.LogError("发生错误：" + ex.Message);
            Application.Quit();
        }
    }

    /// <summary>
    /// Locks because the unzip worker marks entries from another thread; an empty record counts as
    /// finished.
    /// </summary>
    public bool IsAllFilesDownloadFinish()
    {
        lock (m_DownloadRecord)
        {
            foreach (KeyValuePair<string, bool> keyValuePair in m_DownloadRecord)
            {
                if (!keyValuePair.Value)
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Chains two asynchronous loads: SystemConfig, then upgrade URLs and VersionConfig, then
    /// QueryPackageUpgradeInfo, so the query chain reruns with the reloaded versions. Both handlers
    /// are assigned before SystemConfig.Load starts.
    /// </summary>
    public void UpdateResPathAndSystemConfig()
    {
        SystemConfig.onLoaded = () =>
        {
            ResPathManager.InitUpgradeInfoURL();
            VersionConfig.Load();
        };

        VersionConfig.onLoaded = () =>
        {
            QueryPackageUpgradeInfo();
        };

        SystemConfig.Load();
    }

    /// <summary>
    /// Queries the incremental endpoint with version 0; the reply supplies the base url for the
    /// first-package zip, and a failure dialog reruns this query.
    /// </summary>
    public void QueryFirstUpgradeInfo()
    {
        Debug.LogWarning("查询首包更新：" + ResPathManager.QueryIncrementUpgradeInfoURL + "?version=" + 0 + "&unionid=" + ChannelConfig.CHANNEL_ID);
        LResources.GetInstance().ReqText(ResPathManager.QueryIncrementUpgradeInfoURL + "?version=" + 0 + "&unionid=" + ChannelConfig.CHANNEL_ID,
            OnQueryFirstUpgradeInfoCallback, () =>
            {
                TipsDialogManager.GetInstance().Show("Update failed", "Fail to check the update information, please check the network and try again!", "Try again", RetryQueryFirstUpgrade);
                Debug.LogWarning("查询更新信息失败！ URL：" + ResPathManager.QueryIncrementUpgradeInfoURL);
            }, null);
    }

    /// <summary>
    /// Builds the zip URL as the file url plus res1/firstZip1.zip and waits for the player. The
    /// download callback only stores the bytes and sets m_IsUnzipping, and Update does the writing
    /// and unpacking.
    /// </summary>
    private void OnQueryFirstUpgradeInfoCallback(string text)
    {
        Debug.Log(text);
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.LoadXml(text);
        XmlNode updateNode = xmlDocument.SelectSingleNode("update");
        XmlElement updateElement = updateNode as XmlElement;
        XmlElement fileElement = updateNode.SelectSingleNode("file") as XmlElement;
        // 增量资源的服务器URL
        string firstUrl = fileElement.GetAttribute("url")+ "res1/firstZip1.zip";

        TipsDialogManager.GetInstance().Show("Update prompt", "Update detected", "Update", () =>
        {
            TipsDialogManager.GetInstance().Hide();
            m_isFirstLoad = true;
            LResources.GetInstance().DownloadResource(firstUrl, delegate(byte[] bytes)
            {
                UpgradeTips.Instance.SetTips("Decompressing...");
                m_IsUnzipping = true;
                m_firstUnzipBytes = bytes;

            }, null, delegate(float percent)
            {
                m_Progress = percent;
            });
        }
        );
    }

    private void RetryQueryFirstUpgrade()
    {
        TipsDialogManager.GetInstance().Hide();
        QueryFirstUpgradeInfo();
    }

    /// <summary>
    /// Called once per frame. While m_isFirstLoad is set, only the first-package branch runs and it
    /// returns early, so the normal queue waits. Otherwise, while m_Runnable is on, it updates the
    /// progress text, acts on m_Status once every record is done, and starts the next download if
    /// none is running.
    /// </summary>
    public void Update()
    {
        if (m_isFirstLoad)
        {
            // Consumed once: clearing the flag first keeps later frames from writing and unpacking
            // the same bytes again.
            if (m_IsUnzipping)
            {
                m_IsUnzipping = false;
                string zipPath = ResPathManager.ResDicCheckPath + "firstZip1.zip";
                try
                {
                    // A write failure is only logged, and the unpack below is still attempted.
                    FileStream fs = new FileStream(zipPath, FileMode.OpenOrCreate, FileAccess.Write);
                    fs.SetLength(0);
                    fs.Write(m_firstUnzipBytes, 0, m_firstUnzipBytes.Length);
                    fs.Flush();
                    fs.Close();
                }
                catch (System.Exception ex)
                {
                    Debug.LogError("发生错误：" + ex.Message);
                }

                // Unpacking runs on a pool thread so frames keep coming; the worker only sets
                // flags, which the checks below read on later frames.
                ThreadPool.QueueUserWorkItem(
                    (o) =>
                    {
                        try
                        {

                            Debug.Log("Start unpack!");
                            string infoMsg = string.Empty;

                            if (ZipUtil.Unpack(zipPath, ResPathManager.ResDicCheckPath,string.Empty, (string filename) => { }, out infoMsg))
                            {
                                Debug.Log("Unpack succ!!!");
                            }
                            else
                            {
                                Debug.LogError (infoMsg);
                                m_isFirstLoadFailed = true;
                                return;
                            }

                            //解压完成后，记录配置文件
                            byte[] zipBytes = System.BitConverter.GetBytes(1);
                            // Records the finished unpack as the four bytes of the int 1,
                            // replacing any earlier content.
                            using (FileStream fs1 = new FileStream(ResPathManager.ResDicCheckPath + "zip_config.txt", FileMode.OpenOrCreate, FileAccess.Write))
                            {
                                fs1.SetLength(0);
                                fs1.Write(zipBytes, 0, zipBytes.Length);
                                fs1.Flush();
                                fs1.Close();
                            }
                            m_isFirstLoadFnish = true;
                        }
                        catch (System.Exception ex)
                        {
                            Debug.LogError(ex);
                            m_isFirstLoadFailed = true;
                        }
                        finally
                        {
                            // The zip is deleted on success and failure alike.
                            File.Delete(zipPath);
                        }
                    }
                );

                return;
            }

            // Failure clears the first-load state and offers a retry that starts again from
            // QueryFirstUpgradeInfo.
            if (m_isFirstLoadFailed)
            {
                m_isFirstLoadFailed = false;
                m_isFirstLoad = false;
                m_firstUnzipBytes = null;
                TipsDialogManager.GetInstance().Show("Update failed", "Fail to decompress the resources, please try again!", "Try again", RetryQueryFirstUpgrade);
                return;
            }

            if (m_isFirstLoadFnish)
            {
                m_isFirstLoadFnish = false;
                m_isFirstLoad = false;
                m_firstUnzipBytes = null;
                if (onFinishFirstUpgrade != null)
                {
                    onFinishFirstUpgrade();
                }

            }
            // Shown on every first-load frame that reaches here, e.g. m_Progress 0.456 displays 46
            // %.
            UpgradeTips.Instance.SetTips("Dark Continent is under construction... Current progress " + (m_Progress * 100f).ToString("f0") + " %");
            return;
        }

        if (!m_Runnable)
        {
            return;
        }
        if (!m_IsUnzipping)
        {
            // Total progress is files stored over files queued, e.g. 3 of 12 shows 25%.
            UpgradeTips.Instance.SetTips("Dark Continent is under construction... Current progress " + (m_Progress * 100f).ToString("f0") + " % Total progress( " + (m_LoadedFileCount / m_TotalFileCount * 100f).ToString("f0") + "% )");
        }
        //请保证更新文件数大于0
        if (m_NeedCheckFinish && this.IsAllFilesDownloadFinish())
        {
            // Reached once some file has finished (m_NeedCheckFinish) and every record is true;
            // clearing m_Runnable keeps later frames from repeating the completion step.
            m_Runnable = false;
            switch (m_Status)
            {
                case UpgradeManager.Status.InitResFiles:
                    QueryPackageUpgradeInfo();
                    break;
                // Saves the server manifest as the new local one, then restarts the config and
                // query chain.
                case UpgradeManager.Status.Upgrading:
                    UpdateLocalManifestFile();
                    UpdateResPathAndSystemConfig();
                    SDKManager.GetInstance().UpgradeRes("1");
                    break;
                case UpgradeManager.Status.IntegrityCheck:
                        Debug.Log("资源补全完成！");
                        if (onFinishIntegrityCheck != null)
                        {
                            onFinishIntegrityCheck();
                        }
                    break;
            }
        }

        // Takes the head of the queue and removes it before downloading, so any failure must
        // reinsert it at index 0 to retry.
        if (!m_IsDownloading&&m_DownloadFiles.Count>0)
        {
            m_IsDownloading = true;
            m_IsUnzipping = false;
            UpgradeFileInfo info = m_DownloadFiles[0];
            m_CurFileName = info.FileName;
            m_DownloadFiles.RemoveAt(0);

            LResources.GetInstance().DownloadResource(info.URL, delegate(byte[] bytes)
            {
                  
                // Files are saved at ResDicCheckPath plus TypeFolder, a slash and FileName; the
                // directory is created before writing.
                string infoPath = ResPathManager.ResDicCheckPath + info.TypeFolder ;
                string infloFullPath = infoPath+ "/" +info.FileName;
                Debug.LogWarning(ResPathManager.ResDicCheckPath+" , "+ info.TypeFolder+" , "+info.FileName);

                try
                {
                    FileTool.CreateDirectory(infoPath);
                    using (FileStream fs = new FileStream(infloFullPath, FileMode.OpenOrCreate, FileAccess.Write))
                    {
                        fs.SetLength(0);
                        fs.Write(bytes, 0, bytes.Length);
                        fs.Flush();
                        fs.Close();
                    }
                }
                catch (System.Exception ex)
                {
                    Debug.LogError("发生错误：" + ex.Message);
                    // The retry button puts the file back at the head and clears m_IsDownloading,
                    // so the next frame downloads it again; the file count is not advanced.
                    TipsDialogManager.GetInstance().Show("Update failed", "Fail to save the resources, please check the storage and try again!", "Try again", () =>
                    {
                        TipsDialogManager.GetInstance().Hide();
                        m_DownloadFiles.Insert(0, info);
                        m_IsDownloading = false;
                    });
                    return;
                }


                // Any name containing .zip after its first character counts, e.g. ui.zip gives
                // index 2.
                if (info.FileName.IndexOf(".zip") > 0)
                {
                    //解压zip
                    m_IsUnzipping = true;
                    UpgradeTips.Instance.SetTips(info.FileName + " Decompressing..." );

                    // Unpacks into ResDicCheckPath on a pool thread; m_IsDownloading stays true
                    // until the worker ends, so no other download starts meanwhile.
                    ThreadPool.QueueUserWorkItem(
                        (o) =>
                        {
                            bool unpacked = false;
                            try
                            {

                                Debug.Log("Start unpack!");
                                string infoMsg = string.Empty;
                        
                                if (ZipUtil.Unpack(infloFullPath, ResPathManager.ResDicCheckPath, string.Empty,
                                (string filename) =>
                                {
                                    m_CurZipFileName = filename;
                                }
                                , out infoMsg))
                                {
                                    Debug.Log("Unpack succ!!!");
                                    unpacked = true;
                                }
                                else
                                {
                                    Debug.LogError (infoMsg);
                                }


                            }
                            catch (System.Exception ex)
                            {
                                Debug.LogError(ex);
                            }
                            finally
                            {
                                // The zip is deleted whatever the outcome, so a failed unpack is
                                // retried by downloading it again.
                                File.Delete(infloFullPath);
                            }
                            
                            // Success marks the record under the lock; failure requeues the file
                            // at the head. Either way m_IsDownloading is cleared so Update
                            // continues.
                            if (unpacked)
                            {
                                lock (m_DownloadRecord)
                                {
                                    m_DownloadRecord[info.URL] = true;
                                }
                            }
                            else
                            {
                                m_DownloadFiles.Insert(0, info);
                            }
                            m_IsDownloading = false;
                            m_NeedCheckFinish = true;

                        }
                    );
                }
                else
                {
                    // Plain files count as done as soon as they are written.
                    m_DownloadRecord[info.URL] = true;
                    m_IsDownloading = false;
                    m_NeedCheckFinish = true;
                }
                // Advanced once the file is saved, before a zip has finished unpacking.
                m_LoadedFileCount++;
            }, null
            ,
            delegate(float percent)
            {
                m_Progress = percent;
            });
        }
    }

}
