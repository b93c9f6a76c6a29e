/*
 * Measures UDP round-trip delay to a list of servers for a fixed time and then sends the results
 * over the game network. UDPTestServer starts one UDPTestThrd per TestInfo, each on its own
 * thread. Each thread sends a request every half second and records counts and delays, in ticks,
 * directly into its shared TestInfo. The caller must poll ProcessResult: it stops the threads once
 * KeepTime ticks have passed, then half a second later sends ServerList and resets for the next
 * run.
 */
using UnityEngine;
using Game;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MyNetwork;

/// <summary>
/// Per-server target and results: Request counts probes sent, Response counts valid replies, and
/// Delay is the sum of reply delays in ticks.
/// </summary>
public class TestInfo
{
    public string UDPIP;
    public ushort UDPPort;
    public uint Request;
    public uint Response;
    public long Delay;
    public long DelayMax;
    public long DelayMin;
}
namespace UDPTest
{
    public class UDPTestServer
    {
        private UDPTestThrd[] mTS;

        public List<TestInfo> ServerList = new List<TestInfo>();

        private long StartTick = -1;
        private long EndTick = -1;

        public long KeepTime = -1;
        private long CurrTick = -1;

        public UDPTestServer(){}

        /// <summary>
        /// Does nothing for an empty list or a non-positive KeepTime. StartTick is set only after
        /// all threads have started, and ProcessResult and Broken both check it.
        /// </summary>
        public void Start()
        {
            if (ServerList.Count < 1)
                return;
            if (KeepTime <= 0)
                return;
            mTS = new UDPTestThrd[ServerList.Count];
            Thread[] mTT = new Thread[ServerList.Count];
            for (int i = 0; i < ServerList.Count; i++)
            {
                mTS[i] = new UDPTestThrd(ServerList[i]);
                mTT[i] = new Thread(new ThreadStart(mTS[i].run));
                mTT[i].Start();
            }
            StartTick = System.DateTime.Now.Ticks;
        }

        void Stop()
        {
            for (int i = 0; i < mTS.Length; i++)
            {
                mTS[i].Terminate();
                mTS[i] = null;
            }
            EndTick = System.DateTime.Now.Ticks;
        }

        /// <summary>
        /// Ticks are 100 ns, so 5000000L is 0.5 s. For example, with KeepTime 30000000 the threads
        /// stop 3 s after Start and the results go out 0.5 s later.
        /// </summary>
        public void ProcessResult()
        {
            if (StartTick < 0 || KeepTime <= 0)
                return;
            CurrTick = System.DateTime.Now.Ticks;
            if (EndTick < 0)
            {
                if (CurrTick - StartTick >= KeepTime)
                {
                    Stop();
                }
            }
            else
            {
                if (CurrTick - EndTick >= 5000000L)
                {
                    GameGloble.myNetwork.SendTestServerDelay(ServerList);
                    StartTick = -1;
                    EndTick = -1;
                    KeepTime = -1;

                    ServerList.Clear();
                }
            }
        }

        /// <summary>
        /// Aborts a run: the threads are stopped only if still running, and the results are
        /// discarded without being sent.
        /// </summary>
        public void Broken()
        {
            if (StartTick >= 0 && EndTick < 0)
            {
                Stop();
            }
            StartTick = -1;
            EndTick = -1;
            KeepTime = -1;
            ServerList.Clear();
        }
    }

    /// <summary>
    /// UDP线程处理函数
    /// </summary>
    public class UDPTestThrd
    {
        private Socket mClient = null;//UDP通信实例

        private EndPoint mServer;

        private int mRecvTimeout = 3000;

        public TestInfo RetInfo;

        private bool Terminated = false;

        private long aBeginTick = 0;
        private long aLastTestTick = 0;
        /// <summary>
        /// Half a second, in 100 ns ticks, between probes.
        /// </summary>
        private long mTestItv = 5000000;
        private long CurrTick;

        private byte mIndex = 0;

        PacketBuffer mReadBuffer = new PacketBuffer(64);

        //接收缓冲区字节数组

        public byte[] mRecvData = new byte[64];

        //发送信息包字节数
        private ushort RequestPackLen = 17;

        public UDPTestThrd(TestInfo RInfo)
        {
            RetInfo = RInfo;
            RetInfo.DelayMax = 0;
            // 65535 stands while no reply has come; the first reply sets the minimum.
            RetInfo.DelayMin = 65535;
            mClient = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            mClient.ReceiveTimeout = mRecvTimeout;//设置接收超时时间
            mServer = new IPEndPoint(IPAddress.Parse(RetInfo.UDPIP), RetInfo.UDPPort);
        }

