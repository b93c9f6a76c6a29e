using System.Collections.Generic;
using TyBase;
using GUIGlobal;

namespace Game
{
    /// <summary>
    /// The heroes table.
    /// </summary>
    public static class HeroList
    {
        private static Dictionary<ushort, TyHero> heroes = new Dictionary<ushort, TyHero>();

        public static TyHero FindHero(ushort heroID)
        {
            TyHero hero = null;
            heroes.TryGetValue(heroID, out hero);
            return hero;
        }

        public static string GetHeroName(byte heroID)
        {
            TyHero hero = FindHero(heroID);
            if (hero != null)
            {
                return hero.Name;
            }
            return string.Empty;
        }

        /// <summary>
        /// The face ID of a hero's skin (skins count from 1); 0 when either is unknown.
        /// </summary>
        public static ushort GetHeroSkins(byte skinID, byte heroID)
        {
            TyHero hero = FindHero(heroID);
            if (hero != null && skinID >= 1 && skinID <= hero.Skins.Count)
            {
                return hero.Skins[skinID - 1];
            }
            return 0;
        }

        #region 读取CSV文件
        public static void PrepareLoadFromFile(string FileName)
        {
            FileLoader.PrepareLoadFile(FileName, LoadFromString);
        }

        public static void LoadFromString(string Src)
        {
            string[][] table = CSVUtil.SplitCSV(Src);

            heroes.Clear();
            // Row 0 is the header. Columns are ID, name, then one face ID a skin, in skin order.
            for (int row = 1; row < table.Length; row++)
            {
                int i = 0;
                TyHero hero = new TyHero();
                hero.ID = ushort.Parse(table[row][i++]);
                hero.Name = table[row][i++];
                while (i < table[row].Length)
                {
                    hero.Skins.Add(ushort.Parse(table[row][i++]));
                }

                // On a duplicate ID the first row wins.
                if (!heroes.ContainsKey(hero.ID))
                {
                    heroes.Add(hero.ID, hero);
                    // Its entries in the hero lists, flagged once the free and bought heroes come.
                    HeroBriefInfo brief = new HeroBriefInfo();
                    brief.HeroID = hero.ID;
                    UIPlayerGlobal.AllTYHeroList[hero.ID] = brief;
                    UIGlobal.AllTYHeroInfo[hero.ID] = new HeroInfo();
                }
            }
        }
        #endregion
    }
}
