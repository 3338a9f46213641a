/*
 * Runs one TCP client connection: Connect resolves the host asynchronously, opens a non-blocking
 * socket on the first address and finishes in EndConnect, which raises OnConnected. OnRecv appends
 * incoming bytes to m_RecvBuffer and cuts them into frames, each a 2-byte length plus body. The
 * first frame after connecting carries a seed that becomes the XOR key m_Seek; every later frame
 * is decrypted and queued for GetPacket. Send only queues packets; OnSend refuses to run until the
 * seed has arrived, then stamps, encrypts and writes them. Both queues are shared under
 * m_LockObject, and DisConnect resets all of this state for the next connection.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

public class LSocketManager {

	/// <summary>
	/// Handlers get the manager's current socket; OnDisConnected may receive null if the socket was
	/// never created.
	/// </summary>
	public delegate void SocketEvent(Socket socket);

	/// <summary>
	/// 像素服务器连接成功回调
	/// </summary>
	private SocketEvent m_OnConnected;
	/// <summary>
	/// Raised only by DisConnect(true), after the buffers are cleared but before the socket is shut
	/// down and closed.
	/// </summary>
	private SocketEvent m_OnDisConnected;
	public SocketEvent OnDisConnected { get { return m_OnDisConnected; } set { m_OnDisConnected = value; } }
	/// <summary>
	/// Raised from EndConnect, which runs as the BeginConnect callback, so handlers may run off the
	/// thread that called Connect.
	/// </summary>
	public SocketEvent OnConnected { get { return m_OnConnected; } set { m_OnConnected = value; } }

	/// <summary>
	/// SOCKET接口
	/// </summary>
	private Socket m_Socket;

	/// <summary>
	/// 建立连接中
	/// </summary>
	private bool m_IsConnecting;

	/// <summary>
	/// Guards both queues and the reset done in ClearBuffer, since sending, receiving and GetPacket
	/// can run on different threads.
	/// </summary>
	private readonly object m_LockObject = new object();

	/// <summary>
	/// recv缓存
	/// </summary>
	private byte[] m_RecvBuffer = new byte[1 << 20];

	/// <summary>
	/// send缓存
	/// </summary>
	private byte[] m_SendBuffer = new byte[1 << 20];

	/// <summary>
	/// 已经接收的尺寸
	/// </summary>
	private int m_RecvSize;

	/// <summary>
	/// 发送队列
	/// </summary>
	private Queue<Packet> m_SendQueue = new Queue<Packet>();

	/// <summary>
	/// 接收队列
	/// </summary>
	private Queue<Packet> m_RecvQueue = new Queue<Packet>();

	/// <summary>
	/// True when the next 2-byte header should be parsed. It is false while a frame's body is still
	/// incomplete, so packetLen is kept across OnRecv calls instead of being read again.
	/// </summary>
	bool IsReceiveComplete = true;	
	/// <summary>
	/// Null before a connection is started and after DisConnect.
	/// </summary>
	public Socket NativeSock { 
		get { 
			return m_Socket; 
		}
	}
	
	public bool Connected { 
		get {
			return this.m_Socket != null && m_Socket.Connected;
		}
	}

	/// <summary>
	/// Ignored unless a connection attempt is active; m_IsConnecting stays true from Connect until
	/// DisConnect.
	/// </summary>
	public void OnRecv() {
		if (m_Socket == null || !m_IsConnecting) {
			return;
		}
		// Reads into the free tail after the m_RecvSize bytes already held, so a partial frame
		// from an earlier call stays at the front.
		int num = m_Socket.Receive(m_RecvBuffer, m_RecvSize, m_RecvBuffer.Length - m_RecvSize, SocketFlags.None);
		// A zero-byte read means the peer closed the stream; after a one-second pause the
		// connection is torn down and OnDisConnected is raised.
		if (num <= 0)
		{
			Debug.LogWarning("num <= 0");
			// 断线处理
			System.Threading.Thread.Sleep(1000);
			DisConnect(true);
			return;
		}

		m_RecvSize += num;
		// Example: with 10 bytes held and a header of 5, one frame of 7 bytes is consumed and the
		// remaining 3 are shifted to the front for the next pass.
		while ( m_RecvSize >= 2 ) 
		{
			if( m_IsHaveRecvSeek ) {
				Decrypt(m_RecvBuffer, 0, 2);
				if(IsReceiveComplete) {
					packetLen = LBitConverter.ToShort(m_RecvBuffer, 0, true);
				}
			}else {
				if(IsReceiveComplete) {
					packetLen = LBitConverter.ToShort(m_RecvBuffer, 0, true);
				}
			}

			// Rejects lengths outside 1..32767 and returns without consuming any bytes.
			if(packetLen <= 0 || packetLen > 32767) {
				IsReceiveComplete = true;
				return;
			}

			// Example: packetLen 100 with 60 bytes held gives 58 body bytes, so it waits for more
			// data and keeps packetLen.
			if(m_RecvSize - 2 < packetLen ){
				IsReceiveComplete = false;
				return;
			}
			IsReceiveComplete = true;
			
			byte[] data = new byte[packetLen];
			Array.Copy(m_RecvBuffer,2,data,0,packetLen);

			// Only the first frame after connecting is left undecrypted; it supplies the seed as
			// an int read at offset 1 of its body.
			if(m_IsHaveRecvSeek) {

				Decrypt(data, 0, packetLen);
				Packet pack = new Packet(data);

				lock (m_LockObject) {
					m_RecvQueue.Enqueue(pack);
				}
			}else {
				// recv seek 
				int seed = LBitConverter.ToInt(data, 1, true);
				this.m_Seek = GenerateSecretKey(seed);
				m_IsHaveRecvSeek = true;
			}

			// Removes the consumed header and body, then shifts any leftover bytes to index 0 so
			// the next header starts there.
			m_RecvSize -= 2;
			m_RecvSize -= packetLen;
			if ( m_RecvSize > 0 ) {
				Array.Copy(m_RecvBuffer, packetLen + 2, m_RecvBuffer, 0, m_RecvSize);
			}
		}
	}

	/// <summary>
	/// Checks the send queue, not the receive queue.
	/// </summary>
	public bool IsHavePacket() {
		return m_SendQueue.Count > 0;
	}
	public void OnSend() {
		if (m_Socket == null) {
			return;
		}
		// Encrypt needs m_Seek, so nothing is sent until OnRecv has received the seed frame.
		if (!m_IsHaveRecvSeek) {
			Debug.LogWarning("No Seek On Send !");
			return;
		}
		
		while (true) {
			int nLen = 0;
			byte[] data = null;
			lock (m_LockObject) {
				if ( m_SendQueue.Count <= 0 ) {
					break;
				}
				Packet pack = m_SendQueue.Dequeue();
				if (pack == null) {
					Debug.LogWarning("Packet Is Null !!!");
					// The continue re-enters the loop, so an empty queue still ends it through the
					// break.
					continue;
				}

				// Size counts every byte written, including the 4 bytes Packet reserves for
				// length, id and protocol code.
				nLen = pack.Size;

				// SetPacketId stores only the low byte, so ids repeat every 256 packets; the
				// counter restarts at 0 in ClearBuffer.
				pack.SetPacketId(this.m_PacketId);
				m_PacketId++;

				// GetData returns a copy sized to the packet, so m_SendBuffer now holds only this
				// packet, and encryption covers the length header too.
				m_SendBuffer = pack.GetData();
				Encrypt(m_SendBuffer, 0, nLen);
				data = m_SendBuffer;
			}
			// wait for room outside the lock: the receive thread and the main thread take it too
			int sent = 0;
			// Send may accept fewer bytes than asked; Poll with -1 waits without limit until the
			// socket can be written again.
			while (sent < nLen) {
				m_Socket.Poll(-1, SelectMode.SelectWrite);
				sent += m_Socket.Send(data, sent, nLen - sent, SocketFlags.None);
			}
		}
	}

	public void OnError() {
		if( m_Socket == null ) {
			return;
		}
		Debug.LogError("sock error");
	}

	/// <summary>
	/// Logs the error code and disconnects with the OnDisConnected callback.
	/// </summary>
	public void OnException(SocketException se) {
		if( se == null ) {
			return;
		}

		Debug.LogWarning( "sock error code: " + se.ErrorCode );
		DisConnect(true);
	}

	/// <summary>
	/// Returns packets in arrival order, or null when none are waiting.
	/// </summary>
	public Packet GetPacket() {
		lock (m_LockObject) {
			if (m_RecvQueue.Count <= 0) {
				return null;
			}
			return m_RecvQueue.Dequeue();
		}
	}

	/// <summary>
	/// A second call is ignored while a connection is in progress or open, because only DisConnect
	/// clears m_IsConnecting.
	/// </summary>
	public void Connect(string addr, int port) {
		if (m_IsConnecting) {
			return;
		}
		// Resets state from any earlier connection without raising OnDisConnected.
		DisConnect(false);
		m_IsConnecting = true;
		IsReceiveComplete = true;
		// The port travels as the async state and is read back in EndGetHostAddresses.
		Dns.BeginGetHostAddresses(addr, EndGetHostAddresses, port);
	}

	private void EndGetHostAddresses(IAsyncResult async) {
		Debug.Log("EndGetHostAddresses!");
		try {
			int port = (int)async.AsyncState;
			IPAddress[] ipList = Dns.EndGetHostAddresses(async);
			// PrefetchSocketPolicy returns true for any input, so the first resolved address is
			// always used for the connection.
			if (PrefetchSocketPolicy(ipList[0].ToString())) {
				IPEndPoint ipe = new IPEndPoint(ipList[0], port);
				m_Socket = new Socket(ipList[0].AddressFamily, SocketType.Stream, ProtocolType.Tcp);
				m_Socket.Blocking = false;
				Debug.LogWarning("Begin connect to " + ipList[0] + "  Port : " + port);
				m_Socket.BeginConnect(ipe, new AsyncCallback(EndConnect), null);

			} else {
				Debug.LogWarning("Prefetch Socket Policy error");
				DisConnect(true);
			}
		} catch ( SocketException se ) {
			Debug.LogWarning(se.ToString());
			DisConnect(true);
		} 
	}


	private void EndConnect(System.IAsyncResult async) {
		Debug.Log("EndConnect!");
		try {
			
			m_Socket.EndConnect(async);

			if (OnConnected != null)
			{
				OnConnected(m_Socket);
			}
		} catch (SocketException e) {
			// Winsock error 10035 (would block) is ignored; any other connect failure disconnects
			// with the callback.
			if (e.NativeErrorCode.Equals(10035))
				return;
			else {
				Debug.LogWarning(e.ToString());
				DisConnect(true);
			}
		} 
	}

	/// <summary>
	/// Sends a zero-length buffer only while Connected; any SocketException it raises is caught and
	/// ignored.
	/// </summary>
	public void PingServer() {
		if (Connected) {
			try {
				byte[] value = new byte[1];
				m_Socket.Send(value, 0, SocketFlags.None);
			} catch (SocketException e) {
				if (e.NativeErrorCode.Equals(10035)) {
				}
			}
		}
	}

	/// <summary>
	/// Clears the flag and buffers first, raises OnDisConnected while the socket still exists, then
	/// shuts it down and closes it. A failed Shutdown is logged and Close still runs.
	/// </summary>
	public void DisConnect(bool callOnDisConnect) {
		Debug.LogWarning("DisConnect1");
		m_IsConnecting = false;
		ClearBuffer();
		if (callOnDisConnect && OnDisConnected != null) {
			OnDisConnected(m_Socket);
		}
		if( m_Socket == null ) {
			return;
		}

		try {
			m_Socket.Shutdown(SocketShutdown.Both);
		} catch ( SocketException se ) {
			Debug.LogWarning(se.ToString());
		}
		m_Socket.Close();
		m_Socket = null;
	}

	/// <summary>
	/// Also drops the seed flag, so the next connection must receive a new seed frame before OnSend
	/// works.
	/// </summary>
	private void ClearBuffer() {
		lock (m_LockObject) {
			m_RecvSize = 0;
			m_IsHaveRecvSeek = false;
			IsReceiveComplete = true;
			m_PacketId = 0;
			m_SendQueue.Clear();
			m_RecvQueue.Clear();
			Array.Clear(m_RecvBuffer, 0, m_RecvBuffer.Length);
			Array.Clear(m_SendBuffer, 0, m_SendBuffer.Length);
		}
	}

	/// <summary>
	/// Save Send Packet
	/// </summary>
	/// <param name="pack">Pack.</param>
	public void Send(Packet pack)
	{
		// A null packet is still queued; OnSend later skips it with a warning.
		if (pack == null)
		{
			Debug.LogWarning("Pack is Null!");
		}

		lock (m_LockObject)
		{
			m_SendQueue.Enqueue(pack);
		}
	}

	/// <summary>
	/// Returns true for any input.
	/// </summary>
	private static bool PrefetchSocketPolicy(string ip) {
		return true;
	}

	bool m_IsHaveRecvSeek;
	int m_PacketId;
	int m_Seek;
	/// <summary>
	/// Kept as a field so a body length survives between OnRecv calls.
	/// </summary>
	short packetLen;
	//=== Secret Key ===
	private int GenerateSecretKey(int seed) 
	{
		// One xorshift-style step with fixed y, z and w, so the key depends only on the seed. The
		// result is (w ^ (w >> 19)) ^ (t ^ (t >> 8)), where t = seed ^ (seed << 11); the later
		// assignments to x, y and z do not affect it.
		int x = seed;
		int y = 42502087, z = 579807591, w = 73326509;
		int t = x ^ (x << 11);
		x = y;
		y = z;
		z = w;
		return w = (w ^ (w >> 19)) ^ (t ^ (t >> 8));
	}

	/// <summary>
	/// XORs each byte with the low byte of m_Seek. The loop runs from offset up to size, treating
	/// size as an end index; every shown call passes offset 0.
	/// </summary>
	private void Decrypt(byte[] data, int offset, int size) {
		for (int i = offset; i < size; i++) {
			data[i] = (byte)(data[i] ^ this.m_Seek);
		}
	}
	
	/// <summary>
	/// Chains bytes: each byte is XORed with the key and then with the previous output byte,
	/// starting from the key. Example: with key low byte 0x10 and input 0x01, 0x02, the first byte
	/// stays 0x01 and the second becomes 0x02 ^ 0x10 ^ 0x01 = 0x13.
	/// </summary>
	private void Encrypt(byte[] data, int offset, int size) {
		int k = this.m_Seek;
		for (int i = offset; i < size; i++) {
			data[i] = (byte)(data[i] ^ this.m_Seek);
			data[i] = (byte)(data[i] ^ k);
			k = data[i];
		}
	}
}
