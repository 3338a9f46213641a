/*
 * Builds, once per session, a lookup of dialogue lines keyed by id. Each item in GameData's
 * DialogueExDictionary is copied into a _DialogueData. GetDialogueDataById returns a stored copy
 * or null, and GetPrevDialogueDataIdById scans every entry for one whose NextId points at the
 * given id.
 */
using XmlExportData;
using CatLib;

public class DialogueFrameExModel
{
    private DialogueFrameExModel()
    {
		this.dialogueDict = new LuaDictionary ();
        foreach (DialogueExItem dialogueExItem in GameData.Instance.DialogueExDictionary.Values)
        {
            // If two items share an Id, the first one enumerated is kept.
            if (!this.dialogueDict.ContainsKey(dialogueExItem.Id))
            {
                this.dialogueDict.Add(dialogueExItem.Id, _DialogueData.CopyData(dialogueExItem));
            }
        }
    }

    private static DialogueFrameExModel _instance = null;

    public static DialogueFrameExModel GetInstance()
    {
        if (_instance == null)
        {
            _instance = new DialogueFrameExModel();
        }
        return _instance;
    }

    public void InitData()
    {
    }


    private LuaDictionary dialogueDict;

    public _DialogueData GetDialogueDataById(int id)
    {
        if (dialogueDict.ContainsKey(id))
        {
            return dialogueDict[id] as _DialogueData;
        }
        return null;
    }

    public int GetPrevDialogueDataIdById(int id)
    {
        // Linear scan over all lines, since entries are keyed by their own id rather than by
        // NextId.
        foreach (_DialogueData data in this.dialogueDict.Values)
        {
            if (data.NextId == id)
            {
                return data.Id;
            }
        }
        // 0 means no line leads to the given id.
        return 0;
    }
}
