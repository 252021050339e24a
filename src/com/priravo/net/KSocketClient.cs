/*
 * TCP client that owns the socket and acts as a node in a ChannelHandleContext chain. connect
 * closes any earlier socket, starts an asynchronous connect, and starts a watchdog thread that
 * fires the timeout notification if no connection exists within 5000 ms. On success,
 * connectHandler notifies channelActive and starts a background thread that reads in blocking
 * mode, appends bytes to receiveBuffer and passes that buffer forward through read. Byte arrays
 * written to this node are sent with BeginSend under a lock; other objects are forwarded to the
 * chain end. When reading ends, the socket is closed and channelInactive is notified.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

namespace com.priravo.net
{
    public class KSocketClient : ChannelHandleContext
    {
        /// <summary>
        /// 使用ipV6
        /// </summary>
        public static bool IPV6Mode = true;


        /// <summary>
        /// Remembered so the parameterless connect can reconnect to the same endpoint.
        /// </summary>
        private string ip;
        private int port;
        private Socket socket = null;
        private Thread readThread;

        /// <summary>
        /// At most one watchdog runs at a time. It sets this back to null under waitKey when it
        /// exits.
        /// </summary>
        private Thread waitThread;
        /// <summary>线程的等待互斥对象BufferLock</summary>
        private object waitKey = new object();

        /// <summary>连接等待时间</summary>
        private double waitTime;
        /// <summary>计时点</summary>
        private DateTime connectStartTimePoint;


        /// <summary>接受数据区</summary>
        private ByteBufferV0 receiveBuffer;

        /// <summary>线程同步互斥对象Socket</summary>
        private object socketWriteKey = new object();

        /// <summary>
        /// Condition of the read loop. It is set once a connect has started and cleared by close.
        /// </summary>
        private bool isRunning = false;

        /// <summary>
        /// True after close(), false again when a new connect starts. A drop detected elsewhere
        /// leaves it false.
        /// </summary>
        private bool _mClose = false;

        public KSocketClient()
        {
            init();
        }

        private void init()
        {
            receiveBuffer = ByteBufferV0.Allocate(65535);
        }

        //等待超时
        private void waitConnect(double ms)
        {
            // Under the lock, a running watchdog keeps going but picks up the new start time and
            // wait; only when none runs is a thread started.
            lock (waitKey)
            {
                waitTime = ms;
                connectStartTimePoint = DateTime.Now;
                if (waitThread == null)
                {
                    waitThread = new Thread(this._waitConnect);
                    waitThread.Start();
                }
            }
        }

        // 等待超时回调方法
        private void _waitConnect()
        {
            // Spins without sleeping, polling isConnected until the connection is up or the wait
            // runs out.
            while (!isConnected)
            {
                // 达到超时指定时间间隔
                if ((DateTime.Now - connectStartTimePoint).TotalMilliseconds > waitTime)
                {
                    channelConnectTimeOut0(this);
                    break;
                }
            }
            lock (waitKey)
            {
                this.waitThread = null;
            }
        }

        public bool connect()
        {
            // Reconnects to the last endpoint; returns false if no endpoint was ever set.
            if (ip != null)
            {
                return connect(ip, port);
            }
            return false;
        }

        /// <summary>
        /// 开启socket连接
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public bool connect(string ip, int port)
        {
            if (IPV6Mode)
            {
                return connectIPV4OrV6(ip, port);
            }
            else
            {
                return connectIPV4OrV6(ip, port);
            }
        }

        /// <summary>
        /// 强制ipv4连接
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        private bool connectIPV4(string ip, int port)
        {
            // Forces an IPv4 socket; unlike connectIPV4OrV6 it leaves receiveBuffer uncleared.
            close();

            _mClose = false;

            this.ip = ip;
            this.port = port;

            GLog.log("连接 ip:" + ip + " port:" + port);

            socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            socket.ReceiveBufferSize = 65535;

            GLog.log("socket.NoDelay:" + socket.NoDelay + " socket.Blocking:" + socket.Blocking);

            // NoDelay false keeps Nagle batching of small sends.
            socket.NoDelay = false;

            IAsyncResult result = null;
            // Handlers are told about the attempt before BeginConnect starts it.
            channelConnecting0(this);



            //兼容IPv6
            IPAddress ip2;
            // A literal address is connected to directly; a hostname connects to the first address
            // DNS returns.
            if (IPAddress.TryParse(ip, out ip2))
            {
                result = socket.BeginConnect(IPAddress.Parse(ip), port, this.connectHandler, this.socket);
            }
            else//域名解析
            {
                IPHostEntry IPHost = Dns.GetHostEntry(ip);
                IPEndPoint ipPoint = new IPEndPoint(IPHost.AddressList[0], port);
                result = socket.BeginConnect(ipPoint, this.connectHandler, this.socket);
            }

            isRunning = true;

            GLog.log("result:" + result);
            waitConnect(5000);

            // Always false; the outcome arrives later through connectHandler, the active
            // notification, close or the timeout notification.
            return false;
        }

        /// <summary>
        /// 自动识别ip类型连接
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        private bool connectIPV4OrV6(string ip, int port)
        {
            // Closing first makes sure only one socket is live. It sets _mClose true, which the
            // next step resets to false.
            close();

            // Discards bytes left over from the previous connection so they are not parsed as new
            // data.
            receiveBuffer.Clear();

            _mClose = false;

            this.ip = ip;
            this.port = port;

            GLog.log("连接 ip:" + ip + " port:" + port);

            //===============================IPv6 start ===================================
            IPAddress[] hostAddress = System.Net.Dns.GetHostAddresses(ip);
            if (hostAddress[0].AddressFamily == AddressFamily.InterNetworkV6)
            {
                socket = new Socket(AddressFamily.InterNetworkV6, SocketType.Stream, ProtocolType.Tcp);
            }
            else
            {
                socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            }
            //===============================IPv6 End  ===================================

            socket.ReceiveBufferSize = 65535;

            GLog.log("socket.NoDelay:" + socket.NoDelay + " socket.Blocking:" + socket.Blocking);

            socket.NoDelay = false;

            IAsyncResult result = null;
            channelConnecting0(this);

            //兼容IPv6
            IPAddress ip2;
            if (IPAddress.TryParse(ip, out ip2))
            {
                result = socket.BeginConnect(IPAddress.Parse(ip), port, this.connectHandler, this.socket);
            }
            else//域名解析
            {
                IPHostEntry IPHost = Dns.GetHostEntry(ip);
                IPEndPoint ipPoint = new IPEndPoint(IPHost.AddressList[0], port);
                result = socket.BeginConnect(ipPoint, this.connectHandler, this.socket);
            }

            isRunning = true;

            GLog.log("result:" + result);
            // Starts or refreshes the 5000 ms watchdog.
            waitConnect(5000);

            return false;
        }

        /// <summary>
        /// 关闭socket连接
        /// </summary>
        /// <returns></returns>
        public bool close()
        {
            // Marked as a manual close before any close handlers run, so they can see it.
            _mClose = true;

            if (socket != null)
            {
                // Runs the close override, which closes the socket and forwards close through the
                // chain.
                close(this);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 是逻辑关闭还是意外关闭
        /// </summary>
        /// <returns></returns>
        public bool isManualClose()
        {
            return _mClose;
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        public bool send(byte[] bytes)
        {
            if (isConnected)
            {
                // Enters the outbound chain at its end, so the bytes walk back through every
                // handler toward the head.
                getEnd().write(this, bytes);
                return true;
            }
            return false;
        }

        public bool send(AbstratMessage msg)
        {
            if (isConnected)
            {
                // Starts in this node's own write override, which hands any non-byte-array object
                // to the chain end. Only byte arrays reach BeginSend.
                write(this, msg);
                return true;
            }
            return false;
        }


        public bool isConnected
        {
            get
            {
                // Socket.Connected reflects the state as of the last socket operation. After close
                // nulls the field, this is false.
                return socket != null && socket.Connected;
            }
        }


        #region ============================ override ChannelHandle ============================

        /// <summary>
        /// The null guard means repeated closes forward close through the chain only once. Clearing
        /// isRunning and closing the socket ends the read loop, because a blocking Receive throws
        /// once the socket is closed.
        /// </summary>
        public override void close(ChannelHandleContext ctx)
        {
            if (socket != null)
            {
                isRunning = false;

                socket.Close();

                socket = null;

                base.close(this);

                GLog.log("priravoSocket close!");
            }

        }

        public override void read(ChannelHandleContext ctx, ByteBufferV0 inBuff)
        {
            // Bytes are forwarded to the next handler. Handlers consume from receiveBuffer, and
            // readSocket clears it once nothing is left.
            getNext().read(this, inBuff);
        }

        public override void write(ChannelHandleContext ctx, object data)
        {
            // MARK网络数据最终还是在这个位置发出去，对于同一个链接我们只操作这一个socket
            if (!(data is byte[]))
            {
                //如果发送的是其他字节
                GLog.log(data);
                getEnd().write(this, data);
                return;
            }

            if (isConnected)
            {
                // 保证同一个对象的 write不会被插队，避免了SSL校验之类的操作被插队
                byte[] inBuff = (byte[])data;
                // The lock serializes the starts of sends on this socket. Completions are handled
                // separately in sendBackHandler.
                lock (socketWriteKey)
                {
                    try
                    {
                        // A failure to start the send is only logged, and the data is dropped.
                        socket.BeginSend(inBuff, 0, inBuff.Length, SocketFlags.None, sendBackHandler, socket);
                    }
                    catch (Exception e)
                    {
                        GLog.error(e.ToString());
                    }
                }

            }
            else
            {
                // Data written while disconnected is dropped after this log line.
                GLog.log("连接已经断开，无法写入数据");
            }
        }

        #endregion ============================ override ChannelHandle ============================

        /// <summary>异步连接socket服务器的回调</summary>
        private void connectHandler(IAsyncResult asynContent)
        {
            // Runs as the asynchronous connect callback. Errors from EndConnect are logged, and
            // the outcome is judged by isConnected.
            try
            {
                ((Socket)asynContent.AsyncState).EndConnect(asynContent);
            }
            catch (Exception e)
            {
                GLog.log(e.ToString());
            }

            if (isConnected)
            {
                // Handlers learn the channel is active before the read thread starts.
                channelActive0(this);

                GLog.log("开始同步读取数据");
                readThread = new Thread(new ThreadStart(readSocket));
                // A background thread does not keep the process alive at exit.
                readThread.IsBackground = true;
                readThread.Start();
            }
            else
            {
                // On failure, close runs through the chain. _mClose stays false, so the close
                // reads as unplanned.
                close(this);
            }
        }

        /// <summary>
        /// Completes an asynchronous send; any error is only logged.
        /// </summary>
        private void sendBackHandler(IAsyncResult ar)
        {
            try
            {
                ((Socket)ar.AsyncState).EndSend(ar);
            }
            catch (Exception e)
            {
                GLog.log(e.ToString());
            }

            if (GLog.printNetCode)
            {
                GLog.log("sendBackHandler " + ar);
            }

        }




        /// <summary>异步读取数据的方法</summary>
        private void AsynRecive(Socket socket)
        {
            // Each completion appends the received bytes to receiveBuffer, passes the buffer down
            // the chain, then starts a new receive into a fresh 2048-byte array.
            byte[] data = new byte[2048];
            try
            {
                socket.BeginReceive(data, 0, data.Length, SocketFlags.None, new AsyncCallback(asyncResult =>
                {
                    int length = socket.EndReceive(asyncResult);
                    if (length > 0)
                    {
                        receiveBuffer.WriteBytes(data, length);
                        read(this, receiveBuffer);
                        if (receiveBuffer.ReadableBytes() == 0)
                            receiveBuffer.Clear();
                    }
                    AsynRecive(socket);
                }), null);

            }
            catch (Exception ex)
            {
                Console.WriteLine("异常信息：{0}", ex.Message);
            }
        }




        private void readSocket()
        {
            // Each pass reads up to 8192 bytes into a new array.
            int size = 8192;

            while (isRunning && socket.Connected)
            {

                int length;
                byte[] data = new byte[size];
                try
                {
                    // Blocks until data arrives. An exception, such as the one thrown after close,
                    // ends the loop.
                    length = socket.Receive(data);
                }
                catch (Exception e)
                {
                    GLog.log(e.ToString());
                    break;
                }

                if (length > 0)
                {
                    // Bytes are appended and the chain parses what it can. The buffer is cleared
                    // only when nothing is left unread, so if 10 bytes arrive and handlers consume
                    // 6, the remaining 4 stay and the next read appends after them.
                    receiveBuffer.WriteBytes(data, length);
                    read(this, receiveBuffer);
                    if (receiveBuffer.ReadableBytes() == 0)
                    {
                        receiveBuffer.Clear();
                    }
                }
                else
                {
                    // A zero-length receive means the peer closed the connection.
                    break;
                }
            }

            // This closes the socket but does not null it or run close(ctx), so isConnected turns
            // false through Socket.Connected.
            isRunning = false;

            if (isConnected)
            {
                socket.Close();
            }

            // Inactive is notified however reading ended: by manual close, by error or by peer
            // shutdown.
            channelInactive0(this);

            GLog.log("readSocket end!");
        }
    }
}
