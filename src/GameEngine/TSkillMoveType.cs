namespace GameEngine
{
    /// <summary>
    /// How an actor may move while its skill runs.
    /// </summary>
    public enum TSkillMoveType
    {
        CantMove,
        FreeMove,
        FreeMoveAndRotaion,
    }
}
