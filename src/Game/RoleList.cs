/*
 * Keeps a process-wide table of TyRole keyed by ushort ID, built from CSV text.
 * PrepareLoadFromFile hands LoadFromString to FileLoader as the routine that fills it, and each
 * load clears the table and rebuilds it row by row. FindRole reads by key, while FindRoleByModel
 * walks every role, so its cost grows with the table. Both give null when nothing matches.
 */
using System.Collections.Generic;
using System.Globalization;
using TyBase;

namespace Game
{
    /// <summary>
    /// The roles table.
    /// </summary>
    public static class RoleList
    {
        private static Dictionary<ushort, TyRole> roles = new Dictionary<ushort, TyRole>();

        public static TyRole FindRole(ushort roleID)
        {
            TyRole role = null;
            roles.TryGetValue(roleID, out role);
            return role;
        }

        // A role that uses the model, or null.
        public static TyRole FindRoleByModel(string model)
        {
            // string == compares ordinally and case-sensitively, so "Hero" does not match "hero".
            // If several roles share a model, the one returned follows the dictionary's
            // enumeration order, which is not documented.
            foreach (TyRole role in roles.Values)
            {
                if (role.Model == model)
                    return role;
            }
            return null;
        }

        #region 读取CSV文件
        public static void PrepareLoadFromFile(string FileName)
        {
            FileLoader.PrepareLoadFile(FileName, LoadFromString);
        }

        private static float ParseFloat(string s)
        {
            // InvariantCulture makes "1.5" read as 1.5 on every machine. Under a culture such as
            // de-DE, where the dot groups thousands, a plain float.Parse would read it as 15.
            return float.Parse(s, CultureInfo.InvariantCulture);
        }

        public static void LoadFromString(string Src)
        {
            string[][] table = CSVUtil.SplitCSV(Src);

            roles.Clear();
            // Row 0 is the header. Columns are the TyRole fields in their order; after the last
            // fixed column every remaining column is a bone name, in BoneType order.
            for (int row = 1; row < table.Length; row++)
            {
                // i is the column cursor, and every read takes line[i] and moves on. Fixed fields
                // fill columns 0 to 36 in the order written, so adding or moving a column means
                // moving its read to the same place here. A row with fewer than 37 cells throws
                // IndexOutOfRangeException. Any failed Parse ends the load with only the earlier
                // rows kept, since the table was cleared first.
                int i = 0;
                string[] line = table[row];
                TyRole role = new TyRole();
                role.ID = ushort.Parse(line[i++]);
                role.HeroID = int.Parse(line[i++]);
                role.Type = byte.Parse(line[i++]);
                role.Model = line[i++];
                role.SkinID = ushort.Parse(line[i++]);
                role.Scale = ParseFloat(line[i++]);
                role.Height = ParseFloat(line[i++]);
                role.Radius = ParseFloat(line[i++]);
                role.DefaultRotationY = ParseFloat(line[i++]);
                role.VisibleRange = int.Parse(line[i++]);
                role.CollideCenterY = ParseFloat(line[i++]);
                role.CollideRadius = ParseFloat(line[i++]);
                role.CollideHeight = ParseFloat(line[i++]);
                role.BaseMoveSpeed = ParseFloat(line[i++]);
                role.ChangeMoveAniSpeed = ParseFloat(line[i++]);

                role.AttackType = byte.Parse(line[i++]);
                role.AttackAnimationType = byte.Parse(line[i++]);
                role.Attack = line[i++];
                role.Attack2 = line[i++];
                role.AttackAction = line[i++];
                role.AttackAction2 = line[i++];
                role.AttackEffect = int.Parse(line[i++]);
                role.AttackEffect2 = int.Parse(line[i++]);
                role.AttackSE = int.Parse(line[i++]);
                role.AttackSE2 = int.Parse(line[i++]);
                role.Attack2SE = int.Parse(line[i++]);
                role.Attack2SE2 = int.Parse(line[i++]);
                role.HitSE = int.Parse(line[i++]);
                role.WeaponModel = line[i++];

                role.DieActionLength = ParseFloat(line[i++]);
                role.DieEffect = line[i++];
                role.DieSE = int.Parse(line[i++]);

                // Any nonzero integer, such as "2" or "-1", gives true and "0" gives false; text
                // like "true" makes int.Parse throw.
                role.StandWhenFly = int.Parse(line[i++]) != 0;
                role.SleepingAction = line[i++];
                role.BeginSleepAction = line[i++];
                role.EndSleepAction = line[i++];
                role.ThreatAction = line[i++];

                // A row of 40 cells gives three bone names from columns 37 to 39, and a row of
                // exactly 37 cells leaves BoneList empty.
                while (i < line.Length)
                {
                    role.BoneList.Add(line[i++]);
                }

                // On a duplicate ID the first row wins.
                if (!roles.ContainsKey(role.ID))
                {
                    roles.Add(role.ID, role);
                }
            }
        }
        #endregion
    }
}
