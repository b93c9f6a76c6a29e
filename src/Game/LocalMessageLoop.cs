using System;

namespace Game
{
    /// <summary>
    /// Client-side messages (ids 50000 up) handled after a delay.
    /// </summary>
    public class LocalMessageLoop
    {
        public void AddMessage(int messageID, float delay)
        {
            throw new NotImplementedException();
        }
    }
}
