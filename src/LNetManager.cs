/*
 * Lazily created singleton that runs the client connection through an LSocketManager.
 * ConnectServer starts one background thread that polls the socket for incoming data and one that
 * sends queued packets, then connects. The socket callbacks only set flags. Update, called with
 * the frame time, turns those flags into the OnConnected and OnDisConnected callbacks, passes
 * received packets to the handler registered for their first byte, and drives the waiting view and
 * its timeout. A packet whose code has no handler is dropped.
 */
using System;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using LibCommoncs;

/// <summary>
/// Receives the packet after its first byte has been read into policyId.
/// </summary>
public delegate void RecvHandle(Packet packet);

public class LNetManager
{
    private static LNetManager m_Instance;

    private NetCallBackHandler m_OnConnected;
    private NetCallBackHandler m_OnDisConnected;
    private LSocketManager m_SocketMgr;
    private float m_PingInterval = 0;

    /// <summary>
    /// One handler per protocol code, keyed by the first byte of each packet.
    /// </summary>
    private Dictionary<byte, RecvHandle> m_ProtocolHandlers = null;

    /// <summary>
    /// Set by the socket callbacks and cleared by UpdateState on the next Update, which then runs
    /// the user callbacks.
    /// </summary>
    private bool m_IsConnected = false;
    private bool m_IsDisConnected = false;
    private bool m_IsShowLoading = false;

    /// <summary>
    /// Socket.Poll counts in microseconds.
    /// </summary>
    private int WaitTime = 100000;//等待时间0.1秒
    private LNetManager()
    {
        m_ProtocolHandlers = new Dictionary<byte, RecvHandle>();
        m_SocketMgr = new LSocketManager();
        // These callbacks only raise flags; the user callbacks run later in UpdateState.
        m_SocketMgr.OnConnected = delegate(Socket socket)
        {
            m_IsConnected = true;
        };
        m_SocketMgr.OnDisConnected = delegate(Socket socket)
        {
            IsDisConnected = true;
        };
    }

