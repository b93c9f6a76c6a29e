/*
 * Keeps a game client's TCP connection in step with an explicit status machine. The wrapped
 * MyTcpClient reports connects, reconnects, failures and drops through callbacks that only set
 * netStatus; Update then acts on that status, sending the handshake, retrying, showing or closing
 * the loading UI, and reading and processing incoming messages. Base and view data sit in two
 * PacketBuffers that are cleared on every disconnect or reconnect. The flags loginPassed,
 * isConnected, manualLogout and isRecord are shared between the callbacks, Update and the public
 * connect, replay and single-game calls.
 */
using System;
using MyNetwork;
using GUIGlobal;

namespace Game
{
    public partial class GameNetwork
    {
		public const ushort GameVersion = 46;

		public static int testObject = 0;

    	bool loginPassed;
		public bool LoginPassed
		{
			get
			{
				return this.loginPassed;
			}
		}

		/// <summary>
		/// Caps consecutive failed reconnects in Update; the tenth consecutive failure stops
		/// retrying, because the count reaches 10 and the next check fails.
		/// </summary>
		const int maxConnectCount = 10;

        public void ConnectServer(string Host, int Port)
        {
            this.tcpClient.Connect(MyConfig.Info.ServerHost, Port);
        }

        public void ReconnectServer()
        {
			UIGlobal.GameShowRoundLoad();

            this.tcpClient.Reconnect();
        }

        public void Disconnect(bool end)
        {
            if (end)
            {
                this.tcpClient.EndThread();
            }
            else
            {
                this.tcpClient.Disconnect();
            }
            // Both buffers are emptied so a later connection never processes partial data from
            // this one, and login must pass again before Connected reports true.
            this.baseMessageBuf.Reset();
			this.viewMessageBuf.Reset();

			this.loginPassed = false;
        }

        //主动退出后不需要重连
        public void Disconnect(bool end, bool logout)
        {
            if (logout)
            {
                // Read once by the IsConnAgainEnd step of Update, which then clears it and skips
                // marking the session as reconnected.
                this.manualLogout = true;
            }
            this.Disconnect(end);
        }

        public bool Connected()
        {
            // A live socket alone is not enough: status IsConnected with loginPassed false still
            // returns false.
            return (this.netStatus == NetworkStatus.IsConnected || this.netStatus == NetworkStatus.IsConnAgainEnd || 
                this.netStatus == NetworkStatus.IsConnKeeping) && this.loginPassed;
        }

		private int lastDisconnectTick;
		public int LastDisconnectTick
		{
			get
			{
				return this.lastDisconnectTick;
			}
		}

		public bool RemoteOk
		{
			get
			{
				// Tracks the socket only, set by the connect callbacks and cleared on disconnect,
				// unlike Connected, which also needs a passed login.
				return this.isConnected;
			}
		}

        private NetworkStatus netStatus;
        MyTcpClient tcpClient;

        private bool AlreadySync;
        private uint lastSyncBeginTime;
        private uint SyncFrameCnt;
        private uint lastSyncBeginTick;
        private uint lastSyncKey;
        public uint EncryptKey;
        public ushort DynamicKey;
        static UnityEngine.Vector3 tmpPos = new UnityEngine.Vector3();

        private PacketBuffer netMessage;

        //-----------
        //base包接收操作
        private PacketBuffer baseMessageBuf;
        //view包接收操作
        private PacketBuffer viewMessageBuf;

        private object SyncTimeLocker = new object();
        //-----------

        bool isConnected;
        bool isLoaded;
		private bool connectAgain;
        int connectCount;

        private bool receivedStartGame = false;
        private bool receivedActorData = false;

		private bool manualLogout = false;

		private bool isRecord = false;

        private bool RecordMessage = true;
		private string CreateRoleName = string.Empty;

		public bool viewStarted = false;

		public bool isSingleGame = false;

        public string operatingSystem = "Unknown";

        public int pingValue = -1;
        public int pingGameValue = -1;

        public static TyBase.NormalEvent OnGameEnd;
        public static TyBase.IntEvent OnObjectShow;
        public TyBase.IntEvent OnActorBackHome;
        public TyBase.IntEvent OnMainActorBeenAttacked;
        public static TyBase.IntEvent OnObjectDead;
        public static TyBase.IntEvent OnActorDead;
        public static TyBase.IntEvent OnGetMoney;

