/*
 * Picks the fastest server line of the selected group and stores its gate address in MyConfig.
 * LoadFromString fills ServerGroups from CSV, SelectServerGroup sets NowServerGroup, and
 * FindFastSever creates a component and calls AsynPing. PingMode 0 runs one ICMP coroutine per
 * server. Any other mode gives each server a UdpResult on its own thread, which sends a status
 * request and parses the reply. Both paths write each ServerInfo.Delay and end in PingFinish,
 * whose flag Update watches to end loading and destroy the component.
 */
using System.Net;
using System.Net.Sockets;
using System;
using System.Collections;
using System.Threading;
using UnityEngine;

/// <summary>
/// Delay stays -1 until a measurement succeeds; RealGateIP and RealGatePort start as the configured
/// address and may be replaced from a UDP reply.
/// </summary>
public class ServerInfo
{
	public string ServerIP;
	public ushort ServerPort;
	public ushort UDPPort;
	public int CenterDelay;
	public int Delay;
	public string RealGateIP;
	public ushort RealGatePort;
	public uint RealOlCnt;
}

public class ServerGroup
{
	public int ID;
	public string Name;
	public string MNA_URL;
	public System.Collections.Generic.List<ServerInfo> ServerList = new System.Collections.Generic.List<ServerInfo>();
}

public class UdpResult
{
	 public byte[] mRecvData = new byte[64];
	
	 private byte mIndex;
	 private ServerInfo msInfo;	
	 private Socket mClient;
	 private EndPoint mServer;
	
	 /// <summary>
	 /// Tick count when the last request was sent; the reply handler subtracts it to get the round
	 /// trip.
	 /// </summary>
	 private long aBeginTime;
	
	 // recv Timeout
	 private int mRecvTimeout = 3000;
	  
	 public delegate void OnFinish (int ServerIndex);
	 public event OnFinish onFinish;
	
	 // 请求数据包长度 Ping数据包长度
	 private ushort RequestPackLen = 17;
	
     // read buffer
    private MyNetwork.PacketBuffer mReadBuffer = new MyNetwork.PacketBuffer(64);
	
