namespace Game
{
    /// <summary>
    /// A player title and the achievement that gives it.
    /// </summary>
    public class TyTitle
    {
        public byte ID;
        public string Title;
        public string SourceName;       // achievement name
        public int GetCondition;
    }
}
