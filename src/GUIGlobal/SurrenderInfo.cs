namespace GUIGlobal
{
    // Votes of a surrender in the own camp.
    public class SurrenderInfo
    {
        public int AgreeCount;
        public int RefuseCount;
    }
}
