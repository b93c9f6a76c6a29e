/*
 * Static room state for the room and hero-pick screens, with forwarders that raise a screen's
 * callback when one is assigned. This top-level UIRoomGlobal is a different type from the nested
 * UIGlobal.UIRoomGlobal. Inside UIGlobal the short name means the nested one; elsewhere in the
 * namespace it means this one. Writing a field tells no screen; only the Game… methods do.
 */
using System;
using System.Collections.Generic;
using TyBase;
using GameUI;

namespace GUIGlobal
{
    // The room: seats, map, ban and choice of heroes, the heroes the player may choose.
    public static class UIRoomGlobal
    {
        public static bool IsCompetition;
        public static int CompetitionStage;
        /// <summary>
        /// Hero IDs as bytes, the same ID type as RoomHeroList.
        /// </summary>
        public static List<byte> BanHeroList = new List<byte>();
        public static bool IsCanBanHero;
        // 0-based seat of the local player; negative while the player has no seat.
        public static int MyHeroPosition = -1;
        public static bool IsStartGame;
        /// <summary>
        /// Static field initializers run before the static constructor body, so this array exists
        /// when the loop below fills it. No slot is seen as null unless code writes null into it.
        /// </summary>
        public static RoomPlayer[] roomPlayers = new RoomPlayer[UIGloble.PLAYERS_MAX_COUNT];
        public static byte roomPlayerNum;
        public static string RoomStartButtonTxt;
        public static int RoomButtonType;
        public static RoomMapInfo roomMapinfo = new RoomMapInfo();
        public static int RandomHeroMoney;
        // The room's owner, the locked room waiting for a password, seconds left to choose.
        public static string RoomOwner;
        public static ushort PasswordRoomID;
        public static byte ReadyTime;
        // Heroes the room offers; skins and weapons owned; seconds left of rented heroes and skins.
        public static List<byte> RoomHeroList = new List<byte>();
        /// <summary>
        /// Skins and weapons use ushort IDs while heroes use byte IDs, so keep the key types of
        /// HeroLifes and SkinLifes apart.
        /// </summary>
        public static List<ushort> BuySkins = new List<ushort>();
        public static List<ushort> BuyWeapons = new List<ushort>();
        public static Dictionary<byte, int> HeroLifes = new Dictionary<byte, int>();
        public static Dictionary<ushort, int> SkinLifes = new Dictionary<ushort, int>();

        /// <summary>
        /// These lists hold hero IDs as int, unlike the byte lists above, so a byte ID must be
        /// widened before searching them.
        /// </summary>
        public static List<int> TotalAllHeroList = new List<int>();
        public static List<int> AllHeroList = new List<int>();
        public static List<int> AllPHYHeroList = new List<int>();
        public static List<int> AllMAGHeroList = new List<int>();
        public static List<int> AllDEFHeroList = new List<int>();
        // Indexed by hero ID (1 to 255): nonzero if bought, nonzero if free this week, true if shut.
        public static byte[] BuyHeros = new byte[256];
        public static byte[] FreeHeros = new byte[256];
        public static bool[] ShutHeros = new bool[256];

        // Every seat exists from the start; a room fills and clears them in place.
        static UIRoomGlobal()
        {
            // Runs once, on first use of the class, before any other member is read.
            for (int i = 0; i < roomPlayers.Length; i++)
            {
                roomPlayers[i] = new RoomPlayer();
            }
        }

        public static NormalEvent OnUpdateHeroPool;
        public static void GameUpdateHeroPool()
        {
            if (OnUpdateHeroPool != null)
                OnUpdateHeroPool();
        }

        /// <summary>
        /// flag is forwarded unchanged to the pool screen.
        /// </summary>
        public static Action<bool> OnUpdateHeroPoolType;
        public static void GameUpdateHeroPoolType(bool flag)
        {
            if (OnUpdateHeroPoolType != null)
                OnUpdateHeroPoolType(flag);
        }

