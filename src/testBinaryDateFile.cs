/*
 * Unity component that exercises BinaryFileData. Start writes a string and an int to a file, then
 * reads them back in the same order and logs them. readServList reads a fixed sequence of server
 * fields from a numbered file and logs each one, so that file must have been written with the same
 * types in the same order.
 */
using UnityEngine;
public class testBinaryDateFile : MonoBehaviour
{
    /// <summary>
    /// Builds the file name from servList and the number; for example, 3 gives servList3.bytes. A
    /// missing file is skipped without a log, because ReadFile returns null.
    /// </summary>
    public void readServList(int i)
    {
        BinaryFileData.WRS wrs = BinaryFileData.ReadFile("servList" + i + ".bytes");
        if (wrs != null)
        {
            UnityEngine.Debug.Log("ReadBegin "+i);
            int servID = wrs.ReadInt();
            UnityEngine.Debug.Log("servId:" + servID);
            string servName = wrs.ReadString();
            UnityEngine.Debug.Log("servName:" + servName);
            string ip = wrs.ReadString();
            UnityEngine.Debug.Log("ip:" + ip);
            short port = wrs.ReadShort();
            UnityEngine.Debug.Log("port:" + port);
            byte servState = wrs.ReadByte();
            UnityEngine.Debug.Log("servState:" + servState);
            byte servAreaId = wrs.ReadByte();
            UnityEngine.Debug.Log("servAreaId:" + servAreaId);
            byte roleCount = wrs.ReadByte();
            UnityEngine.Debug.Log("roleCount:" + roleCount);
            string servDescription = wrs.ReadString();
            UnityEngine.Debug.Log("servDescription:" + servDescription);
            byte isNewArea = wrs.ReadByte();
            UnityEngine.Debug.Log("isNewArea:" + isNewArea);
            byte isRecommend = wrs.ReadByte();
            UnityEngine.Debug.Log("isRecommend:" + isRecommend);
            int playerCountInline = wrs.ReadInt();
            UnityEngine.Debug.Log("playerCountInline:" + playerCountInline);
            wrs.CloseFile();
        }
    }

    // Use this for initialization
    void Start()
    {
        string str = "abcdef";
        int i = 123;
        //向文件中写入 string int

        BinaryFileData.WRS wrs = BinaryFileData.WriteFile("test0.bytes");
        // WriteFile overwrites any earlier test0.bytes, so each Start begins from a fresh file.
        if (wrs != null)
        {
            wrs.WriteString(str);
            wrs.WriteInt(i);
            // Closed before reading, so the written bytes are flushed and the write handle is
            // released first.
            wrs.CloseFile();
            UnityEngine.Debug.Log("create success!");
        }

        //向文件中读化 string int
        wrs = BinaryFileData.ReadFile("test0.bytes");
        if (wrs != null)
        {
            string rstr = wrs.ReadString();
            int rint = wrs.ReadInt();
            wrs.CloseFile();
            UnityEngine.Debug.Log("read success!  string(" + rstr + ").int(" + rint + ").");
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
