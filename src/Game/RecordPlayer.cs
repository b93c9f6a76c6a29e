using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// Feeds a recording's messages to the network at the pace they came, then ends the replay.
    /// </summary>
    public class RecordPlayer : MonoBehaviour
    {
        // The socket thread empties its buffer when it takes the pause of PlayRecord (it looks
        // every 0.1 s), so the feed begins this much later.
        private const float StartDelay = 0.5f;

        // Each message with its time in ms from the start of the recording.
        public List<KeyValuePair<int, byte[]>> Messages = new List<KeyValuePair<int, byte[]>>();

        private float startTime;
        private int next;

        private void Start()
        {
            startTime = Time.time + StartDelay;
        }

        // A frame after the last message the network has taken it in: the replay ends and the
        // network connects again.
        private void Update()
        {
            if (next == Messages.Count)
            {
                GameRecorder.Playing = false;
                GameGloble.myNetwork.EndPlayRecord();
                Destroy(gameObject);
                return;
            }
            while (next < Messages.Count && Messages[next].Key <= (Time.time - startTime) * 1000)
            {
                GameGloble.myNetwork.AddMessage(Messages[next].Value);
                next++;
            }
        }
    }
}
