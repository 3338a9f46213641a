/*
 * Asks ResPathManager to load the file manifest, then, once the parsed list arrives, collects
 * every file path under the persistent resource root into a local list.
 */
using System.IO;
using System.Collections.Generic;

public class IntegrityCheckManager
{
    public delegate void OnFinishIntegrityCheck();
    public OnFinishIntegrityCheck onFinish;

    private bool m_Runnable = false;


    public IntegrityCheckManager()
    {

    }

    public void Destroy()
    {

    }

    public void Init()
    {
        ResPathManager.LoadFilePaths();
        // onFilesLoaded is a single static slot, so this replaces any handler set elsewhere, such
        // as the one UpgradeComponent sets.
        ResPathManager.onFilesLoaded = delegate(List<UpgradeFileInfo> infos)
        {
            DirectoryInfo dctr = new DirectoryInfo(ResPathManager.ResPersistentRootPath);
            List<string> realFilePaths = new List<string>();
            FileTool.GetFiles(dctr, ref realFilePaths, true);
        };
    }

    public void Update()
    {
        if (m_Runnable)
        {

        }
    }
}
