namespace Game
{
    /// <summary>
    /// Name and descriptions of one skill level.
    /// </summary>
    public class SkillDesInfo
    {
        public ushort SkillID;
        public string SkillName;
        public string TextDescribe;
        public string[] SkillDataName;      // names of the skill's numbers
        public string NumDescribe;          // number format
        public string[] NumString;          // the numbers

        public SkillDesInfo()
        {
            SkillDataName = new string[3];
            NumString = new string[3];
        }
    }
}
