/*
 * Keeps one TCP client link to a game server. It connects asynchronously, reads an RC4 key
 * handshake, then runs a send thread and a receive thread that frame, serialize and parse protobuf
 * messages. Callers queue messages with Send; the send thread drains that queue into one byte
 * buffer, adds heartbeats and watches for a receive timeout, while the receive thread accumulates
 * bytes, cuts them into frames, optionally Snappy-decompresses them and hands built messages on.
 * Socket callbacks and worker threads mostly set flags or m_state, and Update, polled from
 * outside, turns those flags into connect callbacks, thread restarts and ReconnectEvent. Each
 * frame is a 4-byte big-endian length, a 4-byte big-endian message ID and the body, the length
 * counting ID and body but not itself.
 */
using System;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.IO;
using ProtoMessage;
using ProtoBuf;
using Util;
using Util.SingleInstance;
using UIFrameWork;
using UnityEngine;

namespace Util.Network
{
    using Thread = System.Threading.Thread;
    public class TCPConnection
    {
        private  Socket m_socket;
        /// <summary>
        /// Close makes both worker loops exit and DisConnection makes them idle; None is the only
        /// state in which Connection(ip, port, call) opens a socket and in which a failed connect
        /// is reported back.
        /// </summary>
        public enum ConnectState
        {
            None,
            DisConnection,              //断开连接
            Connection,                 //连接成功
            Working,                    //可收发数据
            Close,                      //服务器关闭
        };
        /// <summary>
        /// Outgoing bytes of one batch of framed messages; m_sendLength counts the filled, still
        /// unsent bytes, and Send resets it to 0 after writing them.
        /// </summary>
        private byte[] m_sendData = new byte[1024*100];
        public int m_sendLength = 0;
        /// <summary>
        /// Raw received bytes; m_receiveLength counts those not yet parsed, always starting at
        /// index 0 because a leftover partial frame is moved to the front after each parse pass.
        /// </summary>
        private byte[] m_receiveData = new byte[1024 * 150];
        private byte[] m_receiveTempData = new byte[1024 * 150];//收包临时数组
        public int m_receiveLength = 0;
        /// <summary>
        /// Set by CreateMessageData once a frame is fully buffered, so RecvThread can skip exactly
        /// that many bytes when building the message throws.
        /// </summary>
        private int m_frameLength = 0;//length of the whole frame being built
        /// <summary>
        /// Reused for every outgoing message: it is rewound before each serialization, so its
        /// Position afterwards equals that message's body length.
        /// </summary>
        private MemoryStream m_sendStream = new MemoryStream();
        private MemoryStream m_receiveStream = new MemoryStream();

        public LongTimeCounter m_keepAliveSendCounter;                              //心跳包发送计时器
        /// <summary>
        /// Reset on every chunk the receive thread reads, and compared against Heartbeat by the
        /// send thread.
        /// </summary>
        public LongTimeCounter m_keepAliveRecvCounter;                              //心跳包接收计时器

        public class MessageInfo
        {
            public int m_messageID;
            public IExtensible m_message;
        }

        /// <summary>
        /// Filled by Send from any thread and drained by the send thread in SetSendData.
        /// </summary>
        public SwapList<MessageInfo> m_sendMessage = new SwapList<MessageInfo>();

        //收发线程
        private Thread m_sendThread;
        private Thread m_recvThread;

        //连接状态
        public ConnectState m_state;

        //监听连接结果
        private Action<bool> connectCallback;

        //连接服务器
        public IPAddress m_IPAddress;
        public int m_port;

        /// <summary>
        /// Both flags are set on the connect callback's thread and consumed by Update, which then
        /// calls connectCallback on the thread that calls Update.
        /// </summary>
        private bool isConnected = false;
        private bool isConnectFailed = false;

        /// <summary>
        /// Once true, every later body framed by SetSendData and SendDataNow is passed through
        /// _RC4; the length and ID header bytes stay plain.
        /// </summary>
        public bool isEncryption = false;//是否加密了 true加密 false非加密
        public bool EncryptionRes = false;//加密是否成功
        RC4 _RC4; //RC4加密

