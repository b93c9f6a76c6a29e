using System;
using TyBase;
using GameUI;

namespace GUIGlobal
{
    // The own hero's panel in battle: gold, exp, attributes, skills and their cooldowns, the bag
    // and the magic stones. The skill IDs are in UIGloble.heroSkills, level and MP on the main actor.
    public static class UIHeroGlobal
    {
        public static int Gold;
        public static int Exp;
        // Exp of the next level.
        public static int MaxExp;
        // The detailed attributes in the server's order.
        public static int[] Ability = new int[0];
        // Name and description of each skill slot, from SkillDesList.
        public static string[] SkillNames = new string[UIGloble.SKILLS_COUNT];
        public static string[] SkillDescribes = new string[UIGloble.SKILLS_COUNT];
        // Cooldown of each skill slot in seconds, as it starts.
        public static float[] SkillCD = new float[UIGloble.SKILLS_COUNT];
        // Item ID of each bag slot, 0 for none.
        public static ushort[] Bag = new ushort[UIGloble.BAG_VOLUME];
        // The shop and the bag can be used (at the base).
        public static bool CanBuy;
        // The magic stones of the slate taken into battle, 0 for none.
        public static ushort[] Stones = new ushort[UIGloble.EQUIPMENTS_VOLUME];

        public static NormalEvent OnRefreshHeroInfo;
        public static void GameRefreshHeroInfo()
        {
            if (OnRefreshHeroInfo != null)
                OnRefreshHeroInfo();
        }

        public static NormalEvent OnRefreshHeroSkills;
        public static void GameRefreshHeroSkills()
        {
            if (OnRefreshHeroSkills != null)
                OnRefreshHeroSkills();
        }

        public static IntEvent OnRefreshSkillCD;
        public static void GameRefreshSkillCD(int index)
        {
            if (OnRefreshSkillCD != null)
                OnRefreshSkillCD(index);
        }

        public static NormalEvent OnRefreshHeroBag;
        public static void GameRefreshHeroBag()
        {
            if (OnRefreshHeroBag != null)
                OnRefreshHeroBag();
        }

        // Gold popping up over the object it came from.
        public static Action<int, int> OnShowHitGold;
        public static void GameShowHitGold(int objID, int gold)
        {
            if (OnShowHitGold != null)
                OnShowHitGold(objID, gold);
        }
    }
}
