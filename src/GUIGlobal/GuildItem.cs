namespace GUIGlobal
{
    // One item of the guild shop: the post that may exchange it and how many are left.
    public class GuildItem
    {
        public ushort ItemID;
        public byte Post;
        public int Num;
    }
}