        /// <summary>
        /// Makes the send thread queue a heartbeat on its first pass; it is never set back to true,
        /// so restarted send threads wait for the send counter instead.
        /// </summary>
        private bool m_bFirst = true;
        /// <summary>
        /// Bit 30 of a received length header marks a Snappy-compressed payload whose length is
        /// then held in the low 20 bits; for example 0x4000000E is compressed with 14 bytes
        /// following.
        /// </summary>
        private readonly int COMPRESS_NUM = 0x40000000;
        /// <summary>
        /// 心跳包时间
        /// </summary>
        private float Heartbeat
        {
            get
            {
                // Limit on the receive counter before the send thread forces a reconnect: 8 on
                // mobile platforms, 180 elsewhere.
                return Application.isMobilePlatform ? 8 : 180;
            }
        }
        public TCPConnection()
        {
            m_state = ConnectState.None;
            m_bFirst = true;
            #region 心跳发包计时器
            m_keepAliveSendCounter = new LongTimeCounter();
            #endregion

            #region 心跳接收包计时器
            m_keepAliveRecvCounter = new LongTimeCounter();
            #endregion
        }
        /// <summary>
        /// 异步链接
        /// </summary>
        private void ConnectAsyn(Socket socket, Action<bool> call)
        {
            // Stored in the field, so every connect path, including the lambda that OnReconnect
            // passes, reports through the one callback Update invokes.
            connectCallback = call;
            // Completion runs ConnectCallback on another thread, with the socket passed as the
            // async state.
            socket.BeginConnect(m_IPAddress, m_port, new AsyncCallback(ConnectCallback), socket);
        }
        /// <summary>
        /// 链接回调
        /// </summary>
        private void ConnectCallback(IAsyncResult ar)
        {
            try
            {
                Socket client = (Socket)ar.AsyncState;
                // EndConnect rethrows a connect failure as SocketException, which reaches the
                // catch below.
                client.EndConnect(ar);
                // Both timeouts are set before GetEncryption, so its blocking Receive gives up
                // after 500 ms with a SocketException that lands in the same catch instead of
                // holding this callback.
                client.SendTimeout = 500;
                client.ReceiveTimeout = 500;
                // Disables Nagle batching so small frames such as heartbeats go out at once.
                client.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.NoDelay, true);
                m_state = ConnectState.Connection;
                isEncryption = false;

                // Update sees this flag, calls connectCallback(true) and moves the state to
                // Working.
                isConnected = true;
                GetEncryption();//获取服务器发送的加密数据
            }
            catch (SocketException)
            {
                isConnected = false;
                // Only the first connect, whose caller waits for the result; a reconnect's panel tries again on its own timer.
                isConnectFailed = m_state == ConnectState.None;
            }
        }

