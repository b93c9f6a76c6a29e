namespace GUIGlobal
{
    // Kill streak of a line in the kill list: a streak of 0 to 10 kills is the value 7 to 17
    // (the count plus 7), a longer one is Fight_KillMoreTenPlayer.
    public enum FightKillNum
    {
        Fight_KillMoreTenPlayer = 18,
    }
}
