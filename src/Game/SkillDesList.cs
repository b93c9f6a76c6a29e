/*
 * Keeps skill descriptions read from a CSV table in a static map keyed by skill ID, and answers
 * lookups for the name, the text and the number format. When a lookup misses, or finds an empty
 * field, it falls back to the base ID, formed by keeping the tens and above and setting the last
 * digit to 1. LoadFromString clears the map before filling it, so each load replaces everything
 * added earlier, including entries from AddDescribe.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TyBase;


namespace Game
{
    /// <summary>
    /// 技能描述的集合
    /// </summary>
    public static class SkillDesList
    {
        /// <summary>
        /// Shared by every lookup; keys are unique, so a second entry for an ID is refused.
        /// </summary>
        private static Dictionary<ushort, SkillDesInfo> describes = new Dictionary<ushort, SkillDesInfo>();

        /// <summary>
        /// 增加技能描述
        /// </summary>
        /// <param name="describe"></param>
        /// <returns></returns>
        public static bool AddDescribe(SkillDesInfo describe)
        {
            // A duplicate is logged and refused; the entry already stored stays.
            if (!describes.ContainsKey(describe.SkillID))
            {
                describes.Add(describe.SkillID, describe);
                return true;
            }
            Debug.LogWarning("SkillDescribe is exists. ID:" + describe.SkillID);
            return false;
        }

        /// <summary>
        /// 按照技能ID进行查找
        /// </summary>
        /// <param name="skillID"></param>
        /// <returns></returns>
        public static SkillDesInfo FindDescribe(ushort skillID)
        {
            SkillDesInfo describe = null;
            describes.TryGetValue(skillID, out describe);
            return describe;
        }

        /// <summary>
        /// 得到技能描述
        /// </summary>
        /// <param name="skillID"></param>
        /// <returns></returns>
        public static string GetDescribe(ushort skillID)
        {
            SkillDesInfo desInfo = FindDescribe(skillID);
            // Falls back when the ID is missing or its text is empty.
            if (desInfo != null && desInfo.TextDescribe != string.Empty)
            {
                return desInfo.TextDescribe;
            }
            else
            {
                // The base ID keeps the tens and above and sets the last digit to 1: 237 becomes
                // 231, and 231 maps to itself. The largest result, 65531, still fits in a ushort.
                skillID = (ushort)(skillID / 10 * 10 + 1);
                desInfo = FindDescribe(skillID);
                if (desInfo != null)
                {
                    // The base entry's text is returned here even if it is empty.
                    return desInfo.TextDescribe;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// 通过技能的ID得到技能的名称
        /// </summary>
        /// <param name="skillID"></param>
        /// <returns></returns>
        public static string GetSkillName(ushort skillID)
        {
            SkillDesInfo desInfo = FindDescribe(skillID);
            if (desInfo != null && desInfo.SkillName != string.Empty)
            {
                return desInfo.SkillName;
            }
            else
            {
                // Same base-ID fallback as GetDescribe, applied to the name.
                skillID = (ushort)(skillID / 10 * 10 + 1);
                desInfo = FindDescribe(skillID);
                if (desInfo != null)
                {
                    return desInfo.SkillName;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the base ID's number format, or empty when that base entry is not loaded.
        /// </summary>
        private static string GetBaseFormat(ushort skillID)
        {
            skillID = (ushort)(skillID / 10 * 10 + 1);
            SkillDesInfo describe = FindDescribe(skillID);
            if (describe != null)
            {
                return describe.NumDescribe;
            }
            return string.Empty;
        }

        public static string GetFormatDescribe(ushort skillID)
        {
            SkillDesInfo describe = FindDescribe(skillID);
            // Unlike GetDescribe, a missing exact ID gives empty with no fallback; only an empty
            // NumDescribe on an entry that was found falls back to the base ID.
            if (describe == null)
                return string.Empty;

            string desString = describe.NumDescribe;
            if (desString == string.Empty)
            {
                desString = GetBaseFormat(skillID);
            }

            return desString;
        }

        #region 读取CSV文件
        public static void PrepareLoadFromFile(string FileName)
        {
            // LoadFromString is handed to FileLoader as the handler for this file's text.
            FileLoader.PrepareLoadFileByPath(FileName, LoadFromString);
        }

        public static void LoadFromString(string Src)
        {
            string[][] table = CSVUtil.SplitCSV(Src);

            describes.Clear();

            SkillDesInfo desInfo = null;
            int i;
            // Row 0 is skipped as the header.
            for (int row = 1; row < table.Length; row++)
            {
                try
                {
                    i = 0;
                    desInfo = new SkillDesInfo();
                    // Column order is ID, name, text, one column per SkillDataName slot, number
                    // format, then one column per NumString slot; a short row or a bad ID throws,
                    // and the row is logged and skipped.
                    desInfo.SkillID = ushort.Parse(table[row][i++]);
                    desInfo.SkillName = table[row][i++];
                    desInfo.TextDescribe = table[row][i++];

                    for (int index = 0; index < desInfo.SkillDataName.Length; index++)
                    {
                        desInfo.SkillDataName[index] = table[row][i++];
                    }
                    desInfo.NumDescribe = table[row][i++];
                    for (int index = 0; index < desInfo.NumString.Length; index++)
                    {
                        desInfo.NumString[index] = table[row][i++];
                    }

                    // A repeated ID keeps the first row and drops this one without a log.
                    if (!describes.ContainsKey(desInfo.SkillID))
                    {
                        describes.Add(desInfo.SkillID, desInfo);
                    }
                }
                catch (Exception e)
                {
                    Debug.LogError(e.ToString());
                    Debug.Log("SkillDescribe error. line:" + row);
                    continue;
                }
            }
        }
        #endregion
    }
}