        /// <summary>
        /// 建立连接
        /// </summary>
        /// <param name="ip">服务器ip</param>
        /// <param name="port">服务器端口</param>
        public void Connection(string ip, int port, Action<bool> call)
        {
            // Stored even when the state check below rejects the call.
            this.connectCallback = call;
            // Only a fresh object opens a socket here; in any later state the call answers false
            // at once, and reconnecting goes through Connection(Action) or OnReconnect.
            if (m_state == ConnectState.None)
            {
                try
                {
                    // IPv4 is tried first; an IPv6 socket is made only if this constructor throws.
                    m_socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                }
                catch
                {
                    try
                    {
                        m_socket = new Socket(AddressFamily.InterNetworkV6, SocketType.Stream, ProtocolType.Tcp);
                    }
                    catch
                    {
                        call(false);
                    }
                }

                // A malformed ip throws FormatException out of this method before any connect
                // starts.
                m_IPAddress = IPAddress.Parse(ip);
                m_port = port;

                #region 第二级数据转发
                try
                {
                    // Only a synchronous throw from BeginConnect lands in this catch; connect
                    // failures after that arrive through ConnectCallback.
                    ConnectAsyn(m_socket, call);
                }
                catch
                {
                    isServerClose = true;
                    call(false);
                }
                #endregion
            }
            else
            {
                call(false);
            }
        }
        /// <summary>
        /// 收发数据
        /// </summary>
        public void Work()
        {
            // Set first so both new threads pass their Close and DisConnection checks from their
            // first loop.
            m_state = ConnectState.Working;

            #region 创建发送线程
            try
            {
                if (m_sendThread != null)
                {
                    UnityEngine.Debug.Log("sendthread 没有释放成功");
                }
                m_sendThread = new Thread(SendThread);
                m_sendThread.Start();
                // Waits until the thread is actually running, so later IsAlive checks in Update do
                // not mistake a not-yet-started thread for a dead one.
                while (!m_sendThread.IsAlive)
                    Thread.Sleep(100);

                if (!m_sendThread.IsAlive)
                {
                    DebugTools.DebugHelper.LogError("发送线程死的");
                }

                DebugTools.DebugHelper.Log("发送线程创建成功");
            }
            catch (Exception e)
            {
                DebugTools.DebugHelper.LogError("发送线程创建错误 " + e.Message); 
            }
            #endregion

            #region 创建接收线程
            try
            {
                if (m_recvThread != null)
                {
                    DebugTools.DebugHelper.LogError("m_recvThread 没有释放成功");
                }
                m_recvThread = new Thread(RecvThread);
                m_recvThread.Start();
                while (!m_recvThread.IsAlive)
                    Thread.Sleep(100);

                if (!m_recvThread.IsAlive)
                {
                    DebugTools.DebugHelper.LogError("接收线程死的");
                }

                DebugTools.DebugHelper.Log("接收线程创建成功");
            }
            catch (Exception e)
            {
                DebugTools.DebugHelper.LogError("接收线程创建错误 " + e.Message);
            }
            #endregion
        }
        /// <summary>
        /// 断开连接
        /// </summary>
        public void Stop()
        {
            // Only a working link is stopped; in any other state the socket and threads are left
            // as they are.
            if (m_state == ConnectState.Working)
            {
                // Close makes both loops break on their next pass; without it the Joins below
                // could wait on loops that do not end.
                m_state = ConnectState.Close;
                
                #region 终止发送线程
                if (m_sendThread != null)
                {
                    try
                    {
                        m_sendThread.Join();
                        DebugTools.DebugHelper.LogError("发送线程"+m_sendThread.ThreadState);
                        m_sendThread = null;
                    }
                    catch (Exception)
                    {
                    }
                }
                #endregion

                #region 终止接收线程
                if (m_recvThread != null)
                {
                    try
                    {
                        m_recvThread.Join();
                        DebugTools.DebugHelper.LogError("接收线程" + m_recvThread.ThreadState);
                        m_recvThread = null;
                    }
                    catch (Exception e)
                    {
                        DebugTools.DebugHelper.LogError("结束接收数据线程错误 " + e.Message);
                    }
                }
                #endregion

                // The socket is closed only after both threads have been joined, so neither is
                // inside a call on it.
                m_socket.Close();
            }
        }
        /// <summary>
        /// 检查游戏socket连接状态
        /// 用户选择是否游戏内重连
        /// </summary>
        /// <returns></returns>
        public bool CheckNetWorkOnGameResume()
        {
            // The checks run in order and the first failing one returns false; only a link that
            // passes all of them is probed by writing a heartbeat directly.
            if (m_state == ConnectState.Working)
            {
                if (!m_sendThread.IsAlive)
                {
                    return false;
                }
                if (!m_recvThread.IsAlive)
                {
                    return false;
                }
                if (m_socket == null)
                {
                    return false;
                }
                if (!m_socket.Connected)
                {
                    return false;
                }
                ProtoMessage.Login_HeartBeatRequest request = new ProtoMessage.Login_HeartBeatRequest();
                // SendDataNow writes on the caller's thread, bypassing the queue, so the result
                // reflects this single write.
                return SendDataNow(request.msgID, request);
            }
            return false;
        }
        /// <summary>
        /// 数据接收和发送
        /// </summary>
        public void Update()
        {
            // Connect results are raised here rather than in ConnectCallback, so connectCallback
            // runs on the thread that calls Update.
            if (isConnected)
            {
                isConnected = false;
                connectCallback(true);
                // Replaces the Connection state that ConnectCallback left, after the callback has
                // run.
                m_state = ConnectState.Working;
            }
            if (isConnectFailed)
            {
                isConnectFailed = false;
                connectCallback(false);
            }

            if (m_state == ConnectState.Working)
            {
                // A worker that returned on a receive error or died on an exception still has its
                // field set, so it is joined and replaced here; a thread that left through Close
                // nulls its own field and is not restarted.
                if (m_sendThread != null && !m_sendThread.IsAlive)
                {
                    DebugTools.DebugHelper.LogError("发送线程死的,重置发送线程");
                    m_sendThread.Join();
                    m_sendThread = new Thread(SendThread);
                    m_sendThread.Start();
                }

                if (m_recvThread != null && !m_recvThread.IsAlive)
                {
                    DebugTools.DebugHelper.LogError("接收线程死的,重置接收线程");
                    m_recvThread.Join();
                    m_recvThread = new Thread(RecvThread);
                    m_recvThread.Start();
                }
                else
                {
                    if (isReconnected)
                    {
                        isReconnected = false;
                        ReconnectComplete(); //连接成功 这里收包存在概率没有收到而导致卡在重连页面
                        WaitForResponse.Release();
                    }
                }
            }

            // A reconnection requested through GameGlobalData is acted on only once the link is
            // closed and no connect result is pending; the retry counter and timeout flag are
            // cleared first.
            if (SingleInstance.SingleInstance<Game.GameGlobalData>.instance.m_reconnection && m_state == ConnectState.Close && !isConnected)
            {
                SingleInstance.SingleInstance<Game.GameGlobalData>.instance.m_reconnection = false;
                DisconnectHelper.Instance.Disconnect.ReconnectCount = 0;
                DisconnectHelper.Instance.isTimeouting = false;
                Reconnect();
            }


            // Reconnect only raises this flag, so ReconnectEvent fires here on the Update thread
            // even when the send thread asked for it.
            if (isReconnectEvent)
            {
                isReconnectEvent = false;
                if (ReconnectEvent != null)
                {
                    ReconnectEvent();
                }
            }
            if (isServerClose)
            {
                isServerClose = false;
            }
        }

        public event Action ReconnectEvent;