	public bool initFinish = false;
	
	
	/// <summary>
	/// Resolves the address once, using the first DNS result for a hostname; on failure the socket
	/// is closed and initFinish stays false, which AsynPing checks before starting a thread.
	/// </summary>
	public UdpResult (byte sIndex, ServerInfo sInfo)
	{
		mIndex = sIndex;
		msInfo = sInfo;
		string strHost = sInfo.ServerIP;
		
		mClient = new Socket (AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
		mClient.ReceiveTimeout = mRecvTimeout;
		try {
			IPEndPoint ipep;
			IPAddress addr;
			if (IPAddress.TryParse (strHost, out addr)) {
				ipep = new IPEndPoint (addr, msInfo.UDPPort);
			} else {
				IPHostEntry entry = Dns.GetHostEntry (strHost);
				ipep = new IPEndPoint (entry.AddressList [0], msInfo.UDPPort);
			}

			mServer = ipep;
			initFinish = true;
		} catch {
			mClient.Close ();
			UnityEngine.Debug.LogError ("Parse address error. [" + msInfo.ServerIP + "]");
		}

	}
	
	public void run ()
	{
		msInfo.Delay = -1;
		int readLen = 0;
		int replyDelay = 0;
		int rsltDelay = -1;
		int loopCnt = 0;
		int replyCnt = 0;
		
		
		Thread.Sleep (500);
		
		// Two request and reply rounds; replies that are too short or fail the ID and size checks
		// are skipped and not counted.
		for (; loopCnt < 2; loopCnt ++) {
			try {
				QuestServerStatus ();
			} catch (Exception e) {
				// A send or receive failure, including the 3000 ms receive timeout, still reports
				// completion so the group can finish.
				if (onFinish != null) {
					onFinish (mIndex);
				}
				mClient.Close ();
				UnityEngine.Debug.Log ("Quest Fail. " + e.ToString ());
				return;	
			}
			
			try {
				readLen = mClient.ReceiveFrom (mRecvData, ref mServer);
			} catch (Exception e) {
				if (onFinish != null) {
					onFinish (mIndex);
				}
				mClient.Close ();
				UnityEngine.Debug.Log ("Recv Fail. " + e.ToString ());
				return;
			}

			if (readLen < 4) {
				continue;
			}
			
			mReadBuffer.Reset ();
			mReadBuffer.AddBytes (mRecvData, readLen);
			
			// Accepted only when the ID matches and the size field equals the number of bytes
			// received.
			if (mReadBuffer.msgID () == 0xFD6A && mReadBuffer.msgSize () == readLen) {
				
				// 计算延时
				replyDelay = UnityEngine.Mathf.RoundToInt ((float)((System.DateTime.Now.Ticks - aBeginTime) / TimeSpan.TicksPerMillisecond)) + msInfo.CenterDelay;
				// The round trip plus the configured CenterDelay; e.g. 42 ms measured with
				// CenterDelay 10 gives 52.
				replyCnt ++;
				if (rsltDelay < 0) {
					rsltDelay = replyDelay;
				} else {
					rsltDelay += replyDelay;
				}
				
				
				// 获取网关地址
				// 数据包长度4 + 包ID2 + 服务器索引1 + 在线人数4 + 服务器开启时间4 + 服务器版本4 + 登录服ip32 + 登陆服端口2 +4 + 6
				int gateIPLen = mReadBuffer.GetInt8 (9);
				if (10 + gateIPLen <= mReadBuffer.Length) {
					msInfo.RealGateIP = mReadBuffer.GetDelphiString (9);
				} else {
					msInfo.RealGateIP = string.Empty;
				}
				if (msInfo.RealGateIP.Length < 1) {
					msInfo.RealGateIP = msInfo.ServerIP;
				}
				// A zero port in the reply falls back to the configured TCP port.
				msInfo.RealGatePort = (ushort)mReadBuffer.GetInt16 (26);
				if (msInfo.RealGatePort == 0) {
					msInfo.RealGatePort = msInfo.ServerPort;
				}
				
				
				// 获取在线
				uint onlyKey = (uint)mReadBuffer.GetInt32 (28) ^ msInfo.RealGatePort;
				// The int at 28 XORed with the gate port gives a mask, which is XORed with the int
				// at 32 to give the online count.
				msInfo.RealOlCnt = (uint)(mReadBuffer.GetInt32 (32) ^ onlyKey);
			}
		}
		
		// 平均耗时
		if(rsltDelay >= 0 && replyCnt > 0)
		{
			// Integer average over received replies: 52 and 58 give 55.
			msInfo.Delay = rsltDelay / replyCnt;	
		}
		
		// 通知任务线程已经完成
		if (onFinish != null) {
			onFinish (mIndex);
		}
		mClient.Close ();
	}
	
	public void SendBytes (byte[] bytes, int len)
	{
		if (mClient == null) {
			return;	
		}
		byte[] sendBytes = new byte[len];
		for (int i = 0; i < len; i++) {
			sendBytes [i] = bytes [i];	
		}
		// Sends only the first len bytes, not the buffer's unused tail.
		mClient.SendTo (sendBytes, mServer);
	}
	
	public void QuestServerStatus ()
	{
		if (mClient == null) {
			return;	
		}
		// Taken before the packet is built, so the measured delay covers the whole exchange.
		aBeginTime = DateTime.Now.Ticks;
		// One byte larger than the 17-byte request because AddBytes keeps the last slot free.
		MyNetwork.PacketBuffer buffer = new MyNetwork.PacketBuffer((ushort)(RequestPackLen+1));
		buffer.AddBytes (BitConverter.GetBytes (RequestPackLen));
		buffer.AddBytes (BitConverter.GetBytes ((ushort)0xFD69));
		buffer.AddByte (mIndex);
		buffer.AddBytes (BitConverter.GetBytes ((ushort)0x002E));
		
		
		// 生成随机数
		System.Random r = new System.Random();
		// A fresh value each call, sent masked and combined with the size and ID in the trailing
		// fields.
		ushort randKey = (ushort)r.Next(10000, 0xFFFF);
		
		buffer.AddBytes (BitConverter.GetBytes ((ushort)(randKey ^ 0x002E)));
		buffer.AddBytes (BitConverter.GetBytes ((ushort)(RequestPackLen | 0xFD69)));
		buffer.AddBytes (BitConverter.GetBytes ((ushort)(RequestPackLen ^ randKey)));
		buffer.AddBytes (BitConverter.GetBytes ((ushort)(0xFD69 ^ randKey)));
		buffer.AddBytes (BitConverter.GetBytes ((ushort)((ushort)(RequestPackLen ^ 0xFD69) | randKey)));
		
		SendBytes (buffer.mBuffer, RequestPackLen); 
		
	}
	
	public void Terminate ()
	{
		if (mClient != null) {
			mClient.Close ();	
		}
	}

}

public class PingServer : MonoBehaviour
{
	
