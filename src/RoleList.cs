/*
 * The game server's role list (packet 18, answer to the key): byte roleCount, then roleCount role uuids
 * (strings). The first role becomes CurUUID, which the enter-game request (packet 16) sends back.
 */
using System.Collections.Generic;

public class RoleList
{
    public static string CurUUID = string.Empty;

    public int roleCount;
    public List<string> uuidList = new List<string>();

    public RoleList(Packet packet)
    {
        roleCount = packet.readByte();
        for (int i = 0; i < roleCount; ++i)
        {
            uuidList.Add(packet.readString());
        }
        if (roleCount > 0)
        {
            CurUUID = uuidList[0];
        }
    }
}
