namespace Game
{
    /// <summary>
    /// An item a hero can equip.
    /// </summary>
    public class TyItem
    {
        public ushort ID;
        public int Icon;
        public int Sort;
    }
}
