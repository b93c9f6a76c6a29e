/*
 * Feeds the handlers for titles, achievements, invites, gold, the bag, magic stones, talents and
 * tasks through an offline GameNetwork, then checks the static UI state they fill. Start brings up
 * the network, prepares the title, achievement and task tables, starts FileLoader and routes bar
 * texts into the bar field. Stop clears the bar callback and disconnects. Since that state is
 * static, each test asserts only values its own messages set, or compares against a count taken
 * before feeding.
 */
using CS;
using Game;
using GUIGlobal;
using TyBase;
using Xunit;

namespace Client.Tests
{
    // The player's goods and progress: titles, achievements, invites, gold, bag, magic stones, talents, tasks.
    public class PlayerGoodsTests
    {
        /// <summary>
        /// Last bar text shown; each new text overwrites it, so only the final one can be checked.
        /// </summary>
        private string bar;

        private GameNetwork Start()
        {
            GameNetwork net = Offline.Start();
            DBATitle.PrepareLoadFromFile("titles.csv");
            DBAchievements.PrepareLoadFromFile("achievements.csv");
            TaskDesList.PrepareLoadFromFile("tasks.csv");
            // Runs after all three PrepareLoadFromFile calls, once the tables are named.
            FileLoader.StartLoad(null);
            UIGlobal.OnShowmessageBarInfo = (type, message, onReturn) => bar = message;
            return net;
        }

        private static void Stop(GameNetwork net)
        {
            UIGlobal.OnShowmessageBarInfo = null;
            net.Disconnect(true);
        }

        [Fact]
        public void TitlesAndAchievementsFillTheAchievementState()
        {
            GameNetwork net = Start();
            int shown = 0;
            UIAchievementGlobal.OnShowGetAchievement = id => shown = id;
            try
            {
                // Title 2 is got and then used. The achievement query lists two entries (1 at 1, 2
                // at 40). Achievement 3 is then got at 10, which calls the show callback with 3,
                // and the achievement value becomes 60.
                Offline.Feed(net,
                    new Msg(CSMessageType.MSG_GM_GET_TITLE).Byte(2),
                    new Msg(CSMessageType.MSG_GM_USE_TITLE).Byte(2),
                    new Msg(CSMessageType.MSG_GM_QUERY_ACHIEVEMENT).Byte(2).Byte(1).Int(1).Byte(2).Int(40),
                    new Msg(CSMessageType.MSG_GM_GET_ACHIEVEMENT).Byte(3).Int(10),
                    new Msg(CSMessageType.MSG_GM_ACHIEVEMENT_VALUE).Int(60));

                // The title just got is the last one in the list.
                TitleInfo title = UIAchievementGlobal.PlayerOwnTitle[UIAchievementGlobal.PlayerOwnTitle.Count - 1];
                Assert.Equal("Veteran", title.TitleName);
                Assert.Equal(500, title.LastStepReward);
                Assert.Equal(2, UIAchievementGlobal.CurUseTitle);
                Assert.Equal(40, UIAchievementGlobal.Achievements[2]);
                Assert.Equal(10, UIAchievementGlobal.Achievements[3]);
                Assert.Equal(3, shown);
                Assert.Equal(60, UIAchievementGlobal.AchievementValue);
            }
            finally
            {
                UIAchievementGlobal.OnShowGetAchievement = null;
                Stop(net);
            }
        }

        [Fact]
        public void ATitleTheTableDoesNotHoldIsNotGiven()
        {
            GameNetwork net = Start();
            bool shown = false;
            UIPlayerGlobal.OnShowGetTitle = () => shown = true;
            try
            {
                int count = UIAchievementGlobal.PlayerOwnTitle.Count;
                // Title 9 is not in the title table, so the list keeps its count and the show
                // callback is not called.
                Offline.Feed(net, new Msg(CSMessageType.MSG_GM_GET_TITLE).Byte(9));

                Assert.Equal(count, UIAchievementGlobal.PlayerOwnTitle.Count);
                Assert.False(shown);
            }
            finally
            {
                UIPlayerGlobal.OnShowGetTitle = null;
                Stop(net);
            }
        }

