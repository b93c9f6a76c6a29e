/*
 * Sets up the client when the scene starts and keeps it running each frame. Awake stores this
 * object in the static fields and adds the local message loop. Start queues the CSV tables and the
 * server list for loading, then loads the config. Only when the config load calls back does
 * OnLoaded build the network and UDP test objects, start voice, pick a server group and search for
 * the fastest server. Update pumps the network and runs down the revive timers. DelayCall runs a
 * callback after a delay.
 */
using System.Collections;
using System.IO;
using UnityEngine;
using TyBase;
using GUIGlobal;
using UDPTest;

namespace Game
{
    /// <summary>
    /// The program's start object.
    /// </summary>
    public class GameMain : MonoBehaviour
    {
        /// <summary>
        /// Both statics hold the same instance, set in Awake, and are null before it runs.
        /// </summary>
        public static GameMain gamemain;
        public static GameMain shared;

        // Handshake key ^ 588, set by HandleHandsShake.
        public static int TimeError;

        public TheAreaVersion AreaVersion;

        void Awake()
        {
            gamemain = this;
            shared = this;
            GameGloble.localMessageLoop = gameObject.AddComponent<LocalMessageLoop>();
        }

        // Loads the texts, the tables, the server list and the config from data/, then starts the
        // network and the line test.
        void Start()
        {
            UIGlobal.PrepareLoadFromFile("messages.csv");
            UIService.PrepareLoadFromFile("uitext.csv");
            HeroList.PrepareLoadFromFile("heroes.csv");
            RoleList.PrepareLoadFromFile("roles.csv");
            MapList.PrepareLoadFromFile("maps.csv");
            ItemList.PrepareLoadFromFile("items.csv");
            DBATitle.PrepareLoadFromFile("titles.csv");
            DBAchievements.PrepareLoadFromFile("achievements.csv");
            SkillDesList.PrepareLoadFromFile("skills.csv");
            SummonSkills.PrepareLoadFromFile("summonskills.csv");
            GameTalents.PrepareLoadFromFile("talents.csv");
            TaskDesList.PrepareLoadFromFile("tasks.csv");
            PingServer.PrepareLoadFromFile("serverlist.csv");
            // OnLoaded reads MyConfig.Info, so the network must not start before this callback
            // fires.
            MyConfig.LoadFromFile("config.csv", OnLoaded);
        }

        void OnLoaded()
        {
            GameGloble.myNetwork = new GameNetwork();
            GameGloble.myUDPTest = new UDPTestServer();
            SDKManager.StartVoice();
            // The first group of the server list.
            foreach (int groupID in PingServer.ServerGroups.Keys)
            {
                PingServer.SelectServerGroup(groupID);
                // The loop stops after the first key, and an empty group table selects nothing
                // before the search below.
                break;
            }
            PingServer.FindFastSever(MyConfig.Info.ServerHost, MyConfig.Info.ServerPort);
        }

        void Update()
        {
            if (GameGloble.myNetwork != null)
                GameGloble.myNetwork.Update();
            // The revive timers count down while the battle runs.
            if (GameGloble.gameState == GameState.GAME_BATTLEING)
            {
                // The timer stops at zero: with 0.3 left and a delta of 0.5 it becomes 0, not
                // -0.2.
                foreach (CDTime time in UIGlobal.CDTimeList)
                    time.CurrCDTime = Mathf.Max(0f, time.CurrCDTime - Time.deltaTime);
            }
        }

        // Keeps the account, still encrypted, for the next start.
        public void SaveAccount()
        {
            // Overwrites account.csv with two lines, the ID first and then the password.
            File.WriteAllLines(Path.Combine(Application.persistentDataPath, "account.csv"), new string[] { UILoginGlobal.GUIID, UILoginGlobal.GUIPWD });
        }

        public void DelayCall(NormalEvent call, float delay)
        {
            // Unity stops a coroutine when its object is destroyed, so a call still waiting at
            // that point never runs.
            StartCoroutine(Delayed(call, delay));
        }

        IEnumerator Delayed(NormalEvent call, float delay)
        {
            yield return new WaitForSeconds(delay);
            call();
        }
    }
}