        public void RecvThread()
        {
            DebugTools.DebugHelper.Log("recvThread start",DebugTools.DebugTypeEnum.Base);
            while (true)
            {
                if (m_state == ConnectState.Close)
                {
                    //服务器主动关闭
                    DebugTools.DebugHelper.Log("接收消息线程退出",DebugTools.DebugTypeEnum.Base);
                    break;
                }

                if (m_state == ConnectState.DisConnection)
                {
                    continue;
                }
                if (m_socket != null && m_socket.Available > 0)
                {
                    int nRecvNum = 0;
                    // Reads exactly the count Available reported, looping because one Receive may
                    // return fewer bytes than requested.
                    int nNum = m_socket.Available;
                    while (nNum != nRecvNum)
                    {
                        try
                        {
                            int nRecvLength = m_socket.Receive(m_receiveData, m_receiveLength + nRecvNum, nNum - nRecvNum, SocketFlags.None);
                            // A zero-length read or an exception ends the thread without clearing
                            // m_recvThread, so Update later joins and restarts it while the state
                            // is Working.
                            if (nRecvLength <= 0)
                            {
                                return;
                            }
                            nRecvNum += nRecvLength;
                        }
                        catch (Exception e)
                        {
                            DebugTools.DebugHelper.LogError("m_socket.Receive error = "+e.ToString());
                            return;
                        }
                    }
                    // Any incoming bytes count as a sign of life for the timeout, not only
                    // heartbeat replies.
                    m_keepAliveRecvCounter.ResetCounter();
                    m_receiveLength += nRecvNum;

                    // Offset of the next unparsed frame. Example: 30 bytes buffered, a first frame
                    // of 18 parsed, then the second needs 24 but only 12 remain, so
                    // CreateMessageData returns -1 and those 12 bytes move to index 0 with
                    // m_receiveLength 12.
                    int nReadDataNum = 0;
                    while (true)
                    {
                        int nMessageLength = 0;
                        try
                        {
                            // Returns the bytes the frame took, or -1 when no whole frame starts
                            // at that offset yet.
                            nMessageLength = CreateMessageData(nReadDataNum);
                        }
                        catch (System.Exception e)
                        {
                            DebugTools.DebugHelper.Log(string.Format("CreateMessageData error is {0}", e.ToString()), DebugTools.DebugTypeEnum.Base);
                            nMessageLength = m_frameLength;//the frame is whole: one that fails to build is skipped
                        }
                        if (nMessageLength > 0)
                        {
                            nReadDataNum += nMessageLength;
                        }
                        else
                        {
                            // The partial frame is copied out and back through m_receiveTempData,
                            // so the next Receive appends right after it.
                            if (m_receiveLength != nReadDataNum)
                            {
                                Buffer.BlockCopy(m_receiveData, nReadDataNum, m_receiveTempData, 0, m_receiveLength - nReadDataNum);
                                Buffer.BlockCopy(m_receiveTempData, 0, m_receiveData, 0, m_receiveLength - nReadDataNum);
                            }
                            m_receiveLength -= nReadDataNum;
                            break;
                        }
                    }
                }
                // Sleeps 1 ms between polls; because Available is checked instead of blocking in
                // Receive, the Close check runs on every pass.
                Thread.Sleep(1);
            }
            DebugTools.DebugHelper.Log("recvThread end",DebugTools.DebugTypeEnum.Base);
            m_recvThread = null;
        }
        /// <summary>
        /// 重置心跳计时器
        /// </summary>
        public void RecvKeepAlive()
        {
            // Lets other code push back the receive timeout that the send thread checks against
            // Heartbeat.
            m_keepAliveRecvCounter.ResetCounter();
        }