        [Fact]
        public void InviteAndShareFillTheSpreadInfo()
        {
            GameNetwork net = Start();
            try
            {
                Offline.Feed(net,
                    new Msg(CSMessageType.MSG_UPDATE_INVITER_INFO).Name("AB12", 16).Name("Alice").Int(300).Int(20),
                    new Msg(CSMessageType.MSG_C2S_AWARD_INVITE_MONEY).Int(50).Int(7),
                    new Msg(CSMessageType.MSG_TAKE_INVITE_AWARD).Byte(1),
                    new Msg(CSMessageType.MSG_SET_INVITER_RESULT).Byte(1),
                    new Msg(CSMessageType.MSG_GM_QUERY_SHARE).Byte(4));

                Assert.Equal("Alice", UIPlayerGlobal.InviterName);
                Assert.Equal(0, UIPlayerGlobal.InviteGold);
                Assert.Equal(7, UIPlayerGlobal.InviteCash);
                Assert.Equal("No player has this invite code.", bar);
                Assert.Equal(4, UIPlayerGlobal.ShareCount);
            }
            finally
            {
                Stop(net);
            }
        }

        [Fact]
        public void GoldAndBagMessagesKeepTheBag()
        {
            GameNetwork net = Start();
            // Gold is static, so it is zeroed first: 0 + 500 − 120 = 380.
            GameGloble.PlayerInfo.Gold = 0;
            try
            {
                // The bag query fills 1001×2 and 2001×1, and the add makes 1001 into 5. The
                // multi-add gives 3001×1 and adds to 2001. The update sets 3001 to 9 rather than
                // adding (1 + 9 would give 10), and 2001 is then deleted.
                Offline.Feed(net,
                    new Msg(CSMessageType.MSG_GM_ADD_GOLD).Int(500),
                    new Msg(CSMessageType.MSG_GM_DEC_GOLD).Int(120),
                    new Msg(CSMessageType.MSG_GM_QUERY_BAG).Byte(2).Word(1001).Word(2).Word(2001).Word(1),
                    new Msg(CSMessageType.MSG_S2C_BAG_ADD).Word(1001).Word(3),
                    new Msg(CSMessageType.MSG_S2C_BAG_ADD_MULTI).Byte(2).Word(3001).Word(1).Word(2001).Word(4),
                    new Msg(CSMessageType.MSG_S2C_BAG_UPDATE).Word(3001).Word(9),
                    new Msg(CSMessageType.MSG_S2C_BAG_DEL).Word(2001),
                    new Msg(CSMessageType.MSG_REQ_S2C_ONCE_ITEM_OPERATED).Int(1),
                    new Msg(CSMessageType.MSG_GM_SET_ONCE_ITEM_FLAG).Byte(3));

                Assert.Equal(380, GameGloble.PlayerInfo.Gold);
                Assert.Equal(5, UIPlayerGlobal.BagItems[1001]);
                Assert.Equal(9, UIPlayerGlobal.BagItems[3001]);
                // 1 from the operated message, then flag 3 sets bit 1 << 3 = 8, so 1 | 8 = 9.
                Assert.Equal(9u, UIPlayerGlobal.OnceItemFlags);
            }
            finally
            {
                Stop(net);
            }
        }

