namespace GameEngine
{
    /// <summary>
    /// The action an actor carries out; Action_None is the idle state.
    /// </summary>
    public enum ActionType
    {
        Action_None,
        Action_Move,
        Action_Catch_Target,
        Action_Chase_Target,
        Action_Attack,
        Action_Skill,
        Action_ForceChangePos,
    }
}
