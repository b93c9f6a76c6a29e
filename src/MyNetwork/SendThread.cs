/*
 * Drains a shared outgoing queue onto a socket from a background loop. Send calls append packets
 * under a lock object supplied by the caller. Run wakes every PingServer.SendInterval
 * milliseconds, queues a ping packet at most once a second, then moves up to 1024 queued bytes
 * into a local array and sends them.
 */
using System;
using System.Threading;
using System.Security.Cryptography;
using System.Net.Sockets;

namespace MyNetwork
{
	internal class SendThread
	{
		/// <summary>
		/// Holds at most 8191 bytes; Send does not check the append result, so a packet that would
		/// overflow is not queued.
		/// </summary>
		private PacketBuffer mWriteBuffer;
		private object mLocker;
		private bool bTerminated;
		private Socket mSocket;	
		private int mLastPingTime = 0;	

		public SendThread (object Locker)
		{
			mWriteBuffer = new PacketBuffer(8192);
			mLocker = Locker;
		}
		
		public void SetNormalSocket (Socket s)
		{
			// Resetting under the lock drops anything queued for the previous socket.
			mSocket = s;
			lock (mLocker) {
				mWriteBuffer.Reset ();
			}
		}
		
		public void Terminate ()
		{
			bTerminated = true;
		}
		
		public void SetUseMNA (bool uMNA)
		{
		}

		public void Send (PacketBuffer packet)
		{
			lock (mLocker) {
                mWriteBuffer.AddBuffer (packet);
            }
		}

		public void Send (byte[] bytes)
		{
			lock (mLocker) {
				mWriteBuffer.AddBytes (bytes);
			}
		}

		public void SendPingPacket(int currTick)
		{
			ushort ping = 0;
			if (Game.GameGloble.myNetwork.pingValue > 0) {
				ping = (ushort)Game.GameGloble.myNetwork.pingValue;	
			}
			PacketBuffer buff = new PacketBuffer (16);
			// Size 10, ID 3, four-byte tick and two-byte ping add up to the 10 bytes named in the
			// size field.
			buff.AddBytes (BitConverter.GetBytes ((ushort)10));
			buff.AddBytes (BitConverter.GetBytes ((ushort)3));
			buff.AddBytes (BitConverter.GetBytes (currTick));
			buff.AddBytes (BitConverter.GetBytes (ping));
			Send(buff);
		}

		public void Run ()
		{
			int count = 0;
			byte[] bytes = new byte[1024];
			
			while (!bTerminated) {
				try {
					Thread.Sleep (PingServer.SendInterval);
					
					if(mSocket == null || mSocket.Connected == false)
					{
						continue;	
					}

					// Milliseconds since local midnight; when the value wraps past midnight, the
					// last ping time is reset so pings resume.
					int currTick = (int)(DateTime.Now.TimeOfDay.Ticks / TimeSpan.TicksPerMillisecond);
					if(currTick < mLastPingTime)
					{
						mLastPingTime = 0;	
					}
					if(currTick - mLastPingTime>= 1000)
					{
						mLastPingTime = currTick;
						SendPingPacket(currTick);	
					}

					if (mWriteBuffer.Length < 1) {
						continue;	
					}
					// Copying and removal share one lock so no Send can land between them; the
					// socket write happens after the lock is released.
					lock (mLocker) {
						count = mWriteBuffer.FillToBytes (bytes, bytes.Length);
						mWriteBuffer.RemoveBytes (count);
					}
					
                    if (mSocket != null)
                    {
                        mSocket.Send(bytes, count, System.Net.Sockets.SocketFlags.None);
					}
					
				} catch (Exception e) {
					// Any failure discards everything still queued.
					lock (mLocker) {
						mWriteBuffer.Reset ();
					}
					UnityEngine.Debug.LogError (e.ToString ());
				}

			}
		}
		
	}
}