		//处理逻辑
		public int CreateMessageData(int offer)
        {
            // Parses one frame at offset offer in m_receiveData: returns -1 when the header or
            // body is not fully buffered, otherwise the frame's total size including its header,
            // whether the message was built, unknown or failed to parse.
            int nLength;
            int nCompressLength;
            int nMessageLength;
            // Strictly greater, so at least one byte past the 4-byte header must be buffered
            // before the header is read.
            if (m_receiveLength > offer + 4)
            {
                nMessageLength = BytesToInt(m_receiveData, offer);
                // Compressed frames take their length from the low 20 bits; otherwise the header
                // value itself is the length.
                nCompressLength = nMessageLength & COMPRESS_NUM;
                if (nCompressLength != 0)
                {
                    nLength = nMessageLength & 0xFFFFF;
                }
                else {
                    nLength = nMessageLength;
                }
            }
            else
            {
                return -1;
            }

            // The whole frame must be buffered; a partial one stays in place for the next read.
            if (m_receiveLength < offer + 4 + nLength)
            {
                return -1;
            }
            m_frameLength = nLength + 4;

            byte[] messageData = new byte[nLength];
            Buffer.BlockCopy(m_receiveData, offer + 4, messageData, 0, messageData.Length);
            byte[] content;
            if (nCompressLength != 0)
            {
                
                try
                {
                    // A failed Snappy decode falls back to the raw bytes, which are then read as
                    // if they were uncompressed.
                    content = Snappy.SnappyCodec.Uncompress(messageData);

                }
                catch (System.Exception er)
                {
                    DebugTools.DebugHelper.Log("content  ident=" + nMessageLength + " " + nCompressLength + " Length=" + messageData.Length.ToString() + " id=" + BytesToInt(messageData, 0) + " " + er.Message, DebugTools.DebugTypeEnum.Base);
                    content = messageData;
                }
            }
            else {
                content = messageData;
            }
            
            // The first 4 payload bytes are the big-endian message ID; the protobuf body follows
            // them.
            int nMessageID = BytesToInt(content, 0);

            m_receiveStream.Seek(0, SeekOrigin.Begin);
            m_receiveStream.Position = 0;
            try
            {
                // The reused stream is resized to the body length so bytes from a longer earlier
                // message do not trail this one. A payload under 4 bytes gives a negative length:
                // that is logged, the Write below throws, and RecvThread skips the frame by
                // m_frameLength.
                m_receiveStream.SetLength(content.Length - 4);
            }
            catch (System.ArgumentOutOfRangeException)
            {
                DebugTools.DebugHelper.LogError("错误消息ID:" + nMessageID);
            }

            m_receiveStream.Write(content, 4, content.Length - 4);
            m_receiveStream.Position = 0;
            m_receiveStream.Seek(0, SeekOrigin.Begin);
            // An ID without a builder is logged and its frame is still consumed.
            Network.NetWorkMessage.MessageBase.Builder builder = SingleInstance<MessageClassFinder>.GetInstance().GetMessageBuilder(nMessageID);

            // Traffic stats get the ID and nLength - 4, the payload size without the ID, which for
            // compressed frames is the compressed size.
            MonoSingleInstanceDontDestroy<NetWorkStateData>.instance.Reveive(nMessageID, nLength - 4);
            if (builder == null)
            {
                //没有找到该消息
                DebugTools.DebugHelper.LogError(string.Format("没有id为{0}的消息", nMessageID),DebugTools.DebugTypeEnum.Base);
                return nLength + 4;
            }

            Network.NetWorkMessage.MessageBase messageBase = builder.Create();
            try
            {

                // A parse failure is only logged; the message object is still queued below in
                // whatever state Create left it.
                messageBase.Create(m_receiveStream);

            }
            catch (System.Exception e)
            {
                DebugTools.DebugHelper.LogError("收到消息 错误 " + nMessageID+ " " + messageBase + " "  + e.Message);
            }
            
            SingleInstance<MessageProcesser>.instance.AddMessage(messageBase);

            SingleInstance<ProtoMessageFinder>.Instance.SetMsgById(messageBase);

            return nLength + 4;
        }
        /// <summary>
        /// 创建客户端要发给服务器的消息
        /// </summary>
        /// <param name="messageID">消息ID</param>
        /// <param name="message">消息</param>
        public void Send(int messageID, IExtensible message)
        {
            // Only queues; nothing touches the socket until the send thread's next SetSendData,
            // and OnReconnect clears whatever is still waiting.
            MessageInfo msg = new MessageInfo();
            msg.m_messageID = messageID;
            msg.m_message = message;
            m_sendMessage.Add(msg);
        }
        /// <summary>
        /// 创建客户端要发给服务器的消息
        /// </summary>
        /// <param name="messageID">消息ID</param>
        /// <param name="message">消息</param>
        public void Send(MID messageID, IExtensible message)
        {
            // Same as the int overload, with the enum value cast to its number.
            Send((int)messageID, message);
        }
        /// <summary>
        /// 发送消息线程
        /// </summary>
        public void SendThread()
        {
            // Each pass queues a heartbeat when due, checks the receive timeout, then frames the
            // queued messages and writes them out, sleeping 1 ms between passes.
            UnityEngine.Debug.Log("SendThread start");
            while (true)
            {
                if (m_state == ConnectState.Close)
                {
                    //服务器主动关闭
                    UnityEngine.Debug.Log("SendThread end");
                    break;
                }
                if (m_state == ConnectState.DisConnection)
                {
                    continue;
                }

                #region 发送心跳包
                // On the first pass and whenever the send counter exceeds 2, a heartbeat goes into
                // the queue of SingleInstance<TCPConnection>.Instance and is then framed like any
                // other message.
                if (m_bFirst || (m_keepAliveSendCounter.GetPassTime() > 2f))
                {
                    m_bFirst = false;
                    ProtoMessage.Login_HeartBeatRequest request = new ProtoMessage.Login_HeartBeatRequest();
                    SingleInstance<TCPConnection>.Instance.Send((int)request.msgID, request);
                    m_keepAliveSendCounter.ResetCounter();
                    MonoSingleInstanceDontDestroy<NetWorkStateData>.instance.SendHeartTag();
                }
                #endregion

                #region 心跳接收超时
                float time = m_keepAliveRecvCounter.GetPassTime();
                // No bytes received for longer than Heartbeat: StartReconnect sets Close, so the
                // continue leads to the Close check above and this thread ends.
                if (time > Heartbeat)
                {
                    DebugTools.DebugHelper.LogError("心跳超时 触发重连",DebugTools.DebugTypeEnum.Base);
                    StartReconnect();
                    continue;
                }
                #endregion

                // A batch is framed into m_sendData and then written in the same pass.
                SetSendData();	//发送数据
                Send();     //发送数据
                Thread.Sleep(1);
            }
            m_sendThread = null;
            DebugTools.DebugHelper.Log("SendThread over",DebugTools.DebugTypeEnum.Base);
        }
        /// <summary>
        /// Swaps the queue and frames each waiting message after the bytes already in m_sendData.
        /// Example: a 10-byte body adds 00 00 00 0E (length 14, ID plus body), the 4-byte ID, then
        /// the 10 body bytes, so m_sendLength grows by 18.
        /// </summary>
        private void SetSendData()
        {
            // Nothing is taken from the queue while the socket is missing or disconnected, so
            // queued messages stay there until a connected socket exists.
            if (m_socket != null && m_socket.Connected && m_sendMessage.GetWorkingLength() > 0)
            {
                m_sendMessage.Swap();
                MessageInfo[] msgInfoList = m_sendMessage.GetWaitingData();
                int nCount = msgInfoList.Length;
                for (int i = 0; i < nCount; i++)//根据需要发送的消息数量来发送
                {
                    MessageInfo msgInfo = msgInfoList[i];
                    m_sendStream.Seek(0, SeekOrigin.Begin);
                    m_sendStream.Position = 0;
                    Serializer.Serialize(m_sendStream, msgInfo.m_message);
                    // Position is the body length because the stream was rewound before
                    // serializing; the +4 counts the message ID.
                    Buffer.BlockCopy(IntToBytes((int)m_sendStream.Position + 4), 0, m_sendData, m_sendLength, 4);
                    m_sendLength += 4;

                    Buffer.BlockCopy(IntToBytes(msgInfo.m_messageID), 0, m_sendData, m_sendLength, 4);
                    m_sendLength += 4;

                    // Only the body is encrypted; the length and ID just written stay plain.
                    if (isEncryption)
                    {

                        byte[] enbodyArray = m_sendStream.GetBuffer();                                //要加密的发送数据内容
                        _RC4.Crypt(ref enbodyArray, 0, enbodyArray.Length);
                        Buffer.BlockCopy(enbodyArray, 0, m_sendData, m_sendLength, (int)m_sendStream.Position);

                    }
                    else
                    {
                        Buffer.BlockCopy(m_sendStream.GetBuffer(), 0, m_sendData, m_sendLength, (int)m_sendStream.Position);
                    }
                    m_sendLength += (int)m_sendStream.Position;

                    // Stats get the ID and the frame size without its length header.
                    MonoSingleInstanceDontDestroy<NetWorkStateData>.instance.Send(msgInfo.m_messageID, (int)m_sendStream.Position + 4);
                }
                // Drops the batch just framed from the queue.
                m_sendMessage.ClearWaitingData();
            }
        }
        /// <summary>
        /// 立即发送一个消息
        /// </summary>
        /// <param name="messageID">消息ID</param>
        /// <param name="message">消息</param>
        /// <returns></returns>
        private bool SendDataNow(MID messageID, IExtensible message)
        {
            // Frames one message into a fresh 128-byte buffer and its own stream, then writes it
            // on the caller's thread, returning false if any Send throws. The body must fit in 120
            // bytes; a larger one makes the BlockCopy throw before anything is written.
            byte[] sendData = new byte[128];
            MemoryStream sendStream = new MemoryStream();//its own: the send thread builds its messages in m_sendStream
            Serializer.Serialize(sendStream, message);
            Buffer.BlockCopy(IntToBytes((int)sendStream.Position + 4), 0, sendData, 0, 4);

            Buffer.BlockCopy(IntToBytes((int)messageID), 0, sendData, 4, 4);

            byte[] body = sendStream.GetBuffer();
            if (isEncryption)
            {
                _RC4.Crypt(ref body, 0, body.Length);
            }
            Buffer.BlockCopy(body, 0, sendData, 4 + 4, (int)sendStream.Position);

            int nDataLength = 4 + 4 + (int)sendStream.Position;

            int nSendCount = 0;
            // Send may write fewer bytes than asked, so it loops on the remainder.
            while (nDataLength != nSendCount)
            {
                try
                {
                    nSendCount += m_socket.Send(sendData, nSendCount, nDataLength - nSendCount, SocketFlags.None);
                }
                catch
                {
                    return false;
                }
            }

            return true;
        }
		/// <summary>
		/// 发送数据
		/// </summary>
		private void Send()
        {
            // Writes the whole batch, looping on partial writes; a Send exception triggers
            // StartReconnect, and m_sendLength is zeroed either way, so any unsent rest of the
            // batch is dropped.
            if (m_socket.Connected && m_sendLength > 0)
            {
                int nSendNum = 0; 
                while (m_sendLength != nSendNum)
                {
                    if (m_sendLength > 0)
                    {
                        try
                        {
                            nSendNum += m_socket.Send(m_sendData, nSendNum, m_sendLength - nSendNum, SocketFlags.None);
                        }
                        catch(Exception e){
                            DebugTools.DebugHelper.LogError("触发重连 "+e.Message);
                            StartReconnect();
                            break;
                        }
                    }
                }
                m_sendLength = 0;
            }
        }

