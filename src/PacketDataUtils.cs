/*
 * Turns length-prefixed binary records into typed protocol objects by reflection. Each record type
 * supplies, through GetOrder, an ordered table of property names and type names, and the readers
 * consume the stream field by field in that order. AnalysisConfigData collects the records into a
 * List of the type registered in ProtocolDictionary. AnalysisConfigDataToDic adds them to a
 * caller-supplied dictionary keyed by the first int field. Both hand List fields to DecodeData,
 * which recurses into nested records, and both close the BinaryReader when they finish. The XML
 * helpers save and load objects with XmlSerializer, and the Java helpers decode strings stored as
 * a two-byte big-endian length followed by modified UTF-8.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Text;
using UnityEngine;
using ICSharpCode.SharpZipLib.GZip;
using System.Reflection;
public class PacketDataUtils
{
	/// <summary>
	/// Single shared instance, created lazily by GetInstance.
	/// </summary>
	static PacketDataUtils Instance = null;
	public PacketDataUtils()
	{
	}

	/// <summary>
	/// Creates the instance on the first call and returns that same object on every later call.
	/// </summary>
	public static PacketDataUtils GetInstance(){
		if(Instance==null){
			Instance = new PacketDataUtils();
		}
		return Instance;
	}

    /// <summary>
    /// Fills one nested record from the stream using its own field table; called for each element
    /// of a List field, and it recurses again when that element has List fields of its own. Type
    /// names are matched exactly: this switch accepts "Boolean" but not "bool", "Byte" or "byte",
    /// and any unmatched name without "List" consumes no bytes, so the writer must emit nothing for
    /// such a field.
    /// </summary>
    void DecodeData(BaseProtocol DataObject, BinaryReader ByteReader)
    {
        var InitOrder = DataObject.GetOrder();
        // GetOrder returns a two-column table, and Length of a rectangular array counts every
        // cell, so halving gives the row count: three fields give Length 6 and Count 3.
        int Count = InitOrder.Length / 2;

        for (int i = 0; i < Count; i++)
        {
            string VariableName = InitOrder[i, 0];

            string VariableType = InitOrder[i, 1];
            switch (VariableType)
            {
                case "string":
                    {
                        string str = ByteReader.ReadString();

                        DataObject.GetType().GetProperty(VariableName).SetValue(DataObject, str, null);

                    }
                    break;
                case "Int16":
                    {
                        DataObject.GetType().GetProperty(VariableName).SetValue(DataObject, ByteReader.ReadInt16(), null);
                    }
                    break;
                case "short":
                    {
                        DataObject.GetType().GetProperty(VariableName).SetValue(DataObject, ByteReader.ReadInt16(), null);
                    }
                    break;
                case "ushort":
                    {
                        DataObject.GetType().GetProperty(VariableName).SetValue(DataObject, ByteReader.ReadUInt16(), null);
                    }
                    break;
                case "Int32"://整数类型在Java端是Int类型
                case "int":
                    {

                        // BinaryReader reads multi-byte numbers little-endian, unlike
                        // ReadJavaUnsignedShort below, which builds its value high byte first.
                        int nvalue = ByteReader.ReadInt32();
                        DataObject.GetType().GetProperty(VariableName).SetValue(DataObject, nvalue, null);


                    }
                    break;
                case "long":
                case "Int64":
                    {
                        DataObject.GetType().GetProperty(VariableName).SetValue(DataObject, ByteReader.ReadInt64(), null);
                    }
                    break;
                case "float":
                    {
                        DataObject.GetType().GetProperty(VariableName).SetValue(DataObject, ByteReader.ReadSingle(), null);
                    }
                    break;
                case "Double":
                    {
                        DataObject.GetType().GetProperty(VariableName).SetValue(DataObject, ByteReader.ReadDouble(), null);
                    }
                    break;
                case "Boolean":
                    {
                        DataObject.GetType().GetProperty(VariableName).SetValue(DataObject, ByteReader.ReadBoolean(), null);
                    }
                    break;

                default:
                    {
                        // A List field is written as an Int32 element count followed by each
                        // element's fields in turn; the element type name is the text between the
                        // first "<" and the first ">", so "List<Foo>" yields "Foo".
                        if (VariableType.Contains("List"))
                        {
                            int ListCount = ByteReader.ReadInt32();
                            int StartIndex = VariableType.IndexOf("<");
                            int LastIndex = VariableType.IndexOf(">");
                            // Type.GetType with a bare name resolves only types in the calling
                            // assembly or mscorlib; other types need an assembly-qualified name in
                            // the field table, and a null result makes MakeGenericType throw.
                            Type Elementtype = Type.GetType(VariableType.Substring(StartIndex + 1, LastIndex - StartIndex - 1));
                            Type listType = typeof(List<>);

                            Type[] TrueGenericParam = new Type[] { Elementtype };
                            Type generic = listType.MakeGenericType(TrueGenericParam);
                            object GenericeObject = Activator.CreateInstance(generic);
                            for (int j = 0; j < ListCount; j++)
                            {
                                // The element type must derive from BaseProtocol and have a public
                                // parameterless constructor. The element is added before it is
                                // decoded, and because the list holds the same reference, the
                                // fields read afterwards appear in the list.
                                BaseProtocol TrueProtocol = (BaseProtocol)Activator.CreateInstance(Elementtype);
                                generic.InvokeMember("Add", BindingFlags.InvokeMethod, null, GenericeObject, new object[] { TrueProtocol });
                                DecodeData(TrueProtocol, ByteReader);
                            }
                            DataObject.GetType().GetProperty(VariableName).SetValue(DataObject, GenericeObject, null);
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Reads a whole table: an Int32 record count, then that many records laid out by the field
    /// table of DataName, returned as a List of ProtocolDictionary.GetClassType(DataName) typed as
    /// object. A zero count yields an empty list. On the first field that fails a check it returns
    /// null, discards the rows already read and leaves the reader open.
    /// </summary>
    public object AnalysisConfigData(string DataName, BinaryReader ByteReader)
    {
        int DataCount = ByteReader.ReadInt32();
        
        // This first instance only supplies the field table; each record gets a fresh instance
        // inside the loop, so rows never share an object.
        BaseProtocol DataObject = ProtocolDictionary.GetInstance(DataName);
        //=================解析开始====================
        var InitOrder = DataObject.GetOrder();
        int Count = InitOrder.Length / 2;
       
        Type recordListType = typeof(List<>);
      
        Type[] TrueGenericParam = new Type[] { ProtocolDictionary.GetClassType(DataName) };
        Type generic = recordListType.MakeGenericType(TrueGenericParam);
        object GenericeObject = Activator.CreateInstance(generic);
        for (int ConfigData = 0; ConfigData < DataCount; ConfigData++)
        {
            DataObject = ProtocolDictionary.GetInstance(DataName);

        for (int i = 0; i < Count; i++)
        {
            string VariableName = InitOrder[i, 0];

            string VariableType = InitOrder[i, 1];
            PropertyInfo CurrProperty = DataObject.GetType().GetProperty(VariableName);
            // Tests whether the property's declared type is public; if it is not, the error is
            // logged and the whole table is abandoned.
            if (CurrProperty.PropertyType.IsPublic == false)
            {
                Debug.LogError(DataName + ":" + VariableName + "不能为私有变量");
                return null;
            }
            switch (VariableType)
            {
                case "string":
                    {
                        string str = ByteReader.ReadString();
                        CurrProperty.SetValue( DataObject, str, null);

                    }
                    break;
                case "Int16":
                    {
                        CurrProperty.SetValue(DataObject, ByteReader.ReadInt16(), null);
                    }
                    break;
                case "short":
                    {
                        CurrProperty.SetValue(DataObject, ByteReader.ReadInt16(), null);
                        // After storing the value, the value read back must be an int, or the
                        // error is logged and the table abandoned; the same check follows ushort
                        // and byte fields, so those properties are expected to be declared int.
                        if (CurrProperty.GetValue(DataObject, null).GetType() != typeof(int))
                        {
                            Debug.LogError(DataName + ":" + VariableName + "解析出来应该保存为Int类型");
                            return null;
                        }
                    }
                    break;
                case "ushort":
                    {
                        CurrProperty.SetValue(DataObject, ByteReader.ReadUInt16(), null);
                        if (CurrProperty.GetValue(DataObject, null).GetType() != typeof(int))
                        {
                            Debug.LogError(DataName + ":" + VariableName + "解析出来应该保存为Int类型");
                            return null;
                        }
                    }
                    break;
                case "Int32"://整数类型在Java端是Int类型
                case "int":
                    {
                     
                        int nvalue=ByteReader.ReadInt32();

                        CurrProperty.SetValue(DataObject, nvalue, null);
                    }
                    break;
                case "long":
                    {
                        CurrProperty.SetValue(DataObject, ByteReader.ReadInt64(), null);
                    }
                    break;
                case "Int64":
                    {
                        CurrProperty.SetValue(DataObject, ByteReader.ReadInt64(), null);
                    }
                    break;
                case "float":
                    {
                        CurrProperty.SetValue(DataObject, ByteReader.ReadSingle(), null);
                    }
                    break;
                case "Double":
                    {
                        CurrProperty.SetValue(DataObject, ByteReader.ReadDouble(), null);
                    }
                    break;
                case "Boolean":
                case "bool":
                    {
                        CurrProperty.SetValue(DataObject, ByteReader.ReadBoolean(), null);
                    }
                    break;
                case "Byte":
                case "byte":
                    {

                        // "Byte" fields take two bytes, not one, decoded by BitConverter in the
                        // machine's byte order: bytes 05 00 give 5 on a little-endian device.
                        byte[] bs = ByteReader.ReadBytes(2);
                        CurrProperty.SetValue(DataObject, BitConverter.ToInt16(bs, 0), null);
                        if (CurrProperty.GetValue(DataObject, null).GetType() != typeof(int))
                        {
                            Debug.LogError(DataName + ":" + VariableName + "解析出来应该保存为Int类型");
                            return null;
                        }

                    }
                    break;
                default:
                    {
                        // Same nested-list layout as in DecodeData; the elements go through
                        // DecodeData, which recognises its own, narrower set of type names.
                        if (VariableType.Contains("List"))
                        {
                            int ListCount = ByteReader.ReadInt32();
                            int StartIndex = VariableType.IndexOf("<");
                            int LastIndex = VariableType.IndexOf(">");
                            Type Elementtype = Type.GetType(VariableType.Substring(StartIndex + 1, LastIndex - StartIndex - 1));
                            Type listType = typeof(List<>);
                        
                            Type[] ListGenericParam = new Type[] { Elementtype };
                            Type List_Generic = listType.MakeGenericType(ListGenericParam);
                            object ListGenericeObject = Activator.CreateInstance(List_Generic);
                            for (int j = 0; j < ListCount; j++)
                            {
                                BaseProtocol TrueProtocol = (BaseProtocol)Activator.CreateInstance(Elementtype);
                                List_Generic.InvokeMember("Add", BindingFlags.InvokeMethod, null, ListGenericeObject, new object[] { TrueProtocol });
                                DecodeData(TrueProtocol, ByteReader);
                            }
                            DataObject.GetType().GetProperty(VariableName).SetValue(DataObject, ListGenericeObject, null);
                        }
                    }
                    break;
            }
        }
        // Each finished record is appended, so the list keeps stream order.
        generic.InvokeMember("Add", BindingFlags.InvokeMethod, null, GenericeObject, new object[] { DataObject });
  }
        // Closing the BinaryReader also closes its underlying stream, so the caller cannot read
        // anything further from it.
        ByteReader.Close();
        return GenericeObject;
    }

    /// <summary>
    /// 根据使用约定解析,协议结构本身
    /// 解析不一定是硬要提取所有字段
    /// </summary>
    public void AnalysisConfigDataToDic(string DataName, BinaryReader ByteReader, object OutPut)
    {
		// Reads the same count-then-records layout, but adds each record to OutPut, which must
		// expose ContainsKey and a two-argument Add taking an int key and the record, such as
		// Dictionary<int, T>; both are invoked by name through reflection. Unlike
		// AnalysisConfigData, it applies no public-type or int checks.
		int DataCount = ByteReader.ReadInt32 ();
		BaseProtocol DataObject = ProtocolDictionary.GetInstance (DataName);
		//=================解析开始====================
		var InitOrder = DataObject.GetOrder();

		int Count = InitOrder.Length/2;
		Type outputType = OutPut.GetType ();
        object GenericeObject = OutPut;
        int keyID = 0;
		
		for (int ConfigData = 0; ConfigData < DataCount; ConfigData++) {
            // Reset for every record, so a row whose first field is not an int ends with key 0 and
            // is skipped.
            keyID = 0;
			DataObject = ProtocolDictionary.GetInstance (DataName);
			for (int i = 0; i < Count; i++) {
				string VariableName = InitOrder [i, 0];
				
				string VariableType = InitOrder [i, 1];
			
				switch (VariableType) {
				case "string": {
						string str = ByteReader.ReadString ();

						DataObject.GetType ().GetProperty (VariableName).SetValue (DataObject, str,null);

					}
					break;
				case "Int16": {
						DataObject.GetType ().GetProperty (VariableName).SetValue (DataObject,ByteReader.ReadInt16 (),null);
					}
					break;
				case "short": {
						DataObject.GetType ().GetProperty (VariableName).SetValue (DataObject,ByteReader.ReadInt16(),null);
					}
					break;
				case "ushort": {
						DataObject.GetType ().GetProperty (VariableName).SetValue (DataObject,ByteReader.ReadUInt16 (),null);
					}
					break;
				case "Int32"://整数类型在Java端是Int类型
				case "int": {

						int nvalue=ByteReader.ReadInt32();

						DataObject.GetType ().GetProperty (VariableName).SetValue (DataObject, nvalue,null);
                            // Only the first field in the table can become the key, and only when
                            // it is declared "Int32" or "int".
                            if (i == 0)
                            {
                                keyID = nvalue;
                            }
					}
					break;
				case "Int64":
				case "long": {
						DataObject.GetType ().GetProperty (VariableName).SetValue (DataObject,ByteReader.ReadInt64 (),null);
					}
					break;
					
				case "float": {
						DataObject.GetType ().GetProperty (VariableName).SetValue (DataObject, ByteReader.ReadSingle (),null);
					}
					break;
				case "Double": {
						DataObject.GetType ().GetProperty (VariableName).SetValue (DataObject, ByteReader.ReadDouble (),null);
					}
					break;
				case "Boolean":
				case "bool": {
						DataObject.GetType ().GetProperty (VariableName).SetValue (DataObject,ByteReader.ReadBoolean (),null);
					}
					break;
				case "Byte":
				case "byte": {
						// Same two-byte read as in AnalysisConfigData, without the int check.
						byte[] bs = ByteReader.ReadBytes (2);
						DataObject.GetType ().GetProperty (VariableName).SetValue (DataObject, BitConverter.ToInt16 (bs, 0),null);
						
					}
					break;
				default: {
						
						if (VariableType.Contains ("List")) {

							int ListCount = ByteReader.ReadInt32 ();
							int StartIndex = VariableType.IndexOf ("<");
							int LastIndex = VariableType.IndexOf (">");
							Type Elementtype = Type.GetType (VariableType.Substring (StartIndex + 1, LastIndex - StartIndex - 1));
							Type listType = typeof(List<>);

							Type[] ListGenericParam = new Type[]{Elementtype};
							Type List_Generic = listType.MakeGenericType (ListGenericParam);
							object ListGenericeObject = Activator.CreateInstance (List_Generic);
							for (int j = 0; j < ListCount; j++) {
								BaseProtocol TrueProtocol = (BaseProtocol)Activator.CreateInstance (Elementtype);
								List_Generic.InvokeMember ("Add", BindingFlags.InvokeMethod, null, ListGenericeObject, new object[]{TrueProtocol});
								DecodeData (TrueProtocol, ByteReader);
								
							}
							DataObject.GetType ().GetProperty (VariableName).SetValue (DataObject, ListGenericeObject,null);
							
						}
					}
					break;
				}
			}
            // Rows whose key is zero or negative are dropped, and for a repeated key the first row
            // wins: rows with ids 7, 7 and 0 store only the first 7.
            if (keyID > 0)
            {
                bool hasKey = (bool)outputType.InvokeMember("ContainsKey", BindingFlags.InvokeMethod, null, OutPut, new object[] { keyID });

                if (!hasKey)
                {
                    outputType.InvokeMember("Add", BindingFlags.InvokeMethod, null, GenericeObject, new object[] { keyID, DataObject });
                }
            }
		}
		// Closes the reader and its stream, as AnalysisConfigData does.
		ByteReader.Close ();

    }

    /// <summary>
    /// XmlSerializer.serialize序列化为xml流
    /// </summary>
    public void PositiveSerializerXml(object objectToConvert, String path,Encoding encoding)
    {
        // A null object writes nothing and creates no file.
        if (objectToConvert != null)
        {
            Type objectType = objectToConvert.GetType();
            XmlSerializer serializer = new XmlSerializer(objectType);
            // Append is false, so an existing file at path is overwritten, otherwise created, and
            // the text is written in the given encoding.
            using (StreamWriter SaveStream = new StreamWriter(path, false, encoding))
            {
                serializer.Serialize(SaveStream, objectToConvert);
                SaveStream.Close();
            }
        }
    }

	/// <summary>  
	/// 将XML文件反序列化成对象  
	/// </summary>  
	/// <param name="path">XML文档路径</param>  
	/// <param name="objectType">对象类型</param>  
	public object InsteadSerializerXml(String path, Type objectType,Encoding encoding)
	{
		object oldObject = null; // 返回一个未知类型的对象  
		// A null or empty path returns null without touching the file system.
		if (path != string.Empty && path != null)
		{
			XmlSerializer serializer = new XmlSerializer(objectType);
			using (StreamReader ReaderStream = new StreamReader(path,encoding))
			{
				XmlReaderSettings settings = new XmlReaderSettings();
				// With no resolver, external DTDs or entities referenced by the document are not
				// fetched.
				settings.XmlResolver = null;
				using (XmlReader xmlReader = XmlReader.Create(ReaderStream, settings))
				{
					oldObject = serializer.Deserialize(xmlReader);
				}
				ReaderStream.Close();
			}
		}
		return oldObject;
	}

	/// <summary>
	/// Deserializes from the stream's current position. An XmlReader created over a stream leaves
	/// it open (CloseInput defaults to false), so the caller still owns the stream and must dispose
	/// it.
	/// </summary>
	public object InsteadSerializerXml(MemoryStream Streams, Type objectType,Encoding encoding)
	{
		object oldObject = null; // 返回一个未知类型的对象  
		
		XmlSerializer serializer = new XmlSerializer(objectType);
		XmlReaderSettings settings = new XmlReaderSettings();
		settings.XmlResolver = null;
		using (XmlReader xmlReader = XmlReader.Create(Streams, settings))
		{
			oldObject = serializer.Deserialize(xmlReader);
		}
		
		
		return oldObject;
	}


	/**
	 *利用自定义的BinaryReader解析Java端 DataInput.writeUTF(String dataOutputString)写入的流
     */
	public string ReadJavaUTF(BinaryReader input)
	{
		// Reads the byte count as a big-endian unsigned short, pulls that many bytes into a
		// buffer, then decodes one-, two- or three-byte sequences into UTF-16 chars.
		StringBuilder retStr = null;
		try
		{
			int utflen = 0;
			//保存剩余没有验证的字节数
			utflen = ReadJavaUnsignedShort(input);
			// utflen counts bytes and every char uses at least one, so it is an upper bound for
			// the capacity.
			retStr = new StringBuilder(utflen);
			//用来存储每一个读出的字节
			byte[] bytearr = new byte[utflen];
			int c, char2, char3;
			int count = 0;


			//按顺序一个一个读取输入流
			ReadJavaFully(input, bytearr, 0, utflen);
			while (count < utflen)
			{
				//读取每一个字符，保证这个c = count 是递增的
				c = (int)bytearr[count] & 0xff;
				// The top four bits of the lead byte select the sequence length; 0 to 7 mean a
				// single byte below 0x80, taken as the char itself.
				switch (c >> 4)
				{
				case 0:
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
				case 6:
				case 7:
					/* 0xxxxxxx*/
					count++;
					retStr.Append((char)c);
					break;
				// Two-byte form: 0xC3 0xA9 gives ((0x03 << 6) | 0x29) = 0xE9.
				case 12:
				case 13:
					/* 110x xxxx   10xx xxxx*/
					count += 2;
					// count is advanced before this check, so a sequence cut off at the end of the
					// buffer throws here instead of indexing past it.
					if (count > utflen)
						throw new Exception();
					char2 = (int)bytearr[count - 1];
					if ((char2 & 0xC0) != 0x80)
						throw new Exception();
					retStr.Append((char)(((c & 0x1f) << 6) | (char2 & 0x3F)));
					break;
				// Three-byte form: 0xE4 0xB8 0xAD gives (0x4 << 12) | (0x38 << 6) | 0x2D = 0x4E2D.
				case 14:
					/* 1110 xxxx  10xx xxxx  10xx xxxx */
					count += 3;
					if (count > utflen)
						throw new Exception();
					char2 = (int)bytearr[count - 2];
					char3 = (int)bytearr[count - 1];
					if (((char2 & 0xC0) != 0x80) || ((char3 & 0xC0) != 0x80))
						throw new Exception();
					retStr.Append((char)(((c & 0x0F) << 12) |
					                     ((char2 & 0x3F) << 6) | ((char3 & 0x3F) << 0)));
					break;
				// A lead byte of 10xx (a continuation byte) or 1111 throws OutOfMemoryException,
				// which the catch below reports to the console and rethrows to the caller; the
				// plain Exception throws above are not caught here and also reach the caller.
				default:
					/* 10xx xxxx,  1111 xxxx */
					throw new OutOfMemoryException();
				}
			}
			// The number of chars produced may be less than utflen

		}
		catch (OutOfMemoryException e)
		{
			Console.WriteLine(e.Message);
			Console.WriteLine(e.StackTrace);
			Console.WriteLine(e.Data);
			Console.WriteLine(e.InnerException);
			Console.WriteLine(e.Source);
			Console.WriteLine(e.TargetSite);
			throw;
		}
		return retStr.ToString();
	}

	/**
	 *所谓的能够满足需求即可
     */
	public static void ReadJavaFully(BinaryReader input, byte[] b, int off, int len)
	{
		// A negative length throws before anything is read.
		if (len < 0)
			throw new Exception();

		int n = 0;
		while (n < len)
		{
			// Each Read call copies up to the remaining bytes into b, starting at off + n.
			int count = input.Read(b, off + n, len - n);
			if (count <= 0)
				throw new EndOfStreamException();
			n += count;
		}
	}

	/**
	 * 读二个字节，然后判断它的合法性
     */
	public static int ReadJavaUnsignedShort(BinaryReader input)
	{


		// High byte first: bytes 01 02 give (1 << 8) + 2 = 258. BinaryReader.ReadByte throws at
		// the end of the stream.
		int ch1 = input.ReadByte();
		int ch2 = input.ReadByte();
		if ((ch1 | ch2) < 0)
			throw new Exception();
		return (ch1 << 8) + (ch2 << 0);/*左移8位+左移0位，合成一个无符号short*/

	}


	/// <summary>
	/// 压缩解压函数
	/// </summary>
	public static byte[] UnZIPCompress(Byte[] Original )
	{
		MemoryStream Output = new MemoryStream();
		using (GZipInputStream Input = new GZipInputStream(new MemoryStream(Original)))
		{
			Input.CopyTo(Output);
		}
		return Output.ToArray();
	}

	public static void TestZip()
	{
		
		string testdata = "{\"test\":123,\"msg\":\"just a test string,it will be over 40 lenght.did you get it.123456781245451245421124519123456789123456789123226423124821\"}";
		// The test payload is pure ASCII, so the character count logged here equals the UTF-8 byte
		// count logged next.
		Debug.Log ("TestString:" + testdata.Length);
		byte[] srcb=System.Text.Encoding.UTF8.GetBytes(testdata);
		Debug.Log ("strings:" + srcb.Length);
		byte[] dstb= Compress(srcb);
		byte[] retb=UnZIPCompress(dstb);
		string retstr= System.Text.Encoding.UTF8.GetString(retb);
		Debug.Log (retstr);
	}
	
	public static byte[] Compress(byte[] ByteToCompress)
		
	{
		
		MemoryStream Output = new MemoryStream();
		using (GZipOutputStream Zip = new GZipOutputStream(Output))
		{
			Zip.Write(ByteToCompress, 0, ByteToCompress.Length);
		}
		return Output.ToArray();
	}
    
}
