/*
 * Loads the title table from CSV text into a dictionary keyed by byte ID and answers lookups from
 * it. PrepareLoadFromFile gives LoadFromString to FileLoader as the callback for the text, and a
 * reload replaces the whole table.
 */
using System.Collections.Generic;
using TyBase;

namespace Game
{
    /// <summary>
    /// The titles table.
    /// </summary>
    public static class DBATitle
    {
        private static Dictionary<byte, TyTitle> titles = new Dictionary<byte, TyTitle>();

        public static TyTitle FindItem(byte titleID)
        {
            TyTitle title = null;
            // TryGetValue leaves title null when the ID is absent, so callers get null rather than
            // an exception.
            titles.TryGetValue(titleID, out title);
            return title;
        }

        #region 读取CSV文件
        public static void PrepareLoadFromFile(string FileName)
        {
            // FileLoader receives LoadFromString as the callback that gets the file's text.
            FileLoader.PrepareLoadFile(FileName, LoadFromString);
        }

        public static void LoadFromString(string Src)
        {
            string[][] table = CSVUtil.SplitCSV(Src);

            // Cleared before parsing, so if a row throws, only the rows read before it remain.
            titles.Clear();
            // Row 0 is the header. Columns are ID, title, achievement name, condition.
            for (int row = 1; row < table.Length; row++)
            {
                int i = 0;
                TyTitle title = new TyTitle();
                // byte.Parse throws OverflowException above 255 and FormatException on a
                // non-number. A row with fewer than four fields throws IndexOutOfRangeException.
                // The i++ indexing reads columns 0 to 3 in order, so columns must be added at the
                // end to keep it.
                title.ID = byte.Parse(table[row][i++]);
                title.Title = table[row][i++];
                title.SourceName = table[row][i++];
                title.GetCondition = int.Parse(table[row][i++]);

                // On a duplicate ID the first row wins.
                if (!titles.ContainsKey(title.ID))
                {
                    titles.Add(title.ID, title);
                }
            }
        }
        #endregion
    }
}
