/*
 * Checks lookups in the game tables the program fixture loaded from the data folder. It also
 * reloads the summon-skill table from a string and restores it from the data file afterwards.
 */
using System.IO;
using Game;
using Xunit;

namespace Client.Tests
{
    // The start object has loaded the tables from data/.
    [Collection("Program")]
    public class TableTests
    {
        [Fact]
        public void GameTablesLoadFromDataAndAnswerLookups()
        {
            Assert.Equal("Dash", SkillDesList.GetSkillName(1021));
            // An empty name, text or format falls back to the base level.
            Assert.Equal("Slash", SkillDesList.GetSkillName(1012));
            Assert.Equal("Cuts the enemies in front.", SkillDesList.GetDescribe(1012));
            Assert.Equal("Moves {0} m and stuns for {1} s.", SkillDesList.GetFormatDescribe(1022));
            // With no format at any level, an empty string is returned.
            Assert.Equal(string.Empty, SkillDesList.GetFormatDescribe(1013));

            Assert.Equal(3021, SummonSkills.GetSummonSkillIconID(2));
            // An index not in the table gives icon 0.
            Assert.Equal(0, SummonSkills.GetSummonSkillIconID(9));

            TyTalent talent = GameTalents.FindTalent(101);
            talent.TalentDescribe = "Armour +{0}";
            // Only the describe text is set here, so the 10 for level 2 comes from the talent's
            // loaded data; level 4 gives an empty string.
            Assert.Equal("Armour +10", talent.GetTalentDescribe(2));
            Assert.Equal(string.Empty, talent.GetTalentDescribe(4));

            Assert.Equal("Kill 10 heroes", TaskDesList.FindTask(2).TaskDes);
            Assert.Null(TaskDesList.FindTask(9));
        }

        [Fact]
        public void ASummonSkillReloadReplacesTheTableAndSkipsABadRow()
        {
            try
            {
                // Index 2 now gives 3022 and nothing answers 3, so the old rows are gone and the
                // row with index x was skipped.
                SummonSkills.LoadFromString("Index,LevelLimit,SkillID\n1,1,3011\nx,3,3021\n2,3,3022\n");
                Assert.Equal(3022, SummonSkills.GetSummonSkillIconID(2));
                Assert.Null(SummonSkills.FindSummonSkill(3));
            }
            finally
            {
                // Restores the table from the data file so later tests in the collection see the
                // loaded rows.
                SummonSkills.LoadFromString(File.ReadAllText(Path.Combine(TestData.DataPath, "summonskills.csv")));
            }
        }
    }
}
