// Stand-in for the game's servers: accounts and roles, kept from what clients send, in memory and in
// <data folder>/store.json (rewritten after every change, read at start), so a restart keeps them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace GameServer
{
    public class Account
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Password { get; set; }
        public bool Guest { get; set; }
    }

    public class BagItem
    {
        public long BagId { get; set; }
        public int ItemId { get; set; }
        public int ItemType { get; set; }
        public int Count { get; set; }
        public int IsNew { get; set; }
        public bool IsLock { get; set; }
    }

    /// <summary>A role: the Leader fields that packet 16 carries, and its bag (packet 32).</summary>
    public class Role
    {
        public string Uuid { get; set; }
        public string Account { get; set; }
        public int ServerId { get; set; }
        public long PlayerId { get; set; }
        public string Name { get; set; }
        public int Level { get; set; }
        public int Coin { get; set; }
        public int CurExp { get; set; }
        public int MaxExp { get; set; }
        public int Diamond { get; set; }
        public int AthleticsScore { get; set; }
        public int XiLianStone { get; set; }
        public int PowerValue { get; set; }
        public int MaxPower { get; set; }
        public int HasBuyPowerCount { get; set; }
        public int OwnSkillPoint { get; set; }
        public int MaxSkillPoint { get; set; }
        public int VIPLevel { get; set; }
        public int SearchPoint { get; set; }
        public int Avartor { get; set; }
        public int AvartorFrame { get; set; }
        public int FightValue { get; set; }
        public string GuildName { get; set; }
        public List<BagItem> Bag { get; set; }
    }

    public class StoreData
    {
        public List<Account> Accounts { get; set; }
        public List<Role> Roles { get; set; }
        public long NextPlayerId { get; set; }
        public int NextAccountId { get; set; }
    }

    /// <summary>All state; every public method locks, so the connection threads can share it.</summary>
    public class Store
    {
        private readonly string m_File;
        private readonly object m_Lock = new object();
        private readonly Random m_Random = new Random();
        private StoreData m_Data;
        /// <summary>Session keys handed out by the login (packet 1) and shown back on the game server (18).</summary>
        private readonly Dictionary<string, string> m_Keys = new Dictionary<string, string>();

        public Store(string folder)
        {
            Directory.CreateDirectory(folder);
            m_File = Path.Combine(folder, "store.json");
            if (File.Exists(m_File))
            {
                m_Data = JsonSerializer.Deserialize<StoreData>(File.ReadAllText(m_File));
            }
            if (m_Data == null)
            {
                m_Data = new StoreData();
            }
            if (m_Data.Accounts == null)
            {
                m_Data.Accounts = new List<Account>();
            }
            if (m_Data.Roles == null)
            {
                m_Data.Roles = new List<Role>();
            }
            if (m_Data.NextPlayerId == 0)
            {
                m_Data.NextPlayerId = 100001;
            }
            if (m_Data.NextAccountId == 0)
            {
                m_Data.NextAccountId = 1;
            }
        }

        public string FilePath { get { return m_File; } }

        public int AccountCount { get { lock (m_Lock) { return m_Data.Accounts.Count; } } }

        public int RoleCount { get { lock (m_Lock) { return m_Data.Roles.Count; } } }

        private void Save()
        {
            string tmp = m_File + ".tmp";
            File.WriteAllText(tmp, JsonSerializer.Serialize(m_Data, new JsonSerializerOptions { WriteIndented = true }));
            File.Move(tmp, m_File, true);
        }

        private Account Find(string name)
        {
            foreach (Account a in m_Data.Accounts)
            {
                if (a.Name == name)
                {
                    return a;
                }
            }
            return null;
        }

        private Account Add(string name, string password, bool guest)
        {
            Account a = new Account { Id = m_Data.NextAccountId++, Name = name, Password = password, Guest = guest };
            m_Data.Accounts.Add(a);
            Save();
            return a;
        }

        /// <summary>Register: a guest gets a made-up name and password; otherwise the name must be free.</summary>
        public Account Register(bool guest, string name, string password, out string error)
        {
            lock (m_Lock)
            {
                error = null;
                if (guest)
                {
                    do
                    {
                        name = "guest" + m_Random.Next(100000, 1000000);
                    }
                    while (Find(name) != null);
                    password = m_Random.Next(10000000, 100000000).ToString();
                    return Add(name, password, true);
                }
                if (string.IsNullOrEmpty(name) || name.Length > 32)
                {
                    error = "Please enter an account name (1 to 32 characters)";
                    return null;
                }
                if (string.IsNullOrEmpty(password))
                {
                    error = "Please enter a password";
                    return null;
                }
                if (Find(name) != null)
                {
                    error = "This account name is already taken";
                    return null;
                }
                return Add(name, password, false);
            }
        }

        /// <summary>Login; an empty password is an SDK login (the name is the SDK's login info): it opens or
        /// creates a password-less account of that name.</summary>
        public Account Login(string name, string password, out string error)
        {
            lock (m_Lock)
            {
                error = null;
                if (string.IsNullOrEmpty(name))
                {
                    error = "Please enter an account name";
                    return null;
                }
                Account a = Find(name);
                if (string.IsNullOrEmpty(password))
                {
                    if (a == null)
                    {
                        return Add(name, string.Empty, false);
                    }
                    if (string.IsNullOrEmpty(a.Password))
                    {
                        return a;
                    }
                    error = "Wrong password";
                    return null;
                }
                if (a == null)
                {
                    error = "This account does not exist";
                    return null;
                }
                if (a.Password != password)
                {
                    error = "Wrong password";
                    return null;
                }
                return a;
            }
        }

        public Account GetAccount(string name)
        {
            lock (m_Lock)
            {
                return Find(name);
            }
        }

        public string NewKey(string account)
        {
            lock (m_Lock)
            {
                string key = Guid.NewGuid().ToString("N");
                m_Keys[key] = account;
                return key;
            }
        }

        public string AccountOfKey(string key)
        {
            lock (m_Lock)
            {
                string account;
                return key != null && m_Keys.TryGetValue(key, out account) ? account : null;
            }
        }

        public List<Role> RolesOf(string account, int serverId)
        {
            lock (m_Lock)
            {
                List<Role> list = new List<Role>();
                foreach (Role r in m_Data.Roles)
                {
                    if (r.Account == account && r.ServerId == serverId)
                    {
                        list.Add(r);
                    }
                }
                return list;
            }
        }

        public Role GetRole(string uuid)
        {
            lock (m_Lock)
            {
                foreach (Role r in m_Data.Roles)
                {
                    if (r.Uuid == uuid)
                    {
                        return r;
                    }
                }
                return null;
            }
        }

        /// <summary>A new role at level 1 with a small start purse; its name is the account's.</summary>
        public Role CreateRole(string account, int serverId)
        {
            lock (m_Lock)
            {
                long id = m_Data.NextPlayerId++;
                Role r = new Role
                {
                    Uuid = id.ToString(),
                    Account = account,
                    ServerId = serverId,
                    PlayerId = id,
                    Name = account,
                    Level = 1,
                    Coin = 1000,
                    MaxExp = 100,
                    Diamond = 100,
                    PowerValue = 60,
                    MaxPower = 60,
                    OwnSkillPoint = 10,
                    MaxSkillPoint = 10,
                    GuildName = string.Empty,
                    Bag = new List<BagItem>()
                };
                m_Data.Roles.Add(r);
                Save();
                return r;
            }
        }
    }
}
