/*
 * Stores talents read from a CSV table in a static map keyed by talent ID, and builds each
 * talent's description for a given level. Each row gives eight numeric fields, then one value
 * string per level. GetTalentDescribe places the value for the requested level into the {0} slot
 * of the description. LoadFromString does not clear the map, so a later load adds to it, and
 * AddTalent refuses any repeated ID.
 */
using System.Collections.Generic;
using UnityEngine;
using TyBase;


namespace Game
{
    /// <summary>
    /// 天赋信息
    /// </summary>
    public class TyTalent
    {
        /// <summary>
        /// Holds one string per level, with level 1 at index 0; the loader fills it from every
        /// column after the eighth.
        /// </summary>
        private List<string> talentValues;

        public byte TalentClass;                                // 职业
        public byte MaxLevel;                                   // 最大等级
        public byte UpPrePoints;                                // 解锁需要前置技能点
        public byte UpPreLevel;                                 // 解锁需要前置技能等级

        public string TalentName;                               // 天赋的名称
        public string TalentDescribe;                           //天赋的描述
        public string UnLockDescribe;                           // 解锁提示

        public ushort TalentID;                             // 天赋ID
        public ushort UpPreTalent;                              // 解锁需要前置技能ID
        public ushort TalentIcon;                           // 天赋ICON
        public byte TalentIndex;                                // 天赋序号

        public TyTalent()
        {
            talentValues = new List<string>();
        }

        public List<string> TalentValues
        {
            get
            {
                return talentValues;
            }
        }

        /// <summary>
        /// 得到天赋的描述 把描述中的数字变为真实的数字
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public string GetTalentDescribe(int level)
        {
            // Valid levels run from 1 to MaxLevel; 0, negatives and anything higher give an empty
            // string.
            if (level > MaxLevel || level <= 0)
            {
                return string.Empty;
            }

            // For example, level 3 uses talentValues[2] as {0} in TalentDescribe.
            return string.Format(TalentDescribe, talentValues[level - 1]);
        }
    }

    public static class GameTalents
    {
        private static Dictionary<ushort, TyTalent> talents = new Dictionary<ushort, TyTalent>();

        /// <summary>
        /// 增加天赋
        /// </summary>
        /// <param name="talent"></param>
        /// <returns></returns>
        public static bool AddTalent(TyTalent talent)
        {
            // A repeated ID is logged and refused; the first talent stays.
            if (talents.ContainsKey(talent.TalentID))
            {
                Debug.LogWarning("GameTalent is exists. ID:" + talent.TalentID);
                return false;
            }

            talents.Add(talent.TalentID, talent);
            return true;
        }

        /// <summary>
        /// 通过天赋ID得到天赋信息 
        /// </summary>
        /// <param name="talentID"></param>
        /// <returns></returns>
        public static TyTalent FindTalent(ushort talentID)
        {
            TyTalent talent = null;
            talents.TryGetValue(talentID, out talent);
            return talent;
        }

        /// <summary>
        /// 得到游戏天赋数据的集合
        /// </summary>
        /// <returns></returns>
        public static System.Collections.Generic.ICollection<TyTalent> GetTalents()
        {
            // Returns the dictionary's live value collection, not a copy.
            return talents.Values;
        }

        #region 读取CSV文件
        public static void PrepareLoadFromFile(string FileName)
        {
            FileLoader.PrepareLoadFile(FileName, LoadFromString);
        }

        public static void LoadFromString(string Src)
        {
            string[][] table = CSVUtil.SplitCSV(Src);

            TyTalent talent = null;

            int i;
            // Row 0 is the header.
            for (int row = 1; row < table.Length; row++)
            {
                // There is no catch and the finally block is empty, so a parse error or a short
                // row leaves the method and the rows after it are not read.
                try
                {
                    talent = new TyTalent();
                    i = 0;

                    // Columns in order are ID, class, index, max level, prerequisite points,
                    // prerequisite talent, prerequisite level and icon.
                    talent.TalentID = ushort.Parse(table[row][i++]);
                    talent.TalentClass = byte.Parse(table[row][i++]);
                    talent.TalentIndex = byte.Parse(table[row][i++]);
                    talent.MaxLevel = byte.Parse(table[row][i++]);
                    talent.UpPrePoints = byte.Parse(table[row][i++]);
                    talent.UpPreTalent = ushort.Parse(table[row][i++]);
                    talent.UpPreLevel = byte.Parse(table[row][i++]);
                    talent.TalentIcon = ushort.Parse(table[row][i++]);

                    // Every remaining cell, empty ones included, becomes a per-level value.
                    while (i < table[row].Length)
                    {
                        talent.TalentValues.Add(table[row][i++]);
                    }

                    AddTalent(talent);
                }
                finally
                {
                }
            }
        }
        #endregion
    }
}
