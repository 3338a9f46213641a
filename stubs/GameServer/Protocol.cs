// Stand-in for the game's servers: the login server and the game server, answering from the Store.
//
// Packet layouts (C->S fields as Packet.write* / UIManager.SendMessageToServer write them; S->C as Packet.read*
// read them; the login Lua (denglu), src/RoleList.cs and src/S2C_Role.cs write and read the same).
//
// Login port (UIManager.CurServerType 0):
//   C->S 0  login              string name; string password; string channelId (decimal); string ua
//                              = the SDK form GameApp.OnConnected sends (LoginInfo, "", channel, ""): an empty
//                              password is an SDK login, which opens or creates a password-less account.
//                              Lua (non-SDK): UIManager.SendMessageToServer("0", {{name,"string"},{password,"string"},
//                              {tostring(LoginModel:GetChannelID()),"string"},{LoginModel:GetUA(),"string"}}).
//   C->S 1  register           byte regType (LoginModel.GetRegType(): 1 = name + password; 0 = guest: the server
//                              makes up the name and password and ignores the two strings); string name; string password
//   S->C 0  login failed       string message
//   S->C 1  login ok           string key; byte count; count x {int servId; string servName; string ip; short port;
//                              byte servState (1 = open); byte servAreaId; byte roleCount; string servDescription;
//                              byte isNewArea; byte isRecommend; int playerCountInline}  (ServerListModel.ReadNet)
//   S->C 4  register ok        string name; string password  (then the client logs in with them: packet 0)
//   S->C 5  register failed    string message
// Game port (from the server list):
//   C->S 18 key                string key  (LoginModel.GetKeyBytes)
//   S->C 18 role list          byte roleCount; roleCount x {string uuid}  (RoleList)
//   C->S 19 create role        empty; answered with 18 (one role per account and server: an existing one is kept)
//   C->S 16 enter game         string uuid (RoleList.CurUUID)
//   S->C 16 role data          int Level; string PlayerName; long PlayerId; int LoginId (the account's number);
//                              int Coin; int CurExp; int MaxExp; int Diamond; int AthleticsScore; int XiLianStone;
//                              int PowerValue; int MaxPower; int HasBuyPowerCount; int OwnSkillPoint; int MaxSkillPoint;
//                              int VIPLevel; int SearchPoint; int Avartor; int AvartorFrame; int FightValue;
//                              string GuildName  (S2C_Role, the Leader fields in Leader's order)
//   S->C 32 bag                short total; total x {long bagId; int itemId; int itemType; short itemCount; int isNew;
//                              byte isLock}  (BagData.packageBagInfo)
//   S->C 42 role update        byte 30 = GAME_PROTOCOL_RECEIVED: everything for entering has been sent
//   S->C 10 forced disconnect  string reason  (unknown key or a role that is not the account's)
//   S->C 70 multi-device       empty: to an older connection when the same role enters from another one
// Both ports:
//   C->S 17 heartbeat          empty; no answer
//   C->S 37 guide log/command  string: a guide log when it contains "guide" (UIManager.SendNewHandOperationData), no
//                              answer; else a command (an alert's button, GameRoleInfoMeditor.AlertTips), which the
//                              game waits on (UIManager.CheckLoading): answered with 73
//   S->C 73 command done       empty (ProtocolLibrary.NETSC_CMD_SEND_SUCCESS): the game has no handler for it; like
//                              any packet it ends the waiting (LNetManager.InvokeHandlers)
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
    public class Servers
    {
        public const int SERVER_ID = 1;

        private readonly Store m_Store;
        private readonly int m_GamePort;
        private readonly string m_ServerName;
        private readonly List<Connection> m_GameClients = new List<Connection>();
        private readonly List<Connection> m_Clients = new List<Connection>();
        private readonly List<TcpListener> m_Listeners = new List<TcpListener>();

        public Servers(Store store, int gamePort, string serverName)
        {
            m_Store = store;
            m_GamePort = gamePort;
            m_ServerName = serverName;
        }

        /// <summary>Listens on 127.0.0.1:port; one thread per client.</summary>
        public void Listen(int port, bool game)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            lock (m_Listeners)
            {
                m_Listeners.Add(listener);
            }
            Thread t = new Thread(() =>
            {
                while (true)
                {
                    Socket s;
                    try
                    {
                        s = listener.AcceptSocket();
                    }
                    catch (SocketException)
                    {
                        return; // stopped
                    }
                    Connection c = new Connection(s, game ? "game" : "login");
                    Thread ct = new Thread(() => Serve(c, game));
                    ct.IsBackground = true;
                    ct.Start();
                }
            });
            t.IsBackground = true;
            t.Start();
        }

        /// <summary>Stops listening and drops every client, as a server going down does.</summary>
        public void Stop()
        {
            lock (m_Listeners)
            {
                foreach (TcpListener listener in m_Listeners)
                {
                    listener.Stop();
                }
                m_Listeners.Clear();
            }
            lock (m_Clients)
            {
                foreach (Connection c in m_Clients)
                {
                    c.Close();
                }
            }
        }

        public List<Connection> GameClients()
        {
            lock (m_GameClients)
            {
                return new List<Connection>(m_GameClients);
            }
        }

        private void Serve(Connection c, bool game)
        {
            Log.Line(c.Tag + " connected, seed " + c.Seed);
            lock (m_Clients)
            {
                m_Clients.Add(c);
            }
            if (game)
            {
                lock (m_GameClients)
                {
                    m_GameClients.Add(c);
                }
            }
            try
            {
                c.SendSeed();
                while (!c.Closed)
                {
                    InPacket p = c.Receive();
                    if (p == null)
                    {
                        break;
                    }
                    try
                    {
                        if (!Common(c, p))
                        {
                            if (game)
                            {
                                Game(c, p);
                            }
                            else
                            {
                                Login(c, p);
                            }
                        }
                    }
                    catch (System.IO.InvalidDataException e)
                    {
                        Log.Line(c.Tag + " <- " + p.Id + " malformed: " + e.Message);
                    }
                }
            }
            catch (Exception e)
            {
                Log.Line(c.Tag + " error: " + e.Message);
            }
            lock (m_GameClients)
            {
                m_GameClients.Remove(c);
            }
            lock (m_Clients)
            {
                m_Clients.Remove(c);
            }
            c.Close();
            Log.Line(c.Tag + " closed");
        }

        /// <summary>Heartbeat and guide log, on either port: no answer; a command: 73.</summary>
        private bool Common(Connection c, InPacket p)
        {
            switch (p.Id)
            {
                case 17:
                    return true;
                case 37:
                    {
                        string text = p.Remaining >= 2 ? p.String() : string.Empty;
                        if (text.Contains("guide"))
                        {
                            Log.Line(c.Tag + " <- 37 guide log " + text);
                            return true;
                        }
                        Log.Line(c.Tag + " <- 37 command " + text);
                        c.Send(new OutPacket(73).Note("command done"));
                        return true;
                    }
            }
            return false;
        }

        private void Login(Connection c, InPacket p)
        {
            switch (p.Id)
            {
                case 0:
                    {
                        string name = p.String();
                        string password = p.String();
                        string channel = p.String();
                        string ua = p.String();
                        Log.Line(c.Tag + " <- 0 login name=" + name + " channel=" + channel + " ua=" + ua);
                        string error;
                        Account a = m_Store.Login(name, password, out error);
                        if (a == null)
                        {
                            c.Send(new OutPacket(0).String(error).Note("login failed: " + error));
                            return;
                        }
                        c.Account = a.Name;
                        c.Send(ServerList(a.Name));
                        break;
                    }
                case 1:
                    {
                        byte regType = p.Byte();
                        string name = p.String();
                        string password = p.String();
                        Log.Line(c.Tag + " <- 1 register type=" + regType + " name=" + name);
                        string error;
                        Account a = m_Store.Register(regType == 0, name, password, out error);
                        if (a == null)
                        {
                            c.Send(new OutPacket(5).String(error).Note("register failed: " + error));
                            return;
                        }
                        c.Send(new OutPacket(4).String(a.Name).String(a.Password).Note("registered " + a.Name));
                        break;
                    }
                default:
                    Log.Line(c.Tag + " <- " + p.Id + " (" + p.Remaining + " bytes, not a login-server packet)");
                    break;
            }
        }

        private OutPacket ServerList(string account)
        {
            string key = m_Store.NewKey(account);
            OutPacket o = new OutPacket(1).String(key).Byte(1);
            o.Int(SERVER_ID).String(m_ServerName).String("127.0.0.1").Short(m_GamePort);
            o.Byte(1).Byte(1).Byte(m_Store.RolesOf(account, SERVER_ID).Count).String(string.Empty);
            o.Byte(0).Byte(1).Int(GameClients().Count);
            return o.Note("login ok, key " + key + ", 1 server: " + m_ServerName + " 127.0.0.1:" + m_GamePort);
        }

        private void Game(Connection c, InPacket p)
        {
            switch (p.Id)
            {
                case 18:
                    {
                        string key = p.String();
                        Log.Line(c.Tag + " <- 18 key " + key);
                        string account = m_Store.AccountOfKey(key);
                        if (account == null)
                        {
                            c.Send(new OutPacket(10).String("Your login has expired, please log in again").Note("unknown key"));
                            return;
                        }
                        c.Account = account;
                        c.Send(RoleList(account));
                        break;
                    }
                case 19:
                    {
                        Log.Line(c.Tag + " <- 19 create role");
                        if (!CheckAccount(c))
                        {
                            return;
                        }
                        if (m_Store.RolesOf(c.Account, SERVER_ID).Count == 0)
                        {
                            Role r = m_Store.CreateRole(c.Account, SERVER_ID);
                            Log.Line(c.Tag + " created role " + r.Uuid + " (" + r.Name + ")");
                        }
                        c.Send(RoleList(c.Account));
                        break;
                    }
                case 16:
                    {
                        string uuid = p.String();
                        Log.Line(c.Tag + " <- 16 enter game " + uuid);
                        if (!CheckAccount(c))
                        {
                            return;
                        }
                        Role r = m_Store.GetRole(uuid);
                        if (r == null || r.Account != c.Account || r.ServerId != SERVER_ID)
                        {
                            c.Send(new OutPacket(10).String("This role does not exist").Note("no role " + uuid));
                            return;
                        }
                        foreach (Connection other in GameClients())
                        {
                            if (other != c && other.RoleUuid == uuid)
                            {
                                other.RoleUuid = null;
                                other.Send(new OutPacket(70).Note("logged in from another device"));
                            }
                        }
                        c.RoleUuid = uuid;
                        Enter(c, r);
                        break;
                    }
                default:
                    Log.Line(c.Tag + " <- " + p.Id + " (" + p.Remaining + " bytes, not handled)");
                    break;
            }
        }

        private bool CheckAccount(Connection c)
        {
            if (c.Account != null)
            {
                return true;
            }
            c.Send(new OutPacket(10).String("Please log in first").Note("no key yet"));
            return false;
        }

        private OutPacket RoleList(string account)
        {
            List<Role> roles = m_Store.RolesOf(account, SERVER_ID);
            OutPacket o = new OutPacket(18).Byte(roles.Count);
            List<string> ids = new List<string>();
            foreach (Role r in roles)
            {
                o.String(r.Uuid);
                ids.Add(r.Uuid);
            }
            return o.Note("role list of " + account + ": " + roles.Count + " [" + string.Join(",", ids) + "]");
        }

        /// <summary>Role data (16), the bag (32), then 42/30: all enter-game data has been sent.</summary>
        private void Enter(Connection c, Role r)
        {
            Account a = m_Store.GetAccount(r.Account);
            OutPacket role = new OutPacket(16).Int(r.Level).String(r.Name).Long(r.PlayerId).Int(a != null ? a.Id : 0);
            role.Int(r.Coin).Int(r.CurExp).Int(r.MaxExp).Int(r.Diamond).Int(r.AthleticsScore).Int(r.XiLianStone);
            role.Int(r.PowerValue).Int(r.MaxPower).Int(r.HasBuyPowerCount).Int(r.OwnSkillPoint).Int(r.MaxSkillPoint);
            role.Int(r.VIPLevel).Int(r.SearchPoint).Int(r.Avartor).Int(r.AvartorFrame).Int(r.FightValue);
            role.String(r.GuildName);
            c.Send(role.Note("role " + r.Uuid + " " + r.Name + " level " + r.Level));

            List<BagItem> bag = r.Bag ?? new List<BagItem>();
            OutPacket b = new OutPacket(32).Short(bag.Count);
            foreach (BagItem i in bag)
            {
                b.Long(i.BagId).Int(i.ItemId).Int(i.ItemType).Short(i.Count).Int(i.IsNew).Byte(i.IsLock ? 1 : 0);
            }
            c.Send(b.Note("bag, " + bag.Count + " items"));

            c.Send(new OutPacket(42).Byte(30).Note("GAME_PROTOCOL_RECEIVED"));
        }
    }
}
