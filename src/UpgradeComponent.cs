/*
 * Sequences start-up: an optional first zip upgrade, loading the version config, then either an
 * upgrade query or first-time resource initialisation, an integrity check, the common resource
 * preload, and finally Lua scripts, optional SDK login and Excel data. Each stage is chained by
 * assigning the next step to a delegate the previous stage calls. Update drives UpgradeManager and
 * CommonResPreLoadManager every frame. Two flags decide when UpgradeManager gets polled.
 */
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Checksums;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;

public class UpgradeComponent : MonoBehaviour 
{
    public delegate void OnFinish();
    public OnFinish onFinish;

    private UpgradeManager m_UpgradeManager;
    private CommonResPreLoadManager m_ResPreLoadManager;

    /// <summary>
    /// Set once the version config arrives; from then on Update polls UpgradeManager every frame.
    /// </summary>
    private bool m_VersionConfigLoaded = false;
    /// <summary>
    /// True only while the first zip upgrade runs; StartResUpdate clears it.
    /// </summary>
    private bool m_firstZipLoaded = false;

    private void Start()
    {
        this.m_UpgradeManager = new UpgradeManager();
        this.m_ResPreLoadManager = new CommonResPreLoadManager();

        VersionConfig.LoadFirstLoad();
        VersionConfig.onZipLoaded = delegate()
        {
            if (VersionConfig.IsNeedLoadZip)
            {
                UpgradeTips.Instance.SetTips("Check for the resources");
                // Set before the query starts, so finishing the first upgrade moves on to
                // StartResUpdate.
                this.m_UpgradeManager.onFinishFirstUpgrade = delegate()
                {
                    this.StartResUpdate();
                };
                m_firstZipLoaded = true;
                this.m_UpgradeManager.QueryFirstUpgradeInfo();
            }
            else
            {
                StartResUpdate();
            }
        };
    }

    private void StartResUpdate()
    {
        // Cleared before m_VersionConfigLoaded can become true, so the two flags are never both
        // set and UpgradeManager.Update runs at most once per frame.
        m_firstZipLoaded = false;
        VersionConfig.Load();
        VersionConfig.onLoaded = delegate()
        {
            m_VersionConfigLoaded = true;
            // When loading from streaming assets, IsNeedInitRes is not checked and the upgrade
            // query always runs.
            if (ResPathManager.StreamingPathLoad)
            {
                UpgradeTips.Instance.SetTips("Check for the updates");
                UpgradeTips.Instance.SetIsUpgrade(true);
                this.m_UpgradeManager.QueryPackageUpgradeInfo();
            }
            else
            {
                if (VersionConfig.IsNeedInitRes)
                {
                    UpgradeTips.Instance.SetTips("Initialization");
                    // First-time initialisation passes the manifest list to UpgradeManager.Init
                    // instead of querying the server.
                    ResPathManager.LoadFilePaths();
                    ResPathManager.onFilesLoaded = delegate(List<UpgradeFileInfo> infos) {
                        this.m_UpgradeManager.Init(infos);
                        UpgradeTips.Instance.SetTips("Initialization completed");
                    };
                }
                else
                {
                    UpgradeTips.Instance.SetTips("Check for updates");
                    UpgradeTips.Instance.SetIsUpgrade(true);
                    this.m_UpgradeManager.QueryPackageUpgradeInfo();
                }
            }
        };


        this.m_UpgradeManager.onFinishUpgrade = delegate()
        {
            this.m_UpgradeManager.IntegrityCheck();
        };

        this.m_UpgradeManager.onFinishIntegrityCheck = delegate()
        {
            UpgradeTips.Instance.SetIsUpgrade(false);
            // Rescans before the preload so files written by the upgrade are found by
            // GetResPathAuto and by the atlas and effect listings in CommonResPreLoadManager.Init.
            ResPathManager.RefreshResDic();
            this.m_ResPreLoadManager.Init();
        };
        this.m_ResPreLoadManager.onFinish = delegate()
        {
            ResManager.GetInstance().ReqAllLuaScript();
            UpgradeTips.Instance.SetTips("Loading");
            // Login runs only when the SDK is present and initialised, and never for the
            // ANDROID_TENCENT channel.
            if (SDKManager.GetInstance().IsSDK && SDKManager.GetInstance().IsInit && SDKManager.GetInstance().ChannelId != ChannelID.ANDROID_TENCENT)
            {
                SDKManager.GetInstance().Login();
            }
            GameApp.Instance.LoadExcelData();
        };
       
    }

    public void Destroy()
    {
        this.m_UpgradeManager.Destroy();
        this.m_UpgradeManager = null;
        m_ResPreLoadManager.Destroy();
        m_ResPreLoadManager = null;
        if (this.onFinish != null)
        {
            this.onFinish();
        }
        // Destroys only this component, not its GameObject, after releasing both managers and
        // firing onFinish.
        GameObject.Destroy(this);
    }

    private void Update()
    {
        if (m_firstZipLoaded)
        {
            this.m_UpgradeManager.Update();
        }
        if (m_VersionConfigLoaded)
        {
            this.m_UpgradeManager.Update();
        }
        if (this.m_ResPreLoadManager != null)
        {
            // Runs every frame, but the preload does nothing until its Init sets it running.
            this.m_ResPreLoadManager.Update();
        }
    }
}
