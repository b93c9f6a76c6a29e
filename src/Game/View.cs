using System;
using MyNetwork;

namespace Game
{
    /// <summary>
    /// Plays the replay stream that a spectator receives, segment by segment.
    /// </summary>
    public class View
    {
        public int BeginDelayTime;

        public void AddViewShowSeg(PacketBuffer message)
        {
            throw new NotImplementedException();
        }

        public void AddViewActSeg(PacketBuffer message)
        {
            throw new NotImplementedException();
        }

        public void ViewEnd(PacketBuffer message)
        {
            throw new NotImplementedException();
        }
    }
}