        public static NormalEvent OnUpdateAlreadyBanHero;
        public static void GameUpdateAlreadyBanHero()
        {
            if (OnUpdateAlreadyBanHero != null)
                OnUpdateAlreadyBanHero();
        }

        /// <summary>
        /// The countdown arrives as a byte, so at most 255 seconds.
        /// </summary>
        public static Action<byte> OnSetBanHeroCountDown;
        public static void GameSetBanHeroCountDown(byte seconds)
        {
            if (OnSetBanHeroCountDown != null)
                OnSetBanHeroCountDown(seconds);
        }

        public static Action<bool> OnSetBanButtonActive;
        /// <summary>
        /// active is forwarded unchanged.
        /// </summary>
        public static void GameSetBanButtonActive(bool active)
        {
            if (OnSetBanButtonActive != null)
                OnSetBanButtonActive(active);
        }

        public static NormalEvent OnSetHeroListDrak;
        public static void GameSetHeroListDrak()
        {
            if (OnSetHeroListDrak != null)
                OnSetHeroListDrak();
        }

        public static NormalEvent OnCloseBanHeroScene;
        public static void GameCloseBanHeroScene()
        {
            if (OnCloseBanHeroScene != null)
                OnCloseBanHeroScene();
        }

        public static Action<bool> OnSetStartButtonActive;
        public static void GameSetStartButtonActive(bool active)
        {
            if (OnSetStartButtonActive != null)
                OnSetStartButtonActive(active);
        }

        /// <summary>
        /// order is forwarded unchanged as an int.
        /// </summary>
        public static IntEvent OnSetChooseHeroOrder;
        public static void GameSetChooseHeroOrder(int order)
        {
            if (OnSetChooseHeroOrder != null)
                OnSetChooseHeroOrder(order);
        }

        public static Action<bool> OnQueryChangeHeroResult;
        /// <summary>
        /// result is forwarded to the screen that asked about changing heroes.
        /// </summary>
        public static void QueryChangeHeroResult(bool result)
        {
            if (OnQueryChangeHeroResult != null)
                OnQueryChangeHeroResult(result);
        }

        public static Action<byte, byte, byte> OnUpdateChangeHeroScene;
        /// <summary>
        /// The three bytes reach the screen in the same order they arrive here.
        /// </summary>
        public static void GameUpdateChangeHeroScene(byte replyButton, byte isRequest, byte requestButton)
        {
            if (OnUpdateChangeHeroScene != null)
                OnUpdateChangeHeroScene(replyButton, isRequest, requestButton);
        }

        public static NormalEvent OnRefreshRoomPlayersInfo;
        public static void GameRefreshRoomPlayersInfo()
        {
            if (OnRefreshRoomPlayersInfo != null)
                OnRefreshRoomPlayersInfo();
        }

        public static NormalEvent OnShowRoomPassword;
        public static void GameShowRoomPassword()
        {
            if (OnShowRoomPassword != null)
                OnShowRoomPassword();
        }

        public static NormalEvent OnCloseRoom;
        public static void GameCloseRoom()
        {
            if (OnCloseRoom != null)
                OnCloseRoom();
        }

        public static NormalEvent OnUpdateReadyTime;
        /// <summary>
        /// Screens read ReadyTime after this call.
        /// </summary>
        public static void GameUpdateReadyTime()
        {
            if (OnUpdateReadyTime != null)
                OnUpdateReadyTime();
        }

        public static NormalEvent OnUpdateRandomHeroMoney;
        /// <summary>
        /// Screens read RandomHeroMoney after this call.
        /// </summary>
        public static void GameUpdateRandomHeroMoney()
        {
            if (OnUpdateRandomHeroMoney != null)
                OnUpdateRandomHeroMoney();
        }

        public static NormalEvent OnUpdateWeapons;
        /// <summary>
        /// Screens read BuyWeapons after this call.
        /// </summary>
        public static void GameUpdateWeapons()
        {
            if (OnUpdateWeapons != null)
                OnUpdateWeapons();
        }
    }
}
