/*
 * Reads and writes binary files under Unity's persistent data directory. The static factory
 * methods join that directory with a file name, open a FileStream in the mode they need, and
 * return a WRS that holds either a writer or a reader over the stream. Callers then use the WRS's
 * typed Write or Read methods in the same order the values were first written, and call CloseFile
 * when they are done. Write methods do nothing when there is no writer. Read methods log an error
 * and return zero or an empty string when there is no reader.
 */
using System.IO;

using UnityEngine;

public class BinaryFileData
{
    /// <summary>
    /// Holds one stream and, as the factories build it, only one of writer or reader, with the
    /// other left null. So a WRS from ReadFile ignores writes, and one from CreateFile or WriteFile
    /// logs errors on reads.
    /// </summary>
    public class WRS
    {
        private BinaryWriter w;
        private BinaryReader r;
        private FileStream s;

        public WRS(BinaryWriter w, BinaryReader r, FileStream s)
        {
            this.w = w;
            this.r = r;
            this.s = s;
        }

        /// <summary>
        /// Closes the writer, then the reader, then the stream. Closing the writer first flushes
        /// its buffered bytes into the stream before the stream shuts. Each field is null-checked,
        /// so read-only and write-only objects close the same way.
        /// </summary>
        public void CloseFile()
        {
            if (w != null)
            {
                w.Close();
            }
            if (r != null)
            {
                r.Close();
            }
            if (s != null)
            {
                s.Close();
            }
        }

        public void WriteInt(int i)
        {
            if (w != null)
            {
                w.Write(i);
            }
        }

        public void WriteByte(byte b)
        {
            if (w != null)
            {
                w.Write(b);
            }
        }

        /// <summary>
        /// BinaryWriter stores the string with a length prefix, which is the layout ReadString
        /// expects when it reads the value back.
        /// </summary>
        public void WriteString(string s)
        {
            if (w != null)
            {
                w.Write(s);
            }
        }

        public void WriteShort(short s)
        {
            if (w != null)
            {
                w.Write(s);
            }
        }

		/// <summary>
		/// Reads four little-endian bytes. The file carries no type markers, so this call must line
		/// up with a WriteInt at the same position.
		/// </summary>
		public int ReadInt()
        {
            if (r != null)
            {
                return r.ReadInt32();
            }
			Debug.LogError("WRS.r is null!");
            return 0;
        }
		
        public byte ReadByte()
        {
            if (r != null)
            {
                return r.ReadByte();
            }
			Debug.LogError("WRS.r is null!");
            return 0;
        }

        public string ReadString()
        {
            if (r != null)
            {
                return r.ReadString();
            }
			Debug.LogError("WRS.r is null!");
            return "";
        }
		
		public short ReadShort()
        {
            if (r != null)
            {
                return r.ReadInt16();
            }
			Debug.LogError("WRS.r is null!");
            return 0;
        }
    }
	
    /// <summary>
    /// Ends in a slash so that file names can be appended directly.
    /// </summary>
    private static string path = Application.persistentDataPath + "/";//设备相对路径

    //create file
    public static WRS CreateFile(string name)
    {
        string filePath = path + name;
		Debug.Log ("CreateFile---->filePath:" + filePath);
        // Returns null instead of overwriting an existing file. FileMode.CreateNew would also
        // throw if the file appeared between this check and the open.
        if (File.Exists(filePath))
        {//文件是否存在
			Debug.Log("file :" + name + " exist!");
            return null;
        }

        FileStream fs = new FileStream(filePath, FileMode.CreateNew);
        BinaryWriter bw = new BinaryWriter(fs);
        return new WRS(bw, null, fs);
    }

    //read file
    public static WRS ReadFile(string name)
    {
        string filePath = path + name;
		Debug.Log ("ReadFile--->filePath:" + filePath);
        if (File.Exists(filePath))
        {
            // Opened read-only. A missing file gives null, so callers must test for null before
            // reading.
            FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            BinaryReader br = new BinaryReader(fs);
            return new WRS(null, br, fs);
        }
        return null;
    }
    public static bool IsExist(string name)
    {

        string filePath = path + name;

        return File.Exists(filePath) ? true : false;
    }
    //用此方法在创建一个 WRS 时，若文件已经存在，会把原文件内容删除。
    public static WRS WriteFile(string name)
    {

        string filePath = path + name;
		Debug.Log ("WriteFile--->filePath:" + filePath);
        // FileMode.Create truncates an existing file to zero length or creates a new one.
        FileStream fs = new FileStream(filePath, FileMode.Create);
        BinaryWriter bw = new BinaryWriter(fs);
        return new WRS(bw, null, fs);
    }
}
