using GameUI;

namespace GUIGlobal
{
    // One player of the battle as the fight screens show it: seat, hero, camp, score and equipment.
    public class AllPlayersInfo
    {
        public CDTime DieTime;
        public byte SeatID;
        public string HeroName;
        public byte Camp;
        public byte HeroID;
        public byte SkinID;
        public byte WeaponID;
        public ushort FaceID;
        public bool IsAI;
        public bool IsFriend;
        public byte SummonSkill1;
        public byte SummonSkill2;
        public string FaceName;
        public byte TitleID;
        public int ObjID;
        public byte HeroLv;
        // Loading progress of the battle in percent, while it loads.
        public byte LoadProgress;
        public int DieNum;
        public int KillNum;
        public int HelpAttack;
        // Icon and sort of each equipment slot, filled slot by slot from the score packet.
        public int[] Equips = new int[UIGloble.EQUIPMENTS_VOLUME];
        public int[] EquipSort = new int[UIGloble.EQUIPMENTS_VOLUME];
        // The battle's statistics and end values: damage dealt and taken, healing, score, best player.
        public int Damage;
        public int TakenDamage;
        public int Heal;
        public int Score;
        public bool IsMVP;
    }
}
