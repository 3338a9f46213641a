// Stand-in for the game's servers: start-up, options and the console.
// Usage: GameServer [--login-port 29001] [--game-port 29002] [--http-port 29080] [--data DIR] [--update DIR]
//                   [--name "Local Server"]
// Console: `<id> <type>:<value> ...` pushes a packet to every connected game client (types byte, short, int, long,
// float, string; a value with spaces in "double quotes" or 'single quotes', which keep double quotes as JSON needs),
// e.g. `49 int:1001 string:abc`; `clients`; `quit`.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace GameServer
{
    /// <summary>
    /// Starts the local login, game and update servers from the command-line options, then reads
    /// console lines until `quit` or `exit`. `clients` lists the connected game clients. Any other
    /// line goes through Parse: Split breaks it into words, the first word must be a byte packet
    /// id, and each later `type:value` word is parsed with the invariant culture and appended to an
    /// OutPacket. The packet is sent to a snapshot of the game clients taken at that moment. When
    /// console input ends, the process keeps serving until it is stopped.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            int loginPort = 29001;
            int gamePort = 29002;
            int httpPort = 29080;
            string data = Path.Combine(AppContext.BaseDirectory, "data");
            string update = Path.Combine(AppContext.BaseDirectory, "update");
            string name = "Local Server";
            for (int i = 0; i < args.Length; i++)
            {
                string value = i + 1 < args.Length ? args[i + 1] : null;
                switch (args[i])
                {
                    case "--login-port": loginPort = int.Parse(value); i++; break;
                    case "--game-port": gamePort = int.Parse(value); i++; break;
                    case "--http-port": httpPort = int.Parse(value); i++; break;
                    case "--data": data = value; i++; break;
                    case "--update": update = value; i++; break;
                    case "--name": name = value; i++; break;
                    default:
                        Console.Error.WriteLine("unknown option " + args[i]);
                        Console.Error.WriteLine("usage: GameServer [--login-port N] [--game-port N] [--http-port N] [--data DIR] [--update DIR] [--name NAME]");
                        return 2;
                }
            }
            if (gamePort > short.MaxValue)
            {
                // ServerInfo.port is a signed short in the client.
                Console.Error.WriteLine("--game-port must be at most 32767 (the client reads it as a signed short)");
                return 2;
            }

            Store store = new Store(data);
            Servers servers = new Servers(store, gamePort, name);
            servers.Listen(loginPort, false);
            servers.Listen(gamePort, true);
            new UpdateServer(httpPort, update).Start();

            Log.Line("login server  127.0.0.1:" + loginPort);
            Log.Line("game server   127.0.0.1:" + gamePort + " (" + name + ")");
            Log.Line("update server http://127.0.0.1:" + httpPort + "/  folder " + Path.GetFullPath(update)
                + (Directory.Exists(update) ? string.Empty : " (missing: always no update)"));
            Log.Line("data          " + store.FilePath + " (" + store.AccountCount + " accounts, " + store.RoleCount + " roles)");
            Log.Line("ready; type `<id> <type>:<value> ...` to push a packet to the game clients, `quit` to stop");

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0)
                {
                    continue;
                }
                if (line == "quit" || line == "exit")
                {
                    return 0;
                }
                if (line == "clients")
                {
                    foreach (Connection c in servers.GameClients())
                    {
                        Log.Line(c.Tag + " account " + (c.Account ?? "-") + " role " + (c.RoleUuid ?? "-"));
                    }
                    continue;
                }
                OutPacket p;
                string error = Parse(line, out p);
                if (error != null)
                {
                    Log.Line("console: " + error);
                    continue;
                }
                List<Connection> clients = servers.GameClients();
                if (clients.Count == 0)
                {
                    Log.Line("console: no game client is connected");
                }
                foreach (Connection c in clients)
                {
                    c.Send(p);
                }
            }
            // Input closed (started without a console): keep serving until the process is stopped.
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        /// <summary>Builds a packet from `<id> <type>:<value> ...`; returns an error message or null.</summary>
        public static string Parse(string line, out OutPacket p)
        {
            p = null;
            List<string> words = Split(line);
            byte id;
            if (!byte.TryParse(words[0], out id))
            {
                return "the first word must be a packet id (0-255): " + words[0];
            }
            p = new OutPacket(id);
            CultureInfo inv = CultureInfo.InvariantCulture;
            for (int i = 1; i < words.Count; i++)
            {
                int colon = words[i].IndexOf(':');
                if (colon < 0)
                {
                    return "expected <type>:<value>, got " + words[i];
                }
                string type = words[i].Substring(0, colon);
                string value = words[i].Substring(colon + 1);
                try
                {
                    switch (type)
                    {
                        case "byte": p.Byte(byte.Parse(value, inv)); break;
                        case "short": p.Short(short.Parse(value, inv)); break;
                        case "int": p.Int(int.Parse(value, inv)); break;
                        case "long": p.Long(long.Parse(value, inv)); break;
                        case "float": p.Float(float.Parse(value, inv)); break;
                        case "string": p.String(value); break;
                        default: return "unknown type " + type + " (byte, short, int, long, float, string)";
                    }
                }
                catch (Exception e)
                {
                    return "bad " + type + " value " + value + ": " + e.Message;
                }
                p.Note(type + ":" + value);
            }
            return null;
        }

        /// <summary>Splits on spaces; double or single quotes keep spaces (and the other quote) inside a word, and are removed.</summary>
        private static List<string> Split(string line)
        {
            List<string> words = new List<string>();
            StringBuilder cur = new StringBuilder();
            char quote = '\0';
            bool any = false;
            foreach (char ch in line)
            {
                if (ch == quote || quote == '\0' && (ch == '"' || ch == '\''))
                {
                    quote = quote == '\0' ? ch : '\0';
                    any = true;
                }
                else if (ch == ' ' && quote == '\0')
                {
                    if (any)
                    {
                        words.Add(cur.ToString());
                    }
                    cur.Clear();
                    any = false;
                }
                else
                {
                    cur.Append(ch);
                    any = true;
                }
            }
            if (any)
            {
                words.Add(cur.ToString());
            }
            return words;
        }
    }
}
