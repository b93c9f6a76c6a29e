using System;

namespace Game
{
    /// <summary>
    /// Automated test run of the client: keeps its own account and records its stages.
    /// </summary>
    public class CapsTest
    {
        public bool IsTest;

        public void SaveAccount()
        {
            throw new NotImplementedException();
        }

        public void StartRecord(string tag)
        {
            throw new NotImplementedException();
        }
    }
}