        [Fact]
        public void MagicStoneMessagesKeepStonesAndSlates()
        {
            GameNetwork net = Start();
            try
            {
                // Stone 11 goes 2 + 1 = 3. The first slate, "Attack", holds 11 in slot 0, and
                // slot-add makes a second slate. The set message puts 11 in slate 1, slot 2, and
                // the label message renames slate 1; slate indexes start at 0. The compound
                // message ends in the failure text.
                Offline.Feed(net,
                    new Msg(CSMessageType.MSG_S2C_MS_BAG).Byte(1).Word(11).Word(2),
                    new Msg(CSMessageType.MSG_REQ_S2C_MS_ADD).Word(11).Word(1),
                    new Msg(CSMessageType.MSG_S2C_MS_SVOT).Byte(1).Name("Attack").Word(11).Word(0).Word(0).Word(0).Word(0).Word(0),
                    new Msg(CSMessageType.MSG_REQ_S2C_MS_SLOT_ADD),
                    new Msg(CSMessageType.MSG_REQ_S2C_MS_SET).Byte(1).Byte(2).Word(11),
                    new Msg(CSMessageType.MSG_REQ_S2C_MS_SLOT_LABEL).Byte(1).Name("Defence"),
                    new Msg(CSMessageType.MSG_REQ_S2C_MS_SELECTED).Byte(1),
                    new Msg(CSMessageType.MSG_REQ_S2C_MS_COMPOUND).Byte(1));

                Assert.Equal(3, UIPlayerGlobal.MagicStones[11]);
                Assert.Equal(2, UIPlayerGlobal.MagicSlates.Count);
                Assert.Equal(11, UIPlayerGlobal.MagicSlates[0].Stones[0]);
                Assert.Equal("Defence", UIPlayerGlobal.MagicSlates[1].Label);
                Assert.Equal(11, UIPlayerGlobal.MagicSlates[1].Stones[2]);
                Assert.Equal(1, UIPlayerGlobal.SelectedMagicSlate);
                Assert.Equal("The magic stones could not be composed.", bar);
            }
            finally
            {
                Stop(net);
            }
        }

        [Fact]
        public void TalentMessagesKeepThePages()
        {
            GameNetwork net = Start();
            try
            {
                // The talents message gives one page with talent 101 at 3 and 102 at 1. The page
                // count then becomes 2, and the update puts talent 201 at 2 on page 1.
                Offline.Feed(net,
                    new Msg(CSMessageType.MSG_TALENTS).Byte(1).Byte(2).Word(101).Byte(3).Word(102).Byte(1),
                    new Msg(CSMessageType.MSG_TALENT_PAGE_COUNT).Byte(2),
                    new Msg(CSMessageType.MSG_TALENT_UPDATE).Byte(1).Word(201).Byte(2),
                    new Msg(CSMessageType.MSG_TALENT_SELECTED).Byte(1));

                Assert.Equal(2, UIPlayerGlobal.TalentPages.Count);
                Assert.Equal(3, UIPlayerGlobal.TalentPages[0][101]);
                Assert.Equal(2, UIPlayerGlobal.TalentPages[1][201]);
                Assert.Equal(1, UIPlayerGlobal.SelectedTalentPage);
            }
            finally
            {
                Stop(net);
            }
        }

        [Fact]
        public void TaskMessagesKeepTheTasksAndNameTheReward()
        {
            GameNetwork net = Start();
            try
            {
                // Two task entries, each a Word ID, a Word value and a Byte, so task 1 holds 2.
                // Task 1 is locked and task 2's lock is cancelled, leaving only 1 locked; the
                // reward for task 2 sets the bar text.
                Offline.Feed(net,
                    new Msg(CSMessageType.MSG_TASK_LIST).Byte(2).Word(1).Word(2).Byte(0).Word(2).Word(10).Byte(1),
                    new Msg(CSMessageType.MSG_TASK_LOCK).Word(1),
                    new Msg(CSMessageType.MSG_TASK_CANCEL_LOCK).Word(2),
                    new Msg(CSMessageType.MSG_TASK_REWARD).Word(2));

                Assert.Equal(2, UIPlayerGlobal.Tasks[1]);
                Assert.Equal(new ushort[] { 1 }, UIPlayerGlobal.LockedTasks.ToArray());
                // The text joins the task's description with its gold reward.
                Assert.Equal("Task done: Kill 10 heroes. You get 50 gold.", bar);
            }
            finally
            {
                Stop(net);
            }
        }
    }
}