        /// <summary>
        /// Trims the reported OS name at its first slash and drops the character before it. For
        /// example, "Name 1 / x" has '/' at index 7, so Substring(0, 6) gives "Name 1". A slash at
        /// index 0 leaves the name untouched.
        /// </summary>
        public GameNetwork()
        {
            this.netStatus = NetworkStatus.IsConnIdle;
            operatingSystem = UnityEngine.SystemInfo.operatingSystem;
            int index = operatingSystem.IndexOf('/');
            if (index > 0)
            {
                operatingSystem = operatingSystem.Substring(0, index - 1);
            }
            this.tcpClient = new MyTcpClient(this.operatingSystem);
            // Every callback below only changes fields; the real work waits for the next Update,
            // which reads the new netStatus.
            this.tcpClient.onProcessMessage += new MyNetwork.OnNotifyEventWithStatus(this.ProcessMessage);
            this.tcpClient.onConnected += new MyNetwork.OnNotifyEvent(this.OnConnected);
            this.tcpClient.onConnAgainBegin += new MyNetwork.OnNotifyEvent(this.OnConnAgainBegin);
            this.tcpClient.onConnAgainEnd += new MyNetwork.OnNotifyEvent(this.OnConnAgainEnd);
            this.tcpClient.onConnectFailed += new MyNetwork.OnNotifyEvent(this.OnConnectFailed);
            this.tcpClient.onConnAgainFailed += new MyNetwork.OnNotifyEvent(this.OnConnAgainFailed);
            this.tcpClient.onDisconnected += new MyNetwork.OnDisconnected(this.OnDisconnected);
            this.baseMessageBuf = new PacketBuffer(65535);
            this.viewMessageBuf = new PacketBuffer(10240);
        }

        public void PlayRecord()
        {
            // Disconnecting without ending the client lets the drop callback run; with isRecord
            // set, Update then moves IsDisconnNoAround to IsPlayRecord.
            this.Disconnect(false);
            this.isRecord = true;
        }

        public void EndPlayRecord()
        {
            this.isRecord = false;
            // Back where replays are chosen, out of any room and battle.
            GameGloble.gameState = GameState.GAME_LOGIN;
            this.ConnectServer(MyConfig.Info.ServerHost, MyConfig.Info.ServerPort);
        }

        public void PlaySingleGame()
        {
            isSingleGame = true;
            // The current status is saved so that EndSingleGame can restore it. Calling
            // EndSingleGame without PlaySingleGame restores the default NetworkStatus value.
            this.LastConnectStatus = this.netStatus;
            this.netStatus = NetworkStatus.IsPlaySingleGame;
        }
        public void EndSingleGame()
        {
            this.netStatus = this.LastConnectStatus;
            isSingleGame = false;
        }
        public NetworkStatus LastConnectStatus;

        public void EndConnectAgain()
        {
            this.connectAgain = false;
            UIGlobal.CloseRoundLoad();
			this.RecordMessage = true;
        }

        public void Update()
        {
            switch (this.netStatus)
            {
                case NetworkStatus.IsConnKeeping:
                    // Incoming bytes go into the base buffer before ProcessMessage(false) consumes
                    // them. The second pass with true runs only in JudgMode.
                    this.tcpClient.ReadMessage(ref this.baseMessageBuf);
                    this.ProcessMessage(false);
					if(GameGloble.JudgMode)
					{
						this.ProcessMessage(true);
					}
					GameGloble.myUDPTest.ProcessResult();
                    break;
                case NetworkStatus.IsConnected:
                    // A fresh connection sends one handshake, clears the retry count and then
                    // stays in IsConnKeeping, so this case runs once per connect.
                    this.AlreadySync = false;
                    this.SendHandsShake();

                    this.connectCount = 0;
                    this.netStatus = NetworkStatus.IsConnKeeping;
                    break;
                case NetworkStatus.IsConnAgainBegin:
                    this.loginPassed = false;
                    // Going to IdLe leaves Update doing nothing until the client's next callback
                    // sets a new status.
                    this.netStatus = NetworkStatus.IsConnIdle;
                    break;
                case NetworkStatus.IsConnAgainEnd:
                    this.AlreadySync = false;
                    UIGlobal.CloseRoundLoad();
                    // Data buffered before the drop is thrown away so the reconnected stream
                    // starts clean.
                    this.baseMessageBuf.Reset();
					this.viewMessageBuf.Reset();
					if(this.manualLogout)
					{
						this.manualLogout = false;
					}
					else if(this.isLoaded)
					{
							// Marks a resumed session; EndConnectAgain clears this and closes the
							// loading UI.
							this.connectAgain = true;
					}
                    //向服务器发送握手数据包	2011-06-09
                    this.SendHandsShake();

                    this.connectCount = 0;
                    this.netStatus = NetworkStatus.IsConnKeeping;
                    break;
                case NetworkStatus.IsConnFailed:
                    this.loginPassed = false;
                    this.netStatus = NetworkStatus.IsConnIdle;
                        UIGlobal.UIEnable = true;
                        UIGlobal.CloseRoundLoad();
                        UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(98));
                    break;
                case NetworkStatus.IsConnAgainFailed:
                    this.loginPassed = false;
                    this.netStatus = NetworkStatus.IsConnIdle;
                    // Counts failures since the last successful connect. A retry happens only
                    // while under the cap and while isLoaded holds. Giving up clears isLoaded, so
                    // later failures also go straight to the notice.
                    this.connectCount++;
                    if (this.connectCount < maxConnectCount && this.isLoaded)
                    {
                        this.tcpClient.Reconnect();
                    }
                    else
                    {
                        this.isLoaded = false;
                            UIGlobal.CloseRoundLoad();
                            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(98));
                    }
                    break;
                case NetworkStatus.IsDisconnected:
                    this.loginPassed = false;
                    this.AlreadySync = false;
                    // Sends a visible drop through the retry path above on the next Update, with
                    // the loading UI already shown.
                    this.netStatus = NetworkStatus.IsConnAgainFailed;
                    UIGlobal.GameShowRoundLoad();
                    
