/*
 * A chat message record read field by field from a Packet, so the reads must follow the sender's
 * field order exactly.
 */
using cambrian.ctr;
using cambrian.tools;
using UnityEngine;
using HS;
using System.Xml.Serialization;
using ICSharpCode.SharpZipLib.Zip;
using Stage.MotionEditor;
using cambrian.audio;

public class ChatInfo
{
    public int ChatTy;
    public int IsMe;
    public string TargetUuid;
    public string Uuid;

    public string AvatorId;
    public string Prefix;
    public string Name;

    public string Content;
    public string Time;

    public byte VIPLevel;

    public ChatInfo(Packet b2o)
    {
        ChatTy = b2o.readByte();
        IsMe = b2o.readByte();
        // Only type 0 chats carry a target uuid and an int avatar id. Other types skip those two
        // reads, set TargetUuid to "0" and leave AvatorId empty.
        if (ChatTy == ChatMainModel.CHAT_TYPE_PERSON)
        {
            TargetUuid = b2o.readString();
            AvatorId = b2o.readInt().ToString();
        }
        else
        {
            TargetUuid = "0";
            AvatorId = string.Empty;
        }
        Prefix = b2o.readString();
        Name = b2o.readString();
        Uuid = b2o.readString();
        Content = b2o.readString();
        Time = b2o.readString();
        VIPLevel = b2o.readByte();
    }

    /// <summary>
    /// Builds a ChatInfo by hand with every field left at its default.
    /// </summary>
    public ChatInfo()
    {

    }
}
