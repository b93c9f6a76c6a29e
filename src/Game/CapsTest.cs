using System.Collections.Generic;
using UnityEngine;
using GUIGlobal;

namespace Game
{
    /// <summary>
    /// Automated test run of the client: keeps its own account and records its stages.
    /// </summary>
    public class CapsTest
    {
        public bool IsTest;
        // The account it logs in with, still encrypted, and each stage with the time it began.
        public string Account;
        public List<KeyValuePair<string, float>> Stages = new List<KeyValuePair<string, float>>();

        public void SaveAccount()
        {
            Account = UILoginGlobal.GUIID;
        }

        public void StartRecord(string tag)
        {
            Stages.Add(new KeyValuePair<string, float>(tag, Time.time));
            Debug.Log("CapsTest " + tag);
        }
    }
}
