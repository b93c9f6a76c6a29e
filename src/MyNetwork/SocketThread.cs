/*
 * Runs a TCP client as a state machine on a dedicated thread, with a SendThread, started in the
 * constructor, handling outgoing data. Calls from other threads (Connect, Pause, Resume, Exit)
 * only set mNetStatus; Pause and Exit also close the socket. Run polls that state and dials,
 * receives or closes accordingly. Each received chunk is appended whole to the shared read buffer
 * under mReadLocker and then scanned for packet boundaries so that ping packets can be timed; the
 * scan position carries over between chunks. Connection changes are reported through events raised
 * on this thread.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Game;

namespace MyNetwork
{
    class SocketThread
    {
        public static readonly object mWriteLocker = new object();

        public event OnNotifyEvent onConnected;
        public event OnNotifyEvent onConnAgainBegin;
        public event OnNotifyEvent onConnAgainEnd;
        public event OnNotifyEvent onConnectFailed;
        public event OnNotifyEvent onConnAgainFailed;
        public event OnDisconnected onDisconnected;

        /// <summary>
        /// NS_NONE idles, NS_CONNECT dials, NS_CONNECTED receives, NS_DISCONECT and NS_RECONNECT
        /// close the socket, and NS_EXIT stops the send thread and ends Run.
        /// </summary>
        enum NetState
        {
            NS_NONE = 0,
            NS_CONNECT,
            NS_CONNECTED,
            NS_DISCONECT,
            NS_RECONNECT,
            NS_EXIT
        }

        NetState mNetStatus;

        /// <summary>
        /// Chooses which events a dial reports: onConnected or onConnectFailed until the first
        /// success, the onConnAgain events after it.
        /// </summary>
        bool firstConn = true;

        string mHostIP;
        int mPort;
        /// <summary>
        /// Set by Pause and Exit so that the Receive failure caused by closing the socket is not
        /// reported as an unexpected disconnect.
        /// </summary>
        bool manualDisconn = false;

        /// <summary>
        /// Offset of the next packet header, counted from the start of the current chunk. It may
        /// point past the chunk, and -1 means the chunk ended after the first byte of a size field.
        /// </summary>
        int mPackStart = 0;
        int mPackSize = 0;
        ushort mPackType = 0;

        PacketBuffer mReadBuffer;
        object mReadLocker;

        /// <summary>
        /// Counts consecutive ping readings of 300 ms or more, so a single lag spike is not
        /// published.
        /// </summary>
        int mLagCnt = 0;
        int mTmpPingVal = 0;

        /// <summary>
        /// Holds a size field split across two chunks: index 0 is the last byte of one chunk and
        /// index 1 the first byte of the next.
        /// </summary>
        byte[] mOddSize = new byte[2];

        bool FUseMNA = false;
        /// <summary>
        /// The setter also forwards the value to the SendThread, so it applies to the sender
        /// already running.
        /// </summary>
        public bool useMNA
        {
            set
            {
                FUseMNA = value;
                if (mSendT != null)
                {
                    mSendT.SetUseMNA(FUseMNA);
                }
            }
            get
            {
                return FUseMNA;
            }
        }

        SendThread mSendT = null;
        Thread mThread = null;

        Socket mSocket;

        public SocketThread(PacketBuffer ReadBuffer, string OperSystem, string StorePath, object locker)
        {
            mReadBuffer = ReadBuffer;
            mReadLocker = locker;

            mSendT = new SendThread(mWriteLocker);
            mThread = new Thread(new ThreadStart(mSendT.Run));
            mThread.Start();
        }

        public void Run()
        {
            while (true)
            {
                // Idles, polling every 100 ms, until another thread sets a state.
                if (mNetStatus == NetState.NS_NONE)
                {
                    Thread.Sleep(100);
                    continue;
                }

                if (mNetStatus == NetState.NS_CONNECT)
                {
                    // A new connection starts parsing at offset 0, so stale bytes and a half-read
                    // header from an earlier socket must not carry over.
                    ResetReadBuffer();

                    mPackStart = 0;
                    mPackSize = 0;
                    mPackType = 0;

                    if (!firstConn)
                    {
                        if (this.onConnAgainBegin != null)
                            this.onConnAgainBegin();
                    }

                    try
                    {
                        mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                        mSocket.Connect(mHostIP, mPort);
                    }
                    catch (Exception e)
                    {
                        Debug.LogError(e);

                        CloseSocket();

                        // An Exit that closed the socket ends the thread below.
                        if (mNetStatus == NetState.NS_EXIT)
                            continue;

                        // Returns to idle. The loop does not retry on its own, so a caller must
                        // call Connect or Resume.
                        mNetStatus = NetState.NS_NONE;

                        if (firstConn)
                        {
                            if (this.onConnectFailed != null)
                                this.onConnectFailed();
                        }
                        else
                        {
                            if (this.onConnAgainFailed != null)
                                this.onConnAgainFailed();
                        }

                        continue;
                    }

                    // Failures to set socket options are only logged; the socket is still handed
                    // to the send thread.
                    if (mSendT != null)
                    {
                        try
                        {
                            mSocket.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.NoDelay, true);
                            mSocket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.TypeOfService, (int)PingServer.TypeOfService);
                        }
                        catch (Exception e)
                        {
                            Debug.LogError(e);
                        }

                        mSendT.SetNormalSocket(mSocket);
                    }

                    if (firstConn)
                    {
                        firstConn = false;

                        if (this.onConnected != null)
                            this.onConnected();
                    }
                    else
                    {
                        if (this.onConnAgainEnd != null)
                            this.onConnAgainEnd();
                    }

                    // There is no continue here, so the same pass goes straight into the receive
                    // branch below.
                    mNetStatus = NetState.NS_CONNECTED;
                }

                if (mNetStatus == NetState.NS_CONNECTED)
                {
                    // Receive blocks until data arrives, the stream ends or an error occurs; a
                    // socket closed by another thread makes it throw.
                    byte[] buffer = new byte[1024];
                    int readlen = 0;

                    bool success = false;

                    try
                    {
                        readlen = mSocket.Receive(buffer);
                    }
                    catch (Exception e)
                    {
                        Debug.LogError(e);

                        // A failure after Pause or Exit leaves their state for the branches below
                        // to act on, and only clears the flag. Any other failure is reported as a
                        // drop with true.
                        if (!manualDisconn)
                        {
                            mNetStatus = NetState.NS_NONE;
                            CloseSocket();
                            ResetReadBuffer();
                            if (this.onDisconnected != null)
                                this.onDisconnected(true);
                        }

                        manualDisconn = false;
                        continue;
                    }

                    if (readlen > 1024)
                    {
                        Debug.LogWarning("Received a big packet.");
                    }
                    else if (readlen > 0)
                    {
                        lock (mReadLocker)
                            success = mReadBuffer.AddBytes(buffer, readlen);

                        if (!success)
                        {
                            Debug.LogWarning(string.Format("Read buffer is full. {0}/{1}", readlen, mReadBuffer.Length));
                            mNetStatus = NetState.NS_NONE;
                            CloseSocket();
                            ResetReadBuffer();
                            if (this.onDisconnected != null)
                                this.onDisconnected(true);
                        }
                        else
                        {
                            bool corrupt = false;

                            // Finishes a size field that was split at the previous chunk's end.
                            // That header began one byte before this chunk, so the next header
                            // sits at mPackSize - 1; for example, a size of 40 puts the next
                            // header at offset 39.
                            if (mPackStart == -1)
                            {
                                mOddSize[1] = buffer[0];
                                mPackSize = BitConverter.ToUInt16(mOddSize, 0);
                                mPackStart = mPackSize - 1;

                                if (mPackSize < GameCommon.commMsgSize)
                                    corrupt = true;
                            }

                            while (!corrupt)
                            {
                                // The next header lies beyond this chunk, so the offset is rebased
                                // onto the next one. Example: with readlen 100, a 20-byte packet
                                // at 90 sets mPackStart to 110 below, and here it becomes 10.
                                if (mPackStart >= readlen)
                                {
                                    mPackStart -= readlen;
                                    break;
                                }

                                // Only one byte of the size field is in this chunk; it is kept and
                                // the field is finished on the next read.
                                if (mPackStart == readlen - 1)
                                {
                                    mPackStart = -1;
                                    mOddSize[0] = buffer[readlen - 1];
                                    break;
                                }

                                mPackSize = BitConverter.ToUInt16(buffer, mPackStart);

                                // A size below the common message size would stall or misalign the
                                // scan, so the connection is dropped.
                                if (mPackSize < GameCommon.commMsgSize)
                                {
                                    corrupt = true;
                                    break;
                                }

                                // The packet runs past this chunk. Skipping it moves the offset
                                // past readlen, so the check at the top carries it into the next
                                // chunk.
                                if (mPackStart + mPackSize > readlen)
                                {
                                    mPackStart += mPackSize;
                                    continue;
                                }

                                mPackType = BitConverter.ToUInt16(buffer, mPackStart + 2);

                                // Lag filter example: readings of 120, 350 and 400 publish 120,
                                // skip 350 (count 1) and then publish 400 (count 2). A negative
                                // result is clamped to 0 and resets the count.
                                if (mPackType == 3 && mPackSize >= 8)
                                {
                                    // Ticks over TicksPerMillisecond gives milliseconds since
                                    // midnight, so ping is local ms minus the echoed ms.
                                    mTmpPingVal = (int)(DateTime.Now.TimeOfDay.Ticks / TimeSpan.TicksPerMillisecond) - BitConverter.ToInt32(buffer, mPackStart + 4);

                                    if (mTmpPingVal < 0)
                                    {
                                        mTmpPingVal = 0;
                                        mLagCnt = 0;
                                    }
                                    else if (mTmpPingVal >= 300)
                                    {
                                        mLagCnt++;
                                    }
                                    else
                                    {
                                        mLagCnt = 0;
                                    }

                                    if ((mLagCnt >= 2) || (mTmpPingVal < 300))
                                    {
                                        GameGloble.myNetwork.pingValue = mTmpPingVal;
                                    }
                                }

                                // Type 1298 uses the same timestamp arithmetic but publishes every
                                // reading to pingGameValue, clamping only negative values to 0.
                                if (mPackType == 1298 && mPackSize >= 8)
                                {
                                    mTmpPingVal = (int)(DateTime.Now.TimeOfDay.Ticks / TimeSpan.TicksPerMillisecond) - BitConverter.ToInt32(buffer, mPackStart + 4);

                                    if (mTmpPingVal < 0)
                                    {
                                        mTmpPingVal = 0;
                                    }

                                    GameGloble.myNetwork.pingGameValue = mTmpPingVal;
                                }

                                mPackStart += mPackSize;
                            }

                            if (corrupt)
                            {
                                Debug.LogWarning(string.Format("Received an invalid packet size. {0}", mPackSize));
                                mNetStatus = NetState.NS_NONE;
                                CloseSocket();
                                ResetReadBuffer();
                                if (this.onDisconnected != null)
                                    this.onDisconnected(true);
                            }
                        }
                    }
                    else if (readlen <= 0)
                    {
                        // Zero bytes means the peer closed the stream. The drop is reported with
                        // true unless the state is already idle.
                        if (mNetStatus != NetState.NS_NONE)
                        {
                            mNetStatus = NetState.NS_NONE;
                            CloseSocket();

                            ResetReadBuffer();

                            if (this.onDisconnected != null)
                                this.onDisconnected(true);
                        }

                        if (readlen < 0)
                        {
                            Debug.Log("receive error size:" + readlen);
                        }
                    }
                }

                // Both states close the socket, but only a Pause reports onDisconnected(false),
                // which marks the close as requested rather than a drop.
                if ((mNetStatus == NetState.NS_DISCONECT) || (mNetStatus == NetState.NS_RECONNECT))
                {
                    ResetReadBuffer();

                    if (CloseSocket())
                        Debug.Log("CloseSocket.");

                    if (mNetStatus == NetState.NS_DISCONECT)
                    {
                        mNetStatus = NetState.NS_NONE;

                        if (this.onDisconnected != null)
                            this.onDisconnected(false);
                    }
                    else
                    {
                        // Wait 2 s before dialling again on Resume, unless a Pause or Exit came meanwhile.
                        Thread.Sleep(2000);

                        if (mNetStatus == NetState.NS_RECONNECT)
                            mNetStatus = NetState.NS_CONNECT;
                    }
                }
                else if (mNetStatus == NetState.NS_EXIT)
                {
                    // Exit stops the send thread before Run returns; this is the loop's only way
                    // out.
                    if (mSendT != null)
                    {
                        mSendT.Terminate();
                    }

                    break;
                }
            }

            Debug.Log("SocketThread End.");
        }

        /// <summary>
        /// Under the lock that the main thread drains the buffer with.
        /// </summary>
        void ResetReadBuffer()
        {
            lock (mReadLocker)
                mReadBuffer.Reset();
        }

        /// <summary>
        /// Returns true only if a socket was open. It also clears the send thread's socket so that
        /// thread stops using the closed one.
        /// </summary>
        bool CloseSocket()
        {
            bool ret = false;

            if (mSocket != null)
            {
                mSocket.Close();
                mSocket = null;

                if (mSendT != null)
                {
                    mSendT.SetNormalSocket(null);
                }
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Closing the socket here makes a Receive blocked on the socket thread throw, so the loop
        /// can reach the NS_DISCONECT branch.
        /// </summary>
        public void Pause()
        {
            manualDisconn = true;
            mNetStatus = NetState.NS_DISCONECT;
            ResetReadBuffer();

            CloseSocket();
        }

        /// <summary>
        /// Only sets the state. On its next pass the loop closes any socket that is left, waits,
        /// and redials the stored host and port.
        /// </summary>
        public void Resume()
        {
            mNetStatus = NetState.NS_RECONNECT;
        }

        public void Exit()
        {
            manualDisconn = true;
            mNetStatus = NetState.NS_EXIT;

            CloseSocket();
        }

        /// <summary>
        /// Ignored while a socket exists or a dial is pending. The host and port are stored for
        /// this dial and for every later Resume.
        /// </summary>
        public void Connect(string HostIP, int Port)
        {
            if (mSocket != null)
                return;

            if (mNetStatus == NetState.NS_CONNECT)
                return;

            mHostIP = HostIP;
            mPort = Port;

            mNetStatus = NetState.NS_CONNECT;
        }

        public void Send(PacketBuffer packet)
        {
            if (mSendT == null)
                return;

            mSendT.Send(packet);
        }

        public void Send(byte[] bytes)
        {
            if (mSendT == null)
                return;

            mSendT.Send(bytes);
        }

        /// <summary>
        /// True only after a successful dial has moved the loop to NS_CONNECTED and before any
        /// close.
        /// </summary>
        public bool Connected()
        {
            return (mSocket != null && mNetStatus == NetState.NS_CONNECTED);
        }
    }
}
