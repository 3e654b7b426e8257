/*
 * Collects network statistics: per-message-ID counts and byte totals for sent and received
 * messages, byte totals for the current display window, and a heartbeat round-trip figure.
 * TCPConnection feeds it from its worker threads through Send, Reveive and SendHeartTag. Update
 * turns the window totals into kilobyte figures.
 */
using System.Collections.Generic;
using Util.SingleInstance;
using UnityEngine;

public class NetWorkStateData : MonoSingleInstanceDontDestroy<NetWorkStateData>
{
    private class MessageStateData
    {
        public int m_count;
        public int m_length;
    }


    private LongTimeCounter m_counter = new LongTimeCounter();

    private long m_heartTime;
    public long HeartTime
    {
        get
        {
            return m_heartTime;
        }
    }
    public void SendHeartTag()
    {
        m_counter.ResetCounter();
    }
    public void ReceiveHeartTag()
    {
        // The time since the last SendHeartTag, divided by 10000, becomes HeartTime, and the
        // counter is reset.
        m_heartTime = m_counter.GetPassLongTime() / 10000;
        m_counter.ResetCounter();
    }

    private Dictionary<int, MessageStateData> m_receiveMessageData = new Dictionary<int, MessageStateData>();
    private Dictionary<int, MessageStateData> m_sendMessageData = new Dictionary<int, MessageStateData>();

    private int m_sendCount;
    private int m_receiveCount;


    private float m_showSendNumber;
    private float m_showReceiveNumber;

    /// <summary>
    /// Totals are kept per ID, while m_sendCount only sums the bytes of the current window.
    /// </summary>
    public void Send(int type, int length)
    {
        MessageStateData data = null;
        if (!m_sendMessageData.TryGetValue(type, out data))
        {
            data = new MessageStateData();
            m_sendMessageData.Add(type, data);
        }
        ++data.m_count;
        data.m_length += length;
        m_sendCount += length;
    }
    public void Reveive(int type, int length)
    {
        MessageStateData data = null;
        if (!m_receiveMessageData.TryGetValue(type, out data))
        {
            data = new MessageStateData();
            m_receiveMessageData.Add(type, data);
        }
        ++data.m_count;
        data.m_length += length;
        m_receiveCount += length;
    }
    void Update()
    {
        if (m_counter.GetPassTime() > 1)
        {
            // Example: 2048 bytes sent during the window gives m_showSendNumber 2.0, and both
            // window totals then restart at zero.
            m_showSendNumber = m_sendCount / 1024f;
            m_showReceiveNumber = m_receiveCount / 1024f;
            m_counter.ResetCounter();
            m_sendCount = 0;
            m_receiveCount = 0;
        }
    }


    public void OnGUI()
    {
    }
}
