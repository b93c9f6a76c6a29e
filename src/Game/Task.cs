/*
 * Keeps task entries (ID, total value, reward and description text) read from a CSV table in a
 * static map keyed by task ID; LoadFromString clears and refills the map, and FindTask returns
 * null for an unknown ID.
 */
using System.Collections.Generic;
using UnityEngine;
using TyBase;


namespace Game
{
    public class TyTask
    {
        public ushort TaskID;
        public ushort TotalValue;
        public ushort TaskReward;
        public string TaskDes;
    }

    public static class TaskDesList
    {
        private static Dictionary<ushort, TyTask> tasks = new Dictionary<ushort, TyTask>();

        public static bool AddTask(TyTask task)
        {
            // A repeated ID is refused silently, with no log.
            if (!tasks.ContainsKey(task.TaskID))
            {
                tasks.Add(task.TaskID, task);
                return true;
            }
            return false;
        }

        public static TyTask FindTask(ushort taskID)
        {
            TyTask task = null;
            tasks.TryGetValue(taskID, out task);
            return task;
        }

        #region 读取CSV文件
        public static void PrepareLoadFromFile(string FileName)
        {
            FileLoader.PrepareLoadFileByPath(FileName, LoadFromString);
        }

        public static void LoadFromString(string Src)
        {
            string[][] table = CSVUtil.SplitCSV(Src);

            TyTask task = null;
            tasks.Clear();
            int i;
            // Row 0 is the header; the columns are ID, total value, reward and description.
            for (int row = 1; row < table.Length; row++)
            {
                // There is no catch, so a bad row ends the load with the exception and the later
                // rows are not read.
                try
                {
                    i = 0;
                    task = new TyTask();

                    task.TaskID = ushort.Parse(table[row][i++]);
                    task.TotalValue = ushort.Parse(table[row][i++]);
                    task.TaskReward = ushort.Parse(table[row][i++]);
                    task.TaskDes = table[row][i++];

                    AddTask(task);
                }
                finally
                {
                }
            }
        }
        #endregion
    }

}
