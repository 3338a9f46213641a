// Stand-in for the game's servers: the client's wire format (LSocketManager, Packet, LBitConverter), server side.
// Seed frame in clear on accept; client frames [len:2][seq:1][proto:1][body] chain-encrypted; server frames
// [len:2][proto:1][body] XOR-ed with the key's low byte. Numbers big-endian; float = int32(value*100).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServer
{
    /// <summary>The client's key schedule (LSocketManager.GenerateSecretKey): only the low byte is ever used.</summary>
    public static class Crypto
    {
        public static int GenerateSecretKey(int seed)
        {
            int x = seed;
            int w = 73326509;
            int t = x ^ (x << 11);
            return (w ^ (w >> 19)) ^ (t ^ (t >> 8));
        }
    }

    /// <summary>A server-to-client packet: protocol byte then fields, as the client's Packet.read* expect.</summary>
    public class OutPacket
    {
        private readonly MemoryStream m_Body = new MemoryStream();
        public readonly byte Id;
        public readonly List<string> Summary = new List<string>();

        public OutPacket(byte id)
        {
            Id = id;
            m_Body.WriteByte(id);
        }

        public byte[] Body { get { return m_Body.ToArray(); } }

        private void Put(byte[] bytes)
        {
            m_Body.Write(bytes, 0, bytes.Length);
        }

        public OutPacket Byte(int v)
        {
            m_Body.WriteByte((byte)v);
            return this;
        }

        public OutPacket Short(int v)
        {
            Put(new byte[] { (byte)(v >> 8), (byte)v });
            return this;
        }

        public OutPacket Int(int v)
        {
            Put(new byte[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v });
            return this;
        }

        public OutPacket Long(long v)
        {
            byte[] b = new byte[8];
            for (int i = 7; i >= 0; i--)
            {
                b[i] = (byte)v;
                v >>= 8;
            }
            Put(b);
            return this;
        }

        public OutPacket Float(float v)
        {
            return Int((int)(v * 100));
        }

        /// <summary>The client's readString decodes len-1 bytes and skips len: UTF-8 plus a trailing 0, counted.</summary>
        public OutPacket String(string v)
        {
            byte[] utf = Encoding.UTF8.GetBytes(v ?? string.Empty);
            Short(utf.Length + 1);
            Put(utf);
            m_Body.WriteByte(0);
            return this;
        }

        public OutPacket Note(string text)
        {
            Summary.Add(text);
            return this;
        }
    }

    /// <summary>A client-to-server packet after decryption: seq, protocol byte, then the fields.</summary>
    public class InPacket
    {
        private readonly byte[] m_Data;
        private int m_Pos;
        public readonly byte Seq;
        public readonly byte Id;

        public InPacket(byte[] frameBody)
        {
            m_Data = frameBody;
            Seq = frameBody.Length > 0 ? frameBody[0] : (byte)0;
            Id = frameBody.Length > 1 ? frameBody[1] : (byte)0;
            m_Pos = 2;
        }

        public int Remaining { get { return m_Data.Length - m_Pos; } }

        private void Need(int n)
        {
            if (Remaining < n)
            {
                throw new InvalidDataException("packet " + Id + " too short: need " + n + " more bytes, have " + Remaining);
            }
        }

        public byte Byte()
        {
            Need(1);
            return m_Data[m_Pos++];
        }

        public short Short()
        {
            Need(2);
            short v = (short)((m_Data[m_Pos] << 8) | m_Data[m_Pos + 1]);
            m_Pos += 2;
            return v;
        }

        /// <summary>The client's writeString: [short n][n UTF-8 bytes], no terminator.</summary>
        public string String()
        {
            int n = Short();
            if (n < 0)
            {
                throw new InvalidDataException("negative string length in packet " + Id);
            }
            Need(n);
            string v = Encoding.UTF8.GetString(m_Data, m_Pos, n);
            m_Pos += n;
            return v;
        }
    }

    /// <summary>One accepted client socket: sends the seed, then reads and writes frames.</summary>
    public class Connection
    {
        private static int s_NextId;
        private static readonly Random s_Random = new Random();

        private readonly Socket m_Socket;
        private readonly object m_SendLock = new object();
        private readonly byte m_Key;
        private int m_ExpectedSeq;
        private volatile bool m_Closed;

        public readonly int Number;
        public readonly string Kind;
        public readonly int Seed;
        /// <summary>Set by the handlers: the account behind this connection, the role that entered.</summary>
        public string Account;
        public string RoleUuid;

        public Connection(Socket socket, string kind)
        {
            m_Socket = socket;
            m_Socket.NoDelay = true;
            Kind = kind;
            Number = Interlocked.Increment(ref s_NextId);
            lock (s_Random)
            {
                Seed = s_Random.Next(int.MinValue, int.MaxValue);
            }
            m_Key = (byte)Crypto.GenerateSecretKey(Seed);
        }

        public string Tag { get { return "[" + Kind + "#" + Number + "]"; } }

        public bool Closed { get { return m_Closed; } }

        /// <summary>The clear seed frame: [00 05][protocol byte, ignored][seed int32 BE].</summary>
        public void SendSeed()
        {
            byte[] frame = new byte[] { 0, 5, 0, (byte)(Seed >> 24), (byte)(Seed >> 16), (byte)(Seed >> 8), (byte)Seed };
            lock (m_SendLock)
            {
                m_Socket.Send(frame);
            }
        }

        public void Send(OutPacket p)
        {
            byte[] body = p.Body;
            if (body.Length > 32767)
            {
                Log.Line(Tag + " NOT sent " + p.Id + ": " + body.Length + " bytes is over the client's 32767 limit");
                return;
            }
            byte[] frame = new byte[body.Length + 2];
            frame[0] = (byte)(body.Length >> 8);
            frame[1] = (byte)body.Length;
            Array.Copy(body, 0, frame, 2, body.Length);
            for (int i = 0; i < frame.Length; i++)
            {
                frame[i] ^= m_Key;
            }
            try
            {
                lock (m_SendLock)
                {
                    if (m_Closed)
                    {
                        return;
                    }
                    m_Socket.Send(frame);
                }
                Log.Line(Tag + " -> " + p.Id + (p.Summary.Count > 0 ? " " + string.Join(" ", p.Summary) : string.Empty));
            }
            catch (Exception e)
            {
                Log.Line(Tag + " send failed: " + e.Message);
                Close();
            }
        }

        /// <summary>Reads one client frame; null when the peer closed. Undoes the client's chained Encrypt.</summary>
        public InPacket Receive()
        {
            byte[] head = ReadExactly(2);
            if (head == null)
            {
                return null;
            }
            byte prev = head[0];
            byte b1 = (byte)(head[1] ^ m_Key ^ prev);
            prev = head[1];
            int len = (short)((head[0] << 8) | b1);
            if (len < 2)
            {
                throw new InvalidDataException("bad frame length " + len);
            }
            byte[] body = ReadExactly(len);
            if (body == null)
            {
                return null;
            }
            for (int i = 0; i < body.Length; i++)
            {
                byte c = body[i];
                body[i] = (byte)(c ^ m_Key ^ prev);
                prev = c;
            }
            InPacket p = new InPacket(body);
            if (p.Seq != (byte)m_ExpectedSeq)
            {
                Log.Line(Tag + " sequence " + p.Seq + " where " + (byte)m_ExpectedSeq + " was expected");
            }
            m_ExpectedSeq = p.Seq + 1;
            return p;
        }

        private byte[] ReadExactly(int n)
        {
            byte[] buf = new byte[n];
            int got = 0;
            while (got < n)
            {
                int r;
                try
                {
                    r = m_Socket.Receive(buf, got, n - got, SocketFlags.None);
                }
                catch (SocketException)
                {
                    return null;
                }
                catch (ObjectDisposedException)
                {
                    return null;
                }
                if (r <= 0)
                {
                    return null;
                }
                got += r;
            }
            return buf;
        }

        public void Close()
        {
            lock (m_SendLock)
            {
                if (m_Closed)
                {
                    return;
                }
                m_Closed = true;
            }
            try
            {
                m_Socket.Shutdown(SocketShutdown.Both);
            }
            catch (Exception)
            {
            }
            m_Socket.Close();
        }
    }

    /// <summary>One console line per event; the console input shares the same output.</summary>
    public static class Log
    {
        private static readonly object s_Lock = new object();

        public static void Line(string text)
        {
            lock (s_Lock)
            {
                Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + text);
            }
        }
    }
}
