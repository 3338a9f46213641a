// Stand-in for the engine's SystemInfo (headless): what this machine can say about itself.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public sealed class SystemInfo
    {
        private static string uniqueId;

        public static string deviceModel
        {
            get
            {
                try
                {
                    string p = "/sys/devices/virtual/dmi/id/product_name";
                    if (File.Exists(p))
                    {
                        string s = File.ReadAllText(p).Trim();
                        if (s.Length > 0)
                        {
                            return s;
                        }
                    }
                }
                catch (Exception)
                {
                }
                return RuntimeInformation.OSArchitecture + " PC";
            }
        }

        public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }

        // Megabytes of memory of this machine.
        public static int systemMemorySize
        {
            // TotalAvailableMemoryBytes is the memory the .NET garbage collector may use, which a
            // container or heap limit can set below the machine's RAM that Unity reports.
            get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); }
        }

        // A stable id of this machine (hash of machine-id or host name).
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (uniqueId == null)
                {
                    string seed = Environment.MachineName;
                    try
                    {
                        if (File.Exists("/etc/machine-id"))
                        {
                            seed = File.ReadAllText("/etc/machine-id").Trim();
                        }
                    }
                    catch (Exception)
                    {
                    }
                    using (SHA1 sha = SHA1.Create())
                    {
                        byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(seed));
                        StringBuilder sb = new StringBuilder();
                        foreach (byte b in hash)
                        {
                            sb.Append(b.ToString("x2"));
                        }
                        uniqueId = sb.ToString();
                    }
                }
                return uniqueId;
            }
        }
    }
}
