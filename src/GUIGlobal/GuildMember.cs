namespace GUIGlobal
{
    // One member of the player's guild.
    public class GuildMember
    {
        public string Name;
        public byte Duty;
        public int Contribution;
    }
}