        /// <summary>
        /// Reached from the send thread on a heartbeat timeout or a failed write: Close ends both
        /// loops, the socket is disposed and nulled, and Reconnect only flags ReconnectEvent for
        /// the next Update.
        /// </summary>
        private void  StartReconnect()
        {
            m_state = ConnectState.Close;
            DisposeSocket();
            Reconnect();
        }

        public void DisposeThread()
        {
            // Ends both worker loops without touching the socket.
            m_state = ConnectState.Close;
        }

        /// <summary>
        /// Expects m_socket to be set; nulls it and resets both heartbeat counters, so the next
        /// link starts with a fresh timeout.
        /// </summary>
        public void DisposeSocket()
        {
            m_socket.Dispose();
            m_socket.Close();
            m_socket = null;
            m_keepAliveRecvCounter.ResetCounter();
            m_keepAliveSendCounter.ResetCounter();
        }

        public void DisConnection(bool r = true)
        {

        }

        /// <summary>
        /// 判断是否需要加密
        /// </summary>
        /// <param name="id">消息ID</param>
        /// <param name="length">长度</param>
        /// <returns>true 加密 false 不加密</returns>
        private bool IsEncryption(int id, int length)
        {
            //要么已经加密，要么ID不是未加密包ID
            if (isEncryption || id != 100000)
            {
                // Any ID other than 100000 returns here without changing EncryptionRes.
                return false;
            }
            // An ID 100000 frame with more than 4 body bytes carries the session key: the body
            // after the 8 header bytes is decrypted with a fixed RC4 key and the result becomes
            // _RC4's key. With 4 or fewer body bytes the link is marked unencrypted instead.
            if (id == 100000 && length > 4)
            {
                byte[] bs = new byte[length];
                Buffer.BlockCopy(this.m_receiveData, 8, bs, 0, bs.Length);

                RC4 rc4 = new RC4(Encoding.Default.GetBytes("YOUR_RC4_KEY"));


                rc4.Crypt(ref bs, 0, bs.Length);

                Debug.Log("消息已加密");
                _RC4 = new RC4(bs);
                isEncryption = true;
                EncryptionRes = true;
                return true;

            }
            else
            {
                //这里是未加密
                Debug.Log("消息未加密");
                EncryptionRes = true;
                isEncryption = false;
                return false;
            }
        }
        /// <summary>
        /// 获取加密数据
        /// </summary>
        private void GetEncryption()
        {
            // Blocking read of the server's first frame into m_receiveData from index 0; whatever
            // this one Receive returns is treated as the handshake frame.
            m_socket.Receive(this.m_receiveData);

            int length = 0;
            int messid = 0;

            // The header's length counts the ID, so subtracting 4 leaves the body's size, which
            // IsEncryption copies from offset 8.
            length = BytesToInt(this.m_receiveData, 0) - 4;
            //长度，消息号 2个int
            messid = BytesToInt(this.m_receiveData, 4);
            IsEncryption(messid, length);
        }
        /// <summary>
        /// Two uppercase hex digits per byte with no separators: bytes 0x0A, 0xFF give 0AFF.
        /// </summary>
        private string ByteArrayToHexString(byte[] data)
        {
            StringBuilder sb = new StringBuilder(data.Length * 3);
            foreach (byte b in data)
            {
                sb.Append(Convert.ToString(b, 16).PadLeft(2, '0'));
            }
            return sb.ToString().ToUpper();
        }

