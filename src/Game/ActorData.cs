namespace Game
{
    /// <summary>
    /// The local player's world data in a battle.
    /// </summary>
    public class ActorData
    {
        public byte Camp;
    }
}
