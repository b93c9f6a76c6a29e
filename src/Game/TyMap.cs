namespace Game
{
    /// <summary>
    /// A battle map.
    /// </summary>
    public class TyMap
    {
        public byte ID;
        public string Name;
        public byte Type;
    }
}
