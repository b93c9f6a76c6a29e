namespace GUIGlobal
{
    // A magic slate: its name and the stone in each of its six places (0 for none).
    public class MagicSlate
    {
        public string Label = string.Empty;
        public ushort[] Stones = new ushort[6];
    }
}
