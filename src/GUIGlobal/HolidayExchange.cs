namespace GUIGlobal
{
    // One holiday exchange: an item given for a count of another item, and the times it is left.
    public class HolidayExchange
    {
        public ushort ItemID;
        public ushort NeedItemID;
        public ushort NeedCount;
        public byte Num;
    }
}
