namespace GUIGlobal
{
    // Kind of a label set on the small map, the low nibble (0 to 15) of a map hint; the code names
    // no kind.
    public enum MapLab
    {
    }
}
