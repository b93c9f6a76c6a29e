using System;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// The program's start object.
    /// </summary>
    public class GameMain : MonoBehaviour
    {
        public static GameMain gamemain;
        public static GameMain shared;

        // Handshake key ^ 588, set by HandleHandsShake.
        public static int TimeError;

        public TheAreaVersion AreaVersion;

        void Awake()
        {
            throw new NotImplementedException();
        }

        void Start()
        {
            throw new NotImplementedException();
        }

        void Update()
        {
            throw new NotImplementedException();
        }

        public void SaveAccount()
        {
            throw new NotImplementedException();
        }

        public void DelayCall(Action call, float delay)
        {
            throw new NotImplementedException();
        }
    }
}
