/*
 * Singleton holding the server list and key from the login reply. ReadNet replaces both,
 * GetLastServer picks a default server, and SetLastServer records the chosen server in PlayerPrefs
 * so that the constructor can restore its id on the next launch. Servers are matched by servId,
 * and -1 stands for no saved or found id.
 */
using System.Collections.Generic;
using UnityEngine;

public class ServerListModel
{
    public const string KEY_LAST_SERVER_ID = "LastServerId";
    public const string KEY_LAST_SERVER_NAME = "LastServerName";

    private const int INVALID_ID = -1;
    private string key;
    private byte serverListCount;
    private int lastServerId; // 没写文件时，-1
    private int selectedServerListIndex;
    private List<ServerInfo> serverList;

    private ServerListModel()
    {
        serverList = new List<ServerInfo>();
        selectedServerListIndex = 0;
        lastServerId = GetLastServerId();
    }

    private static ServerListModel mInstance = null;
    public static ServerListModel GetInstance()
    {
        if (mInstance == null)
        {
            mInstance = new ServerListModel();
        }
        return mInstance;
    }

    public void InitData()
    {


    }

    /// <summary>
    /// Leaves key and lastServerId untouched.
    /// </summary>
    public void ClearData()
    {
        serverList.Clear();
        serverListCount = 0;
    }

    /// <summary>
    /// Fields are read in wire order: the key, a count byte (0 to 255), then each server's fields
    /// in the order below; the previous list is cleared first.
    /// </summary>
    public void ReadNet(Packet b2o)
    {
        key = b2o.readString();
        serverListCount = b2o.readByte();
        serverList.Clear();
        for (int i = 0; i < serverListCount; ++i)
        {
            ServerInfo si = new ServerInfo();
            si.servId = b2o.readInt();
            si.servName = b2o.readString();
            si.ip = b2o.readString();
            si.port = b2o.readShort();
            si.servState = b2o.readByte();
            si.servAreaId = b2o.readByte();
            si.roleCount = b2o.readByte();
            si.servDescription = b2o.readString();
            si.isNewArea = b2o.readByte();
            si.isRecommend = b2o.readByte();
            si.playerCountInline = b2o.readInt();
            serverList.Add(si);
        }
    }

    public string GetKey()
    {
        return key;
    }

    /// <summary>
    /// index must lie within 0 to count-1, or the List indexer throws.
    /// </summary>
    public ServerInfo GetServerInfo(int index)
    {
        return serverList[index];
    }

    public int GetServerListCount()
    {
        return serverListCount;
    }

    /// <summary>
    /// With no saved id (-1) and servers A then B, where only B has isRecommend 1, B is returned;
    /// an empty list gives null.
    /// </summary>
    public ServerInfo GetLastServer()
    {
        for (int i = 0; i < serverListCount; ++i)
        {
            ServerInfo si = serverList[i];
            if (si.servId == lastServerId)
            {
                return si;
            }
        }
        // 然后是推荐服务器
        for (int i = 0; i < serverListCount; ++i)
        {
            ServerInfo si = serverList[i];
            if (si.isRecommend == 1)
            {
                return si;
            }
        }
        // 然后是第一个服务器
        return serverListCount > 0? serverList[0] : null;
    }

    /// <summary>
    /// 获取序列号，未找到返回-1
    /// </summary>
    public int GetServerListIndex(ServerInfo si)
    {
        for (int i = 0; i < serverListCount; ++i)
        {
            ServerInfo sif = serverList[i];
            // si must be non-null, and only servId is compared.
            if(si.servId == sif.servId)
            {
                return i;
            }
        }
        return INVALID_ID;
    }

    // 刷新lastServer，和写本地
    public void SetLastServer(int index)
    {
        // index must be valid for the current list; the server's name and id are saved, and that
        // id becomes the one GetLastServer matches first.
        selectedServerListIndex = index;
        ServerInfo si = serverList[selectedServerListIndex];
        lastServerId = si.servId;
        PlayerPrefs.SetString(KEY_LAST_SERVER_NAME, si.servName);
        PlayerPrefs.SetInt(KEY_LAST_SERVER_ID, lastServerId);
    }

    private int GetLastServerId()
    {
        return PlayerPrefs.GetInt(KEY_LAST_SERVER_ID, INVALID_ID);
    }

}

/// <summary>
/// One server entry as ReadNet decodes it from the login reply.
/// </summary>
public class ServerInfo
{
    public int servId;
    public string servName;
    public string ip;
    public short port;
    public byte servState;
    public byte servAreaId;
    public byte roleCount;
    public string servDescription;
    public byte isNewArea;
    public byte isRecommend;
    public int playerCountInline;

}