                    GameGloble.myUDPTest.Broken();
                    break;
				case NetworkStatus.IsDisconnNoAround:
					this.loginPassed = false;
					this.AlreadySync = false;
					// A drop caused by PlayRecord leads into replay reading instead of idling.
					if(this.isRecord)
					{
						this.netStatus = NetworkStatus.IsPlayRecord;
					}
					else
					{
						this.netStatus = NetworkStatus.IsConnIdle;
					}
					break;
                case NetworkStatus.IsPlayRecord:
                    // Replay and single-game modes only read and process base messages, with no
                    // view pass and no UDP result step.
                    this.tcpClient.ReadMessage(ref this.baseMessageBuf);
                    this.ProcessMessage(false);
                    break;
                case NetworkStatus.IsPlaySingleGame:
                    this.tcpClient.ReadMessage(ref this.baseMessageBuf);
                    this.ProcessMessage(false);
                    break;
                default:
                    break;
            }
        }

        private void OnConnected()
        {
            this.netStatus = NetworkStatus.IsConnected;
            this.isConnected = true;
        }

        private void OnConnAgainBegin()
        {
			this.RecordMessage = false;
            this.netStatus = NetworkStatus.IsConnAgainBegin;
        }

        private void OnConnAgainEnd()
        {
            this.netStatus = NetworkStatus.IsConnAgainEnd;
            this.isConnected = true;
        }

        private void OnConnectFailed()
        {
            this.netStatus = NetworkStatus.IsConnFailed;
        }

        private void OnConnAgainFailed()
        {
            this.netStatus = NetworkStatus.IsConnAgainFailed;
        }
        
        private void OnDisconnected(bool showAround)
        {
            if (showAround)
            {
                // With a hook warning up, a drop that would show the loading UI takes the quiet
                // path instead.
                if(UIGlobal.IsHookWarning) 
				{
					this.netStatus = NetworkStatus.IsDisconnNoAround;
				}
				else
				{
					this.netStatus = NetworkStatus.IsDisconnected;
				}
            }
            else
            {
                this.netStatus = NetworkStatus.IsDisconnNoAround;
            }
            // The tick is stored only on a drop from a connected state, so repeated drop callbacks
            // keep the time of the first one. Environment.TickCount is in milliseconds.
            if (this.isConnected)
            {
                this.lastDisconnectTick = System.Environment.TickCount;
            }
            this.isConnected = false;
            UIGlobal.UIEnable = true;
        }

        public void AddMessage(byte[] buffer)
        {
            this.tcpClient.AddMessage(buffer);
        }

		public void AddViewMessage(byte[] buffer)
		{
            // A failed append empties the whole view buffer, losing all queued view data, not just
            // this chunk.
            if (!this.viewMessageBuf.AddBytes(buffer))
            {
                this.viewMessageBuf.Reset();
                UnityEngine.Debug.Log("View Message Add Failed.");
            }
            else if(!this.viewStarted)
			{
				// Set by the first successful append and not cleared anywhere in this class part.
				this.viewStarted = true;
			}
		}

		public void ResetMessage()
		{
			// Clears both buffers without touching connection status or login flags.
			this.baseMessageBuf.Reset();
			this.viewMessageBuf.Reset();
		}
    }
}
