using System.Collections.Generic;
using UnityEngine;
using GUIBase;
using GUIGlobal;

namespace Game
{
    /// <summary>
    /// Client-side messages (ids 50000 up) handled after a delay, in the first frame they are due.
    /// It lives on a GameObject of the scene: gameObject.AddComponent&lt;LocalMessageLoop&gt;().
    /// </summary>
    public class LocalMessageLoop : MonoBehaviour
    {
        // Message id and the game time it is due.
        private List<KeyValuePair<int, float>> messages = new List<KeyValuePair<int, float>>();

        public void AddMessage(int messageID, float delay)
        {
            messages.Add(new KeyValuePair<int, float>(messageID, Time.time + delay));
        }

        private void Update()
        {
            foreach (KeyValuePair<int, float> message in messages.ToArray())
            {
                if (message.Value > Time.time)
                {
                    continue;
                }
                messages.Remove(message);
                switch (message.Key)
                {
                    case 50011: // a load was running: the fight UI is tried again
                        GameGloble.myNetwork.ReadyLoadFightUI();
                        break;
                    case 50010: // the fight has ended: the end screen loads
                        if (GameGloble.capsTest != null)
                        {
                            GameGloble.capsTest.StartRecord("End");
                        }
                        UIGlobal.GameShowRoundLoad();
                        Debug.Log("FightEnd");
                        GUIConsole.PrepareLoadGUIScene("FightEnd_Anchor");
                        GUIConsole.BeginLoadScene(false);
                        break;
                    default:
                        Debug.LogWarning("Local message not handled: " + message.Key);
                        break;
                }
            }
        }
    }
}
