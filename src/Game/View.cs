using System.Collections.Generic;
using UnityEngine;
using MyNetwork;
using GUIGlobal;

namespace Game
{
    /// <summary>
    /// Plays the replay stream that a spectator receives, segment by segment: a segment holds
    /// records, each an i32 time in ms from the view's start and a battle message as it came (as
    /// in a recording file). A record goes to the view buffer BeginDelayTime ms after its time.
    /// The watching screen adds the view to a GameObject: AddComponent&lt;View&gt;(); it is
    /// GameGloble.myView while it lives.
    /// </summary>
    public class View : MonoBehaviour
    {
        public int BeginDelayTime;

        private List<KeyValuePair<int, byte[]>> records = new List<KeyValuePair<int, byte[]>>();
        private float startTime;
        private bool ended;

        private void Awake()
        {
            startTime = Time.time;
            GameGloble.myView = this;
        }

        // Objects shown.
        public void AddViewShowSeg(PacketBuffer message)
        {
            AddRecords(message);
        }

        // Actions.
        public void AddViewActSeg(PacketBuffer message)
        {
            AddRecords(message);
        }

        // The stream has ended: what is queued still plays, then the end is shown.
        public void ViewEnd(PacketBuffer message)
        {
            ended = true;
        }

        private void AddRecords(PacketBuffer message)
        {
            int offset = GameCommon.commMsgSize;
            while (offset < message.msgSize())
            {
                ushort size = (ushort)message.GetInt16(offset + 4);
                records.Add(new KeyValuePair<int, byte[]>(message.GetInt32(offset), message.GetBytes(offset + 4, size)));
                offset += 4 + size;
            }
        }

        private void Update()
        {
            while (records.Count > 0 && records[0].Key + BeginDelayTime <= (Time.time - startTime) * 1000)
            {
                GameGloble.myNetwork.AddViewMessage(records[0].Value);
                records.RemoveAt(0);
            }
            if (ended && records.Count == 0)
            {
                UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(3350));
                Destroy(gameObject);
            }
        }
    }
}
