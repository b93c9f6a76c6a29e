// Stand-in for the Unity engine: an ICMP ping, sent through System.Net.NetworkInformation.Ping.
using System.Net.NetworkInformation;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class Ping
    {
        private volatile bool mDone;
        private volatile int mTime = -1;

        // Starts at once; isDone turns true when the answer or the failure comes.
        public Ping(string address)
        {
            System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping();
            ping.SendPingAsync(address).ContinueWith(task =>
            {
                if (task.Status == TaskStatus.RanToCompletion && task.Result.Status == IPStatus.Success)
                    mTime = (int)task.Result.RoundtripTime;
                mDone = true;
                ping.Dispose();
            });
        }

        public bool isDone
        {
            get { return mDone; }
        }

        // Round trip in milliseconds; -1 until done, and when the ping failed.
        public int time
        {
            get { return mTime; }
        }
    }
}