    static string DefaultIP;
    static ushort DefaultPort;
    /// <summary>
    /// Next server for SyncPing, which probes one line per call.
    /// </summary>
    static int NowServerIndex = 0;
    /// <summary>
    /// Milliseconds between SendThread passes; the CSV value is clamped to 5..60.
    /// </summary>
    public static byte SendInterval = 20;
    public static byte TypeOfService = 184;
    /// <summary>
    /// 0 selects ICMP pings; 1 selects the UDP status request.
    /// </summary>
    public static byte PingMode = 0;
    public static byte PackPerFrame = 10; // 每帧发送多少包
    public static System.Collections.Generic.Dictionary<int, ServerGroup> ServerGroups =
     new System.Collections.Generic.Dictionary<int, ServerGroup>();
    public static ServerGroup NowServerGroup = null;
    static float Timeout = 3.0f;
    static int PingCount = 3;
    static float PingInterval = 1.1f;
    static float StartDelay = 0.5f;
	
    static PingServer Shared = null;
    static bool PingFinished = false;
    static bool UdpFinished = false;
	
    /// <summary>
    /// Returns false both when the ID is already selected and when it is unknown; it returns true
    /// only on a change.
    /// </summary>
    public static bool SelectServerGroup (int GroupID)
    {
        if (NowServerGroup != null && NowServerGroup.ID == GroupID) {
            return false;
        }
		
        ServerGroup foundGroup;
        if (ServerGroups.TryGetValue (GroupID, out foundGroup)) {
            NowServerGroup = foundGroup;
            return true;
        }
        return false;
    }
    public static void PrepareLoadFromFile (string FileName)
    {
		
        TyBase.FileLoader.PrepareLoadFile (FileName, LoadFromString);
    }
	
    //HOST	IP	TCPPORT	UDPPORT	DELAY	OlCnt	
    public static void LoadFromString (string Src)
    {
        // Row 0 holds settings in its odd columns. Each later row is either a Group row that
        // starts a new group or a server row added to the latest group. A bad row is logged and
        // skipped without stopping the rest.
        var csv = CSVUtil.SplitCSV (Src);
        ServerInfo ThisInfo;
        ServerGroup tempGroup = null;
        for (int i = 0; i < csv.Length; ++i) {
            try {	
                if (i == 0) {
                    //Log
                    byte tempByte = byte.Parse (csv [i] [1]);
                    if (tempByte < 5) {
                        tempByte = 5;
                    }
                    if (tempByte > 60) {
                        tempByte = 60;
                    }
                    SendInterval = tempByte;
					
                    tempByte = byte.Parse (csv [i] [3]);
                    TypeOfService = tempByte;
					
                    // Ping mode
                    tempByte = byte.Parse (csv [i] [5]);
                    // Values other than 0 or 1 keep the current mode.
                    if (tempByte >= 0 && tempByte <= 1) {
                        PingMode = tempByte;
                    }
					
                    //PackPerFrame
                    tempByte = byte.Parse (csv [i] [7]);
                    PackPerFrame = tempByte;
					
                } else {
                    if (csv [i] [0] == "Group") // 读取服务器组
                    {
                        tempGroup = new ServerGroup ();
                        tempGroup.ID = int.Parse (csv [i] [1]);
                        tempGroup.Name = csv [i] [2];
                        tempGroup.MNA_URL = csv [i] [3];
						
                        // A repeated ID makes Add throw, but tempGroup already points at the new
                        // group, so the servers that follow join a group that is not in
                        // ServerGroups.
                        ServerGroups.Add (tempGroup.ID, tempGroup);
						
                    } else {
                        ThisInfo = new ServerInfo ();
                        ThisInfo.ServerIP = csv [i] [0];
                        ThisInfo.ServerPort = ushort.Parse (csv [i] [1]);
                        ThisInfo.UDPPort = ushort.Parse (csv [i] [2]);
                        // udp端口不合法时，根据tcp端口计算
                        if (ThisInfo.UDPPort == 0) {
                            // e.g. TCP port 7000 gives UDP port 17000; the cast wraps above 65535.
                            ThisInfo.UDPPort = (ushort)(ThisInfo.ServerPort + 10000);
                        }
                        ThisInfo.CenterDelay = int.Parse (csv [i] [3]);
						
						
                        ThisInfo.Delay = -1;
                        ThisInfo.RealGateIP = ThisInfo.ServerIP;
                        ThisInfo.RealGatePort = ThisInfo.ServerPort;
						
                        if (tempGroup != null) {
                            tempGroup.ServerList.Add (ThisInfo);
							
                        } else {
                            UnityEngine.Debug.LogError ("Server Not In Group. At Line:" + (i + 1));
                        }
                    }
                }
            } catch (System.Exception e) {
                UnityEngine.Debug.LogError (e.ToString ());
                UnityEngine.Debug.LogError ("Load SeverInfo Error! At Line:" + (i + 1));
				
            }
        }
    }
	
