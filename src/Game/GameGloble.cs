using System;
using UnityEngine;
using GameEngine;
using UDPTest;

namespace Game
{
    /// <summary>
    /// The client's global state.
    /// </summary>
    public static class GameGloble
    {
        public static GameNetwork myNetwork;
        public static UDPTestServer myUDPTest;
        public static Crypt crypt;
        public static CapsTest capsTest;
        public static LocalMessageLoop localMessageLoop;
        public static View myView;

        public static GameState gameState;
        public static PlayerInfo PlayerInfo = new PlayerInfo();
        public static ActorData ActorData = new ActorData();

        public static byte RoomSeatID;
        public static string RoomCopyCamp;
        public static bool JudgMode;
        public static bool IsPause;
        public static uint GameTime;
        public static int NowTextureQuality;

        public static int MainActorID;
        public static ActorController MainActor;
        public static ActorController SelectedActor;
        public static MainCamera mainCamera;
        public static Shader ActorShader;

        public static void Initialize()
        {
            throw new NotImplementedException();
        }

        public static void EnterGameScene(byte mapID)
        {
            throw new NotImplementedException();
        }

        public static ActorController FindActor(int objID)
        {
            throw new NotImplementedException();
        }

        public static void RemoveActor(int objID)
        {
            throw new NotImplementedException();
        }

        public static void RecoverActors()
        {
            throw new NotImplementedException();
        }

        public static void StartGameAgain()
        {
            throw new NotImplementedException();
        }
    }
}
