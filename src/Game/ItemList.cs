using System.Collections.Generic;
using TyBase;

namespace Game
{
    /// <summary>
    /// The items table.
    /// </summary>
    public static class ItemList
    {
        private static Dictionary<ushort, TyItem> items = new Dictionary<ushort, TyItem>();

        /// <summary>
        /// 0 for an unknown item, and for an empty slot (item 0).
        /// </summary>
        public static int GetItemIcon(ushort itemID)
        {
            TyItem item = null;
            if (items.TryGetValue(itemID, out item))
            {
                return item.Icon;
            }
            return 0;
        }

        public static int GetItemSort(ushort itemID)
        {
            TyItem item = null;
            if (items.TryGetValue(itemID, out item))
            {
                return item.Sort;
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

            items.Clear();
            // Row 0 is the header. Columns are ID, icon, sort.
            for (int row = 1; row < table.Length; row++)
            {
                int i = 0;
                TyItem item = new TyItem();
                item.ID = ushort.Parse(table[row][i++]);
                item.Icon = int.Parse(table[row][i++]);
                item.Sort = int.Parse(table[row][i++]);

                // On a duplicate ID the first row wins.
                if (!items.ContainsKey(item.ID))
                {
                    items.Add(item.ID, item);
                }
            }
        }
        #endregion
    }
}
