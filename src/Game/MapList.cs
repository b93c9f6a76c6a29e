/*
 * Keeps a process-wide table from byte map ID to TyMap. PrepareLoadFromFile hands LoadFromString
 * to FileLoader as the routine that fills it. Each load empties and refills the table. FindMap and
 * GetMapName then read it, giving null or an empty string for an unknown ID.
 */
using System.Collections.Generic;
using TyBase;

namespace Game
{
    /// <summary>
    /// The maps table.
    /// </summary>
    public static class MapList
    {
        private static Dictionary<byte, TyMap> maps = new Dictionary<byte, TyMap>();

        public static TyMap FindMap(byte mapID)
        {
            TyMap map = null;
            maps.TryGetValue(mapID, out map);
            return map;
        }

        public static string GetMapName(byte mapID)
        {
            TyMap map = FindMap(mapID);
            if (map != null)
            {
                return map.Name;
            }
            return string.Empty;
        }

        #region 读取CSV文件
        public static void PrepareLoadFromFile(string FileName)
        {
            FileLoader.PrepareLoadFile(FileName, LoadFromString);
        }

        public static void LoadFromString(string Src)
        {
            string[][] table = CSVUtil.SplitCSV(Src);

            maps.Clear();
            // Row 0 is the header. Columns are ID, name, type.
            for (int row = 1; row < table.Length; row++)
            {
                int i = 0;
                TyMap map = new TyMap();
                // byte.Parse throws for anything but a whole number from 0 to 255, such as "300",
                // and the load stops with only the earlier rows kept; a row with fewer than three
                // cells throws as well.
                map.ID = byte.Parse(table[row][i++]);
                map.Name = table[row][i++];
                map.Type = byte.Parse(table[row][i++]);

                // On a duplicate ID the first row wins.
                if (!maps.ContainsKey(map.ID))
                {
                    maps.Add(map.ID, map);
                }
            }
        }
        #endregion
    }
}
