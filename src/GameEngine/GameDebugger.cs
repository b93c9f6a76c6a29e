namespace GameEngine
{
    /// <summary>
    /// Debug switches of the game.
    /// </summary>
    public static class GameDebugger
    {
        // In debug mode attacks alternate their two clips.
        public static bool DebugMode;
    }
}
