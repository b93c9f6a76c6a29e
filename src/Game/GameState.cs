namespace Game
{
    /// <summary>
    /// Where the client is. The in-battle states come last, so that
    /// gameState >= GAME_BATTLEING tells a battle under way.
    /// </summary>
    public enum GameState
    {
        GAME_LOGIN = 0,
        GAME_ROOM = 1,
        GAME_WAIT = 2,          // battle loading
        GAME_BATTLEING = 3,
        GAME_ENDGAME = 4,
    }
}