        public void run()
        {
            while (!Terminated)
            {
                // Sleeps 1 ms per pass and checks the interval, so probes are paced by elapsed
                // time rather than by the sleep.
                Thread.Sleep(1);
                if (Terminated)
                    break;
                CurrTick = System.DateTime.Now.Ticks;
                if (CurrTick - aLastTestTick < mTestItv)
                    continue;
                aLastTestTick = CurrTick;
                int recvTotal = 0;
                long mDelay = 0;
                try
                {
                    RetInfo.Request ++;
                    QuestServerStatus();
                }
                catch (Exception)
                {
                    // A Terminate during a send or receive closes the socket and makes the call
                    // throw, so the probe already counted is taken back. Other failures, including
                    // the 3000 ms receive timeout, replace the socket and wait for the next
                    // interval.
                    if (Terminated)
                    {
                        RetInfo.Request --;
                        break;
                    }
                    mClient.Close();
                    mClient = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                    mClient.ReceiveTimeout = mRecvTimeout;
                    continue;
                }
                try
                {
                    recvTotal = mClient.ReceiveFrom(mRecvData, ref mServer);
                }
                catch (System.Exception)
                {
                    if (Terminated)
                    {
                        RetInfo.Request --;
                        break;
                    }
                    mClient.Close();
                    mClient = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                    mClient.ReceiveTimeout = mRecvTimeout;
                    continue;
                }

                // A reply counts only if it has at least 4 bytes, message id 65002, and a size
                // field equal to the datagram length.
                if (recvTotal < 4)
                    continue;
                mReadBuffer.AddBytes(mRecvData, recvTotal);
                if (mReadBuffer.msgID() != 65002)
                    continue;
                if (mReadBuffer.msgSize() != recvTotal)
                    continue;
                
                // The delay runs from the send time stored in aBeginTick by QuestServerStatus.
                mDelay = System.DateTime.Now.Ticks - aBeginTick;
                RetInfo.Delay += mDelay;
                RetInfo.Response ++;
                if (RetInfo.Response == 1 || mDelay < RetInfo.DelayMin)
                    RetInfo.DelayMin = mDelay;
                if (mDelay > RetInfo.DelayMax)
                    RetInfo.DelayMax = mDelay;

            }
            mClient.Close();
        }

        // 发给指定地址
        public void SendBytes(byte[] bytes, int len)
        {
            //发送数据报    
            if (mClient == null)
                return;

            // Copies the data so exactly len bytes are sent, even if the source array is larger.
            byte[] udpTmp = new byte[len];
            for (int i = 0; i < len; i++)
            {
                udpTmp[i] = bytes[i];
            }
            mClient.SendTo(udpTmp, mServer);
        }

        /// <summary>
        /// Builds a 17-byte request: the length 17, id 65001, mIndex, the value 46, then five
        /// 2-byte fields. Those fields mix 46, the length and the id with a random salt from 10000
        /// to 65534 by XOR and OR. BitConverter writes them in machine byte order.
        /// </summary>
        public void QuestServerStatus()
        {
            if (mClient == null)
                return;

            aBeginTick = System.DateTime.Now.Ticks;

            PacketBuffer mWBuffer = new PacketBuffer((ushort)(RequestPackLen + 1));
            mWBuffer.AddBytes(BitConverter.GetBytes(RequestPackLen));
            mWBuffer.AddBytes(BitConverter.GetBytes((ushort)65001));
            mWBuffer.AddByte(mIndex); // id

            mWBuffer.AddBytes(BitConverter.GetBytes((ushort)46));
            System.Random random = new System.Random();
            ushort salt = (ushort)random.Next(10000, 65535);
            ushort field = (ushort)(salt ^ 46);
            mWBuffer.AddBytes(BitConverter.GetBytes(field));
            field = (ushort)(RequestPackLen | 65001);
            mWBuffer.AddBytes(BitConverter.GetBytes(field));
            field = (ushort)(RequestPackLen ^ salt);
            mWBuffer.AddBytes(BitConverter.GetBytes(field));
            field = (ushort)(65001 ^ salt);
            mWBuffer.AddBytes(BitConverter.GetBytes(field));
            field = (ushort)((ushort)(RequestPackLen ^ 65001) | salt);
            mWBuffer.AddBytes(BitConverter.GetBytes(field));

            SendBytes(mWBuffer.mBuffer, RequestPackLen);
        }

        /// <summary>
        /// Closing the socket from the caller's thread unblocks a pending ReceiveFrom in run, which
        /// then sees Terminated and exits.
        /// </summary>
        public void Terminate()
        {
            Terminated = true;
            mClient.Close();
        }
    }
}
