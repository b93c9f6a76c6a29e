/*
 * Holds summon skills read from a CSV table in a static map keyed by their index, each with a
 * level limit and a skill ID. LoadFromString clears and refills the map; the other methods look up
 * entries or return the map's live collection of values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TyBase;


namespace Game
{
    /// <summary>
    /// 召唤技能信息
    /// </summary>
    public class TySummonSkill
    {
        /// <summary>
        /// Key in the map; unique within the loaded table.
        /// </summary>
        public int Index;
        public byte LevelLimit;

        /// <summary>
        /// GetSummonSkillIconID returns this value as the icon ID.
        /// </summary>
        public ushort SkillID;
    }

    public static class SummonSkills
    {
        private static Dictionary<int, TySummonSkill> summonSkills = new Dictionary<int, TySummonSkill>();

        /// <summary>
        /// 增加召唤技能到召唤技能表中
        /// </summary>
        /// <param name="skill"></param>
        /// <returns></returns>
        public static bool AddSummonSkill(TySummonSkill skill)
        {
            // A repeated index is refused with a warning; the stored entry stays.
            if (!summonSkills.ContainsKey(skill.Index))
            {
                summonSkills.Add(skill.Index, skill);
                return true;
            }

            Debug.LogWarning("SummonSkill is exists. Index:" + skill.Index);
            return false;
        }

        /// <summary>
        /// 根据技能索引查找召唤技能
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public static TySummonSkill FindSummonSkill(int index)
        {
            TySummonSkill skill = null;
            summonSkills.TryGetValue(index, out skill);
            return skill;
        }

        /// <summary>
        /// 得到召唤技能的图标ID
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public static ushort GetSummonSkillIconID(byte index)
        {
            // The byte index widens to the int key, so only indexes 0 to 255 can be reached here;
            // a missing one gives 0.
            TySummonSkill skill = null;
            summonSkills.TryGetValue(index, out skill);
            if (skill != null)
            {
                return skill.SkillID;
            }
            return 0;
        }

        /// <summary>
        /// 得到召唤技能的集合
        /// </summary>
        /// <returns></returns>
        public static System.Collections.Generic.ICollection<TySummonSkill> GetSummonSkills()
        {
            // Returns the dictionary's own value collection, not a copy, so it reflects later adds
            // and clears.
            return summonSkills.Values;
        }

        #region 读取CSV文件
        public static void PrepareLoadFromFile(string FileName)
        {
            // LoadFromString is handed to FileLoader as the handler for this file's text.
            FileLoader.PrepareLoadFile(FileName, LoadFromString);
        }

        public static void LoadFromString(string Src)
        {
            string[][] table = CSVUtil.SplitCSV(Src);

            summonSkills.Clear();

            TySummonSkill summonSkill = null;

            int i;
            // Row 0 is the header; the columns are index, level limit and skill ID.
            for (int row = 1; row < table.Length; row++)
            {
                try
                {
                    i = 0;
                    summonSkill = new TySummonSkill();
                    summonSkill.Index = int.Parse(table[row][i++]);

                    summonSkill.LevelLimit = byte.Parse(table[row][i++]);
                    summonSkill.SkillID = ushort.Parse(table[row][i++]);

                    // A bad row or a repeated index throws; that row is logged and skipped, and the
                    // first row of an index wins.
                    summonSkills.Add(summonSkill.Index, summonSkill);
                }
                catch (Exception e)
                {
                    Debug.LogError(e.ToString());
                    Debug.Log("SummonSkill error. line:" + row);
                    continue;
                }
            }
        }
        #endregion
    }
}
