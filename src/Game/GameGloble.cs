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

        // The battle starts afresh: the actors of an earlier battle go, nothing is selected or paused.
        public static void Initialize()
        {
            foreach (GameObject actor in ActorManager.actorList)
            {
                GameObject.Destroy(actor);
            }
            ActorManager.actorList.Clear();
            MainActor = null;
            SelectedActor = null;
            IsPause = false;
        }

        // Enters the battle scene of the map once the fight UI is loaded: a fresh battle with its
        // camera and the actors' voice player template.
        public static void EnterGameScene(byte mapID)
        {
            Debug.Log("EnterGameScene " + mapID + " " + MapList.GetMapName(mapID));
            Initialize();
            if (mainCamera == null)
            {
                mainCamera = new GameObject("MainCamera").AddComponent<MainCamera>();
            }
            mainCamera.follow = true;
            if (AudioManager.AudioPrefab == null)
            {
                AudioManager.AudioPrefab = new GameObject("AudioPrefab");
                AudioManager.AudioPrefab.AddComponent<AudioSource>();
            }
        }

        // The actor of a server object, or null.
        public static ActorController FindActor(int objID)
        {
            foreach (GameObject actorObject in ActorManager.actorList)
            {
                if (actorObject == null)
                {
                    continue;
                }
                ActorController actor = actorObject.GetComponent<ActorController>();
                if (actor != null && actor.ObjectID == objID)
                {
                    return actor;
                }
            }
            return null;
        }

        // The actor leaves the battle; its object goes at the end of the frame.
        public static void RemoveActor(int objID)
        {
            ActorController actor = FindActor(objID);
            if (actor != null)
            {
                ActorManager.actorList.Remove(actor.gameObject);
                GameObject.Destroy(actor.gameObject);
            }
        }

        // Back in a running battle after a reconnect: every actor stops its old orders until the
        // server's state arrives.
        public static void RecoverActors()
        {
            ActorManager.CanelAllActorAction();
        }

        // The battle goes on after a reconnect.
        public static void StartGameAgain()
        {
            gameState = GameState.GAME_BATTLEING;
            IsPause = false;
            myNetwork.EndConnectAgain();
        }
    }
}
