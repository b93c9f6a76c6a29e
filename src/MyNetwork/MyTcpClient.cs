/*
 * Wraps a SocketThread that runs on its own thread and passes its connection events on to callers,
 * while the caller's side drains the bytes it receives. The constructor creates a shared read
 * buffer and hands it, with the static mReadLocker, to the SocketThread. It then subscribes to
 * that thread's events and starts its Run loop at once, so Connect only switches the loop's state.
 * Incoming bytes flow from the socket thread into mReadBuffer, and ReadMessage moves them into the
 * caller's buffer under the same lock. Events passed on from the socket thread run on that thread,
 * not on the caller's.
 */
using UnityEngine;
using Game;
using System.Threading;
using System.Net;

namespace MyNetwork
{
    class MyTcpClient
    {
        private Thread mThread;

        private SocketThread mST;

        private PacketBuffer mReadBuffer;
        /// <summary>
        /// Static and shared with SocketThread, which locks it when appending received bytes or
        /// resetting; ReadMessage locks it while moving bytes out.
        /// </summary>
        public static readonly object mReadLocker = new object();

        public event OnNotifyEventWithStatus onProcessMessage;

        public event OnNotifyEvent onConnected;
        public event OnNotifyEvent onConnAgainBegin;
        public event OnNotifyEvent onConnAgainEnd;
        public event OnNotifyEvent onConnectFailed;
        public event OnNotifyEvent onConnAgainFailed;
        public event OnDisconnected onDisconnected;

        public MyTcpClient( string operatingSystem )
        {
            mReadBuffer = new PacketBuffer(32800);

            mST = new SocketThread(mReadBuffer, operatingSystem, Application.persistentDataPath, MyTcpClient.mReadLocker);

            mST.onConnected += OnConnected;
            mST.onConnAgainBegin += OnConnAgainBegin;
            mST.onConnAgainEnd += OnConnAgainEnd;
            mST.onConnectFailed += OnConnectFailed;
            mST.onConnAgainFailed += OnConnAgainFailed;            
            mST.onDisconnected += OnDisconnected;

            mThread = new Thread(new ThreadStart(mST.Run));
            mThread.Start();
        }

        /// <summary>
        /// Each of these handlers is called on the socket thread and forwards to subscribers only
        /// when any are attached.
        /// </summary>
        private void OnConnected()
        {
            if (this.onConnected != null)
                this.onConnected();
        }

        private void OnConnAgainBegin()
        {
            if (this.onConnAgainBegin != null)
                this.onConnAgainBegin();
        }

        private void OnConnAgainEnd()
        {
            if (this.onConnAgainEnd != null)
                this.onConnAgainEnd();
        }

        private void OnConnectFailed()
        {
            if (this.onConnectFailed != null)
                this.onConnectFailed();
        }

        private void OnConnAgainFailed()
        {
            if (this.onConnAgainFailed != null)
                this.onConnAgainFailed();
        }

        private void OnDisconnected(bool showAround )
        {
            if (this.onDisconnected != null)
                this.onDisconnected(showAround);
        }

        /// <summary>
        /// False while no socket is open, and also while the loop is in any state other than
        /// connected.
        /// </summary>
        public bool Connected()
        {
            return (mST != null) && mST.Connected();
        }

        public void Connect( string Host, int Port)
        {
            mST.Connect(Host, Port);
        }

        /// <summary>
        /// Reconnect and Disconnect map to Resume and Pause; the socket loop does the actual close
        /// and redial.
        /// </summary>
        public void Reconnect()
        {
            mST.Resume();
        }

        public void Disconnect()
        {
            mST.Pause();
        }

        public void EndThread()
        {
            mST.Exit();
        }

        public void Send(PacketBuffer packet)
        {
            mST.Send(packet);
        }

        public void Send(byte[] bytes)
        {
            mST.Send(bytes);
        }

        public void AddMessage(byte[] buffer)
        {           
            if (!mReadBuffer.AddBytes(buffer, buffer.Length))
            {
                Debug.LogWarning(string.Format("Read buffer is full. {0}/{1}", buffer.Length, mReadBuffer.Length));
            }
        }

        /// <summary>
        /// Does nothing when no bytes are pending. If the pending bytes exceed the caller's free
        /// space (Volume minus Length), onProcessMessage subscribers are called with false before
        /// the copy is tried. On success the shared buffer is reset inside the lock, so the same
        /// bytes are not delivered twice. On failure the bytes stay put and onDisconnected(true) is
        /// raised on the calling thread.
        /// </summary>
        public void ReadMessage(ref PacketBuffer buffer)
        {
            bool success = false;

            if (mReadBuffer.Length == 0)
                return;

            if ((mReadBuffer.Length > buffer.Volume - buffer.Length) && this.onProcessMessage != null)
            {
                this.onProcessMessage(false);
            }

            lock(mReadLocker)
            {                
                success = buffer.AddBuffer(mReadBuffer);

                if (success)
                    mReadBuffer.Reset();
            }

            if (!success)
            {
                Debug.LogWarning("Message buffer is full.");

                OnDisconnected(true);
            }
        }

        public void SetUseMNA(bool use)
        {
            mST.useMNA = use;
        }

        public bool IsVailidIP(string strIP)
        {
            IPAddress ip = null;
            return IPAddress.TryParse(strIP, out ip);
        }
    }
}
