using System.Collections.Generic;
using TyBase;

namespace Game
{
    /// <summary>
    /// The achievements table, keyed by the title each one gives.
    /// </summary>
    public static class DBAchievements
    {
        private static Dictionary<byte, AchievementInfo> achievements = new Dictionary<byte, AchievementInfo>();

        public static AchievementInfo FindAchieveInfoByTitleID(byte titleID)
        {
            AchievementInfo achieve = null;
            achievements.TryGetValue(titleID, out achieve);
            return achieve;
        }

        #region 读取CSV文件
        public static void PrepareLoadFromFile(string FileName)
        {
            FileLoader.PrepareLoadFile(FileName, LoadFromString);
        }

        public static void LoadFromString(string Src)
        {
            string[][] table = CSVUtil.SplitCSV(Src);

            achievements.Clear();
            // Row 0 is the header. Columns are title ID, award, score.
            for (int row = 1; row < table.Length; row++)
            {
                int i = 0;
                AchievementInfo achieve = new AchievementInfo();
                achieve.TitleID = byte.Parse(table[row][i++]);
                achieve.AwardValue = int.Parse(table[row][i++]);
                achieve.Score = int.Parse(table[row][i++]);

                // On a duplicate title the first row wins.
                if (!achievements.ContainsKey(achieve.TitleID))
                {
                    achievements.Add(achieve.TitleID, achieve);
                }
            }
        }
        #endregion
    }
}