    /// <summary>
    /// Runs every frame; once either finish flag is set it ends the loading screen and destroys the
    /// shared object, and the UDP path also lists each line's delay.
    /// </summary>
    void Update ()
    {
        if (UdpFinished) {
            NGUIDebug.Clear ();
            for (int i = 0; i < NowServerGroup.ServerList.Count; i++) {
                NGUIDebug.Log (string.Format ("S{0}: {1}", i + 1, NowServerGroup.ServerList [i].Delay));
            }
        }
		
        if (PingFinished || UdpFinished) {
            GUIGlobal.UIGlobal.GameLoadEnd ();
            if (Shared) {
                Destroy (Shared.gameObject);
            }
        }
    }
	
	
    /*
	 * 测试连接线路方法
	 */
    public static void FindFastSever (string ThisDefaultIP, ushort ThisDefaultPort)
    {
        if (Shared == null) {
            // Created once and reused by later calls.
            Shared = new GameObject ("ServerList").AddComponent<PingServer> ();
			
			
        }
        DefaultIP = ThisDefaultIP;
        DefaultPort = ThisDefaultPort;
        Shared.AsynPing ();
		
    }
	
    /// <summary>
    /// A first line under 100 ms wins at once. Otherwise the lowest non-negative Delay wins, and
    /// ties keep the earlier line; e.g. delays -1, 120, 90 pick the third. With nothing measured,
    /// the default address given to FindFastSever is used.
    /// </summary>
    static void PingFinish ()
    {
        if(NowServerGroup == null)
		{
			return ;	
		}
        ServerInfo FastestServer = null;
        for (int i = 0; i < NowServerGroup.ServerList.Count; ++i) {
            if (NowServerGroup.ServerList [i].Delay >= 0) {
                
                if (i == 0 && NowServerGroup.ServerList [i].Delay < 100) {
                    // 认为我运气好，第一条线路就是最快的
                    FastestServer = NowServerGroup.ServerList [i];
                    break;
                }
                
                if (FastestServer != null) {
                    if (NowServerGroup.ServerList [i].Delay < FastestServer.Delay) {
                        FastestServer = NowServerGroup.ServerList [i];	
                    }
                } else {
                    FastestServer = NowServerGroup.ServerList [i];	
                }
            }
        }
		
        if (FastestServer != null) {
            // 已选出 
            MyConfig.Info.ServerHost = FastestServer.RealGateIP;
            MyConfig.Info.ServerPort = FastestServer.RealGatePort;
        } else {
			// 全部超时, 则选择默认
            MyConfig.Info.ServerHost = DefaultIP;
            MyConfig.Info.ServerPort = DefaultPort;
        }
		
        if (PingMode == 0) {
            PingFinished = true;
        } else {
            UdpFinished = true;
        }
    }

    static void SyncPing ()
    {
        if (NowServerGroup == null || NowServerGroup.ServerList.Count == 0) {
            PingFinish ();
            return;
        }
        Ping ThisPing = new Ping (NowServerGroup.ServerList [NowServerIndex].ServerIP);
        float startTime = Time.time;
        while (!ThisPing.isDone) {
            if (Time.time - startTime > Timeout) {
                break;
            }
        }
        // A failed ping time stays negative and gets no CenterDelay added.
        NowServerGroup.ServerList [NowServerIndex].Delay = ThisPing.time;
        if (ThisPing.time >= 0) {
            NowServerGroup.ServerList [NowServerIndex].Delay +=
		NowServerGroup.ServerList [NowServerIndex].CenterDelay;
        }
        NGUIDebug.Log (string.Format ("S{0}: {1}", NowServerIndex + 1, NowServerGroup.ServerList [NowServerIndex].Delay));
		
        NowServerIndex++;
        if (NowServerIndex >= NowServerGroup.ServerList.Count) {
            PingFinish ();
            return;
        }
    }
	
	
    //-------------------- async ping-------------------
    bool[] AsynPingResults;
    bool AsynPingInterrupt;

