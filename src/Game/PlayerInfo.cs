namespace Game
{
    /// <summary>
    /// The logged-in player's account and league data.
    /// </summary>
    public class PlayerInfo
    {
        public string UserID;
        public string NickName;
        public string ClientToken;
        public string ServerToken;
        public int Gold;
        public uint PlayerID;
        public byte HeadID;
        public byte Level;
        public uint Exp;
        // A GM punishment (0 none) and the seconds it still lasts.
        public byte PunishType;
        public uint PunishTime;

        public int LeagueTotalCount;
        public int LeagueTotalWin;
        public ushort LeagueLastCount;
        public ushort LeagueLastWin;
        public byte LeagueLevel;
        public byte LeagueSubLevel;
        public sbyte LeagueHonor;

        // Verify (placement) series
        public bool VerifyFlag;
        public byte VerifyTotal;
        public byte VerifyWin;

        // Level-up series
        public bool LevelUpFlag;
        public byte LevelUpTotal;
        public byte LevelUpWin;

        // One slot a game of the running series: 1 win, 2 loss, 0 not played.
        public byte[] PromotedGames = new byte[5];

        public byte VIPLevel;
    }
}