        /// <summary>
        /// 从新连接
        /// </summary>
        public void Connection(Action<bool> call)
        {
            // Reconnects to the address and port kept from the first Connection call, and skips
            // the None-state check that method makes.
            try
            {
                m_socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            }
            catch
            {
                try
                {
                    m_socket = new Socket(AddressFamily.InterNetworkV6, SocketType.Stream, ProtocolType.Tcp);
                }
                catch
                {
                    call(false);
                }
            }
            #region 第二级数据转发
            try
            {
                ConnectAsyn(m_socket, call);
            }
            catch
            {
                call(false);
            }
            #endregion

        }

        /// <summary>
        /// 销毁socket对象
        /// </summary> 
        public void DisposeSocket(Action callback)
        {
            // Close ends the worker loops and the socket is disposed and closed but the field
            // keeps it; callback runs only if nothing before it threw, and any exception, the
            // callback's included, is logged and swallowed.
            try
            {
                m_state = ConnectState.Close;
                if (m_socket != null)
                {
                    m_socket.Dispose();
                }
                if (m_socket != null)
                {
                    m_socket.Close();
                }
                callback();
            }
            catch(Exception e)
            {
                Debug.Log(e.Message);
            }
        }
        /// <summary>
        /// 重连
        /// </summary>
        public void Reconnect()
        {
            // Only flags the request, so worker threads may call it while ReconnectEvent handlers
            // still run on the Update thread.
            isReconnectEvent = true;
        }

