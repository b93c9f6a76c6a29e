namespace GUIGlobal
{
    // Kinds of line in the fight's kill list.
    public enum FightKillInfoType
    {
        Fight_SingleHeroKillInfo,
        Fight_CampAceInfo,      // a camp has downed every hero of the other
    }
}