    public static LNetManager GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new LNetManager();
        }

        return m_Instance;
    }


    public bool IsShowLoading
    {
        get { return m_IsShowLoading; }

        set { m_IsShowLoading = value; }
    }


    public bool IsDisConnected
    {
        get { return m_IsDisConnected; }

        set { m_IsDisConnected = value; }
    }


    public NetCallBackHandler OnConnected
    {
        get { return m_OnConnected; }
        set { m_OnConnected = value; }
    }

    public NetCallBackHandler OnDisConnected
    {
        get { return m_OnDisConnected; }
        set { m_OnDisConnected = value; }
    }

    public bool Connected
    {
        get
        {
            if (m_SocketMgr != null)
            {
                return m_SocketMgr.Connected;
            }

            return false;
        }
    }
    private bool m_IsReadyShowLoading = false;

    private float m_LoadingUiDelayTime=0f;
    
    private float m_LoadingUiRemainTime=0f;

    /// <summary>
    /// Arms the waiting view. After LOADING_UI_DELAY seconds with no packet the view is shown, and
    /// NET_TIME_OUT seconds after that an alert is raised; any received packet cancels both.
    /// </summary>
    public void ReadyShowLoading()
    {
        m_IsReadyShowLoading = true;
        m_LoadingUiDelayTime = SystemConfig.LOADING_UI_DELAY;
        m_LoadingUiRemainTime = SystemConfig.NET_TIME_OUT;
    }

    private void UpdateLoading(float tick)
    {
        if (m_IsReadyShowLoading)
        {
            m_LoadingUiDelayTime -= tick;
            // With a delay of 0.5 and 0.2 s ticks, the view shows on the third tick (0.5 - 0.6 <=
            // 0).
            if (m_LoadingUiDelayTime <= 0f)
            {
                IsShowLoading = true;
                m_IsReadyShowLoading = false;
                UIManager.GetInstance().SendNotification("waiting", "SHOW_VIEW", null);
            }
        }

        // The timeout only counts down while the view is shown, so the wait before the alert is
        // the delay plus NET_TIME_OUT.
        if (IsShowLoading)
        {
            m_LoadingUiRemainTime -= tick;
            if (m_LoadingUiRemainTime <= 0f)
            {
                IsShowLoading = false;
                m_IsReadyShowLoading = false;
                GameApp.Instance.AtertNetTips("Server in Maintenance");
            }
        }
    }

    /// <summary>
    /// A second registration for the same code is ignored with a warning, and the first handler
    /// stays.
    /// </summary>
    public void RegisterRecvHandle(byte protocolCode, RecvHandle handler)
    {
        if (m_ProtocolHandlers.ContainsKey(protocolCode))
        {
            Debug.LogWarning("该协议已经监听：" + protocolCode);
            return;
        }

        m_ProtocolHandlers.Add(protocolCode, handler);
    }

    /// <summary>
    /// Both threads start before the connection exists and loop without work until m_SocketMgr
    /// reports Connected. An older receive loop ends because it checks that it is still
    /// SocketReceiveThread.
    /// </summary>
    public void ConnectServer(string addr, int port)
    {
        Debug.LogWarning("连接服务器,ip:"+addr + "  port:"+port);
        ReadyShowLoading();
        if (SocketReceiveThread != null && SocketReceiveThread.ThreadState == ThreadState.Running)
        {
            IsReceiveRunning = false;
            SocketReceiveThread = null;
        }
        SocketReceiveThread = new Thread(new ThreadStart(UpdateSocket));
        SocketReceiveThread.IsBackground = true;
        IsReceiveRunning = true;
        SocketReceiveThread.Start();


        // The send thread is replaced every time; an older one leaves through the same identity
        // check.
        SocketSendThread = new Thread(new ThreadStart(UpdateSendSocket));
        IsSendRunning = true;
        SocketSendThread.IsBackground = true;
        SocketSendThread.Start();

        m_SocketMgr.Connect(addr, port);
    }

    /// <summary>
    /// Stops both loops by clearing their flags and references, then calls DisConnect with false.
    /// </summary>
    public void Close()
    {
        if (SocketReceiveThread != null)
        {
            IsReceiveRunning = false;
            SocketReceiveThread = null;
        }

        if (SocketSendThread != null)
        {
            IsSendRunning = false;
            SocketSendThread = null;
        }

        m_SocketMgr.DisConnect(false);
    }

    public void Send(Packet packet)
    {
        if (m_SocketMgr == null)
        {
            Debug.LogWarning("sock is null");
            return;
        }

        // Sending while not connected drops the packet and raises the disconnected flag, so
        // OnDisConnected runs on the next Update.
        if (!m_SocketMgr.Connected)
        {
            Debug.LogWarning("sock is not connected");
            IsDisConnected = true;
            return;
        }

        m_SocketMgr.Send(packet);
    }

    /// <summary>
    /// The order runs the connect and disconnect callbacks before the packets received in the same
    /// frame are handled.
    /// </summary>
    public void Update(float tick)
    {
        UpdateLoading(tick);
        UpdateState();
        InvokeHandlers();
    }

    private void UpdateState()
    {
        if (m_IsConnected)
        {
            if (m_OnConnected != null)
            {
                m_OnConnected();
            }
            m_IsConnected = false;
        }

        if (IsDisConnected)
        {
            if (m_OnDisConnected != null)
            {
                m_OnDisConnected();
            }
            IsDisConnected = false;
        }
    }

    private bool IsReceiveRunning = false;
    private Thread SocketReceiveThread;
    /// <summary>
    /// When data is readable within the poll wait, OnRecv reads it; otherwise the thread sleeps 10
    /// ms. All exceptions are caught so the loop keeps running.
    /// </summary>
    private void UpdateSocket()
    {
        if (!IsReceiveRunning)
            return;
        while (IsReceiveRunning && Thread.CurrentThread == SocketReceiveThread)
        {
            if (m_SocketMgr == null || !m_SocketMgr.Connected || m_SocketMgr.NativeSock == null)
            {
                continue;
            }
            try
            {
                if (m_SocketMgr.NativeSock.Poll(WaitTime, SelectMode.SelectRead))//等待时间100毫秒
                {
                    try
                    {
                        m_SocketMgr.OnRecv();
                    }
                    catch (SocketException)
                    {

                    }
                }
                else if (Thread.CurrentThread.ThreadState != ThreadState.Aborted)
                {
                    Thread.Sleep(10);//进程主动放弃当前时间片。
                }
            }
            catch (Exception)
            {
            }

        }
    }
    private bool IsSendRunning = false;
    private Thread SocketSendThread;
    /// <summary>
    /// Calls OnSend while IsHavePacket reports queued packets and sleeps 50 ms when there are none;
    /// exceptions other than socket ones are logged.
    /// </summary>
    private void UpdateSendSocket()
    {
        if (!IsSendRunning)
            return;
        while (IsSendRunning && Thread.CurrentThread == SocketSendThread)
        {
            if (m_SocketMgr == null || !m_SocketMgr.Connected)
            {
                continue;
            }
            try
            {
                if (m_SocketMgr.IsHavePacket())
                {
                    try
                    {
                        m_SocketMgr.OnSend();
                    }
                    catch (SocketException)
                    {

                    }
                }
                else if (Thread.CurrentThread.ThreadState != ThreadState.Aborted)
                {
                    Thread.Sleep(50);//进程主动放弃当前时间片。
                }
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }

        }
    }

    /// <summary>
    /// Empties the received-packet queue in one call. Each packet cancels a pending waiting view
    /// and closes a shown one, then its first byte is read as policyId to choose the handler.
    /// </summary>
    private void InvokeHandlers()
    {
        while (m_SocketMgr != null)
        {
            Packet packet = m_SocketMgr.GetPacket();
            if (packet == null)
            {
                break;
            }
            this.m_IsReadyShowLoading = false;
            if (this.IsShowLoading)
            {
                IsShowLoading = false;
                UIManager.GetInstance().SendNotification("waiting", "CLOSE_VIEW", null);
            }

            packet.policyId = packet.readByte();

            if (m_ProtocolHandlers.ContainsKey(packet.policyId))
            {
                RecvHandle handler = m_ProtocolHandlers[packet.policyId];
                if (handler != null)
                {
                    handler(packet);
                }
            }
        }
    }

    /// <summary>
    /// Signature of the parameterless connect and disconnect callbacks.
    /// </summary>
    public delegate void NetCallBackHandler();
}