    /*
     * 线程方式的ping
     */
    public void AsynPing ()
    {
        if (NowServerGroup.ServerList.Count == 0) {
            // 无线路可选
            return;
        }
		
        // One flag per line; both paths mark entries here and finish once every entry is set.
        AsynPingResults = new bool[NowServerGroup.ServerList.Count];
        AsynPingInterrupt = false;
		
        if (PingMode == 0) {
            //ICMP
            PingFinished = false;
            for (int i = 0; i < NowServerGroup.ServerList.Count; ++i) {
                NowServerGroup.ServerList [i].Delay = -1;
                StartCoroutine (AsynPingOneAddress (i, NowServerGroup.ServerList [i], i * StartDelay));
            }
        } else {
            //UDP
            UdpFinished = false;
            Thread[] UdpThreads = new Thread[NowServerGroup.ServerList.Count];
            for (int i = 0; i < NowServerGroup.ServerList.Count; i++) {
                // The byte cast limits line indexes to 0..255.
                UdpResult udpWorker = new UdpResult ((byte)i, NowServerGroup.ServerList [i]);
                if (udpWorker.initFinish) {
                    udpWorker.onFinish += OnFinish;
                    UdpThreads [i] = new Thread (udpWorker.run);
                } else {
                    // No thread will report this line: count it as done.
                    OnFinish (i);
                }
            }
            for (int i = 0; i < UdpThreads.Length; i++) {
                if (UdpThreads [i] != null) {
                    UdpThreads [i].Start ();
                }
            }
        }
    }

    public void OnFinish (int ServerIndex)
    {
        // Called from worker threads, so PingFinish and its MyConfig writes run on whichever
        // thread reports last.
        if (ServerIndex < 0 || ServerIndex >= NowServerGroup.ServerList.Count) {
            return;	
        }
        // Worker threads may finish together: one at a time, so only the last one selects.
        lock (AsynPingResults) {
            AsynPingResults [ServerIndex] = true;
            for (int i = 0; i < NowServerGroup.ServerList.Count; i++) {
                if (AsynPingResults [i] == false) {
                    return;	
                }
            }
            PingFinish ();	
        }
    }
	
    //---------------------Coroutine------------------
    //core
    IEnumerator AsynPingOneAddress (int SeverIndex, ServerInfo ThisServerInfo, float StartDelay)
    {
        // Staggered starts: line i waits i * 0.5 s.
        yield return new WaitForSeconds (StartDelay);
        float TotalPingTime = 0;
        for (int i = 0; i < PingCount; ++i) {
            Ping ThisPing = new Ping (ThisServerInfo.ServerIP);
            float startTime = Time.time;
            // Polls every 0.1 s for up to Timeout seconds; an unfinished or failed ping is counted
            // below as 2000.
            while (!ThisPing.isDone) {
                if (Time.time - startTime > Timeout) {
                    break;
                }
                yield return new WaitForSeconds (0.1f);
            }
            Debug.Log ("Ping:" + ThisServerInfo.ServerIP + "  Time:" + ThisPing.time.ToString ("f4"));
			
            if (ThisPing.time >= 0) {
                TotalPingTime += ThisPing.time;
            } else {
                // 无效的ping, 2000毫秒
                TotalPingTime += 2000;
            }
            if (i < PingCount - 1) {
                yield return new WaitForSeconds (PingInterval);
            }
        }
        // Average over PingCount tries plus CenterDelay; e.g. 40, 2000 and 60 with CenterDelay 10
        // give 10 + 700 = 710.
        NowServerGroup.ServerList [SeverIndex].Delay = ThisServerInfo.CenterDelay + Mathf.FloorToInt (TotalPingTime / PingCount);
        AsynPingFinsh (SeverIndex);
    }
    void AsynPingFinsh (int SeverIndex)
    {
        if (AsynPingInterrupt) {
            return;
        }
        AsynPingResults [SeverIndex] = true;
        NGUIDebug.Log (string.Format ("S{0}: {1}", SeverIndex + 1, NowServerGroup.ServerList [SeverIndex].Delay));
        // A line at 80 or under ends the search at once and stops the other coroutines; otherwise
        // PingFinish waits until every line has reported.
        if (NowServerGroup.ServerList [SeverIndex].Delay > 80) {
            for (int i = 0; i < NowServerGroup.ServerList.Count; ++i) {
                if (AsynPingResults [i] == false) {
                    return;
                }
            }
        } else {
            StopAllCoroutines ();
        }
        PingFinish ();
    }
}