        bool isReconnectEvent = false;
        Action ReconnectComplete;
        /// <summary>
        /// 连接成功重新构建线程
        /// </summary>
        public void OnReconnect(Action callback)
        {
            // The threads of the socket before end first: one that has not yet seen it close would
            // go on beside the new threads, on the same buffers and lengths that are reset below.
            m_state = ConnectState.Close;
            // Local copies are joined because each thread nulls its own field when it leaves
            // through Close.
            Thread sendThread = m_sendThread, recvThread = m_recvThread;
            if (sendThread != null) sendThread.Join();
            if (recvThread != null) recvThread.Join();

            #region 创建新的socket
            try
            {
                m_socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            }
            catch
            {
                try
                {
                    m_socket = new Socket(AddressFamily.InterNetworkV6, SocketType.Stream, ProtocolType.Tcp);
                }
                catch (Exception e)
                {
                    DebugTools.DebugHelper.LogError("创建连接Exception " + e.Message);
                    Reconnect();
                    return;
                }
            }
            #endregion

            #region 第二级数据转发
            try
            {
                Debug.Log("重连地址:" + m_IPAddress + "端口:" + m_port);
                // ConnectAsyn replaces connectCallback with this lambda, so the true that Update
                // reports after a successful connect runs callback.
                ConnectAsyn(m_socket, (bool r) =>
                {
                    if (r)
                    {
                        callback();
                    }
                    else
                    {
                        Reconnect();
                    }
                });
            }
            catch
            {
                Reconnect();
                return;
            }
            #endregion
            // Working is set while the connect is still pending; the lengths, streams and queue
            // below are reset after the joins above, with no worker running.
            m_state = ConnectState.Working;
            //重置心跳计数器
            m_keepAliveRecvCounter.ResetCounter();
            m_sendLength = 0;
            m_receiveLength = 0;
            //发送和接收流还原
            m_sendStream.Seek(0, SeekOrigin.Begin);
            m_sendStream.Position = 0;

            m_receiveStream.Seek(0, SeekOrigin.Begin);
            m_receiveStream.Position = 0;

            //清理发送列表
            m_sendMessage.Clear();
        }



        bool isReconnected = false;
        bool isServerClose = false;//是否服务器关闭

        /// <summary>
        /// Returns false when no socket exists, otherwise Socket.Connected, which reflects the last
        /// I/O operation rather than probing the link.
        /// </summary>
        public bool CheckNetwork()
        {
            if(m_socket == null)
            {
                return false;
            }
            return m_socket.Connected;
        }

        #region 编码解码
        /// <summary>
        /// int转换byte[]
        /// </summary>
        public static byte[] IntToBytes(int value)
        {
            // Big-endian: 14 becomes 00 00 00 0E, the byte order the frame headers use.
            byte[] src = new byte[4];
            src[0] = (byte)((value >> 24) & 0xFF);
            src[1] = (byte)((value >> 16) & 0xFF);
            src[2] = (byte)((value >> 8) & 0xFF);
            src[3] = (byte)(value & 0xFF);
            return src;
        }

        public static byte[] ShortToBytes(short value)
        {
            // Big-endian, high byte first.
            byte[] src = new byte[2];
            src[0] = (byte)((value >> 8) & 0xFF);
            src[1] = (byte)(value & 0xFF);
            return src;
        }

        public static short BytesToShort(byte[] values)
        {
            // Inverse of ShortToBytes: values[0] is the high byte.
            return (short)((values[1] & 0xff) | (values[0] << 8));
        }

        public static int BytesToInt(byte[] values)
        {
            // Reads little-endian, with values[0] as the low byte, unlike the offset overload
            // below.
            return (values[0] & 0xff) | ((values[1] << 8) & 0xff00) | ((values[2] << 16) & 0xff0000) | (values[3] << 24);
        }

        public static short BytesToShort(byte[] values, int offer)
        {
            // Big-endian read of 2 bytes starting at offer.
            return (short)((values[1 + offer] & 0xff) | (values[0 + offer] << 8));
        }

        public static int BytesToInt(byte[] values, int offer)
        {
            // Big-endian read of 4 bytes at offer, the inverse of IntToBytes: 00 00 00 0E reads as
            // 14. The top byte is shifted without a mask, so a set high bit yields a negative int.
            return (values[3 + offer] & 0xff) | ((values[2 + offer] << 8) & 0xff00) | ((values[1 + offer] << 16) & 0xff0000) | (values[0 + offer] << 24);
        }
        #endregion
    }
}
