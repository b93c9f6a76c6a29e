/*
 * Feeds league, lottery, holiday, VIP and hall messages into an offline network, then checks the
 * values kept in PlayerInfo and the UI globals and the hooks raised. Start resets the shared bars
 * list and routes every message bar text into it, so a test can assert exactly which texts
 * appeared and in what order. The league tests also show how match times are read: level limits, a
 * weekday bit mask, then times of day. When a time is missing, that read runs on into the next
 * message.
 */
using System.Collections.Generic;
using static CS.CSMessageType;
using Game;
using GUIGlobal;
using Xunit;

namespace Client.Tests
{
    // League, lottery, holiday events, VIP and boosts, hall switches and purchases.
    public class LeagueAndPayTests
    {
        /// <summary>
        /// Static so the hook from Start can write to it. It is cleared in each Start, so texts
        /// from earlier tests are never counted.
        /// </summary>
        private static List<string> bars = new List<string>();

        private static GameNetwork Start()
        {
            GameNetwork net = Offline.Start();
            bars.Clear();
            UIGlobal.OnShowmessageBarInfo = (type, text, answer) => bars.Add(text);
            return net;
        }

        [Fact]
        public void LeagueFillsPlayerInfoAndRaisesHooks()
        {
            GameNetwork net = Start();
            List<string> hooks = new List<string>();
            UIService.OnLeagueInfos = () => hooks.Add("i");
            UIService.OnLeagueClose = () => hooks.Add("c");
            UIService.OnLeagueMatchExpand = () => hooks.Add("e");
            // Each hook adds a letter followed by its arguments, so a message's fields show in the
            // string: verify bytes 4 and 1 give "v41".
            UIService.OnLeagueVerifyRet = (l, s) => hooks.Add("v" + l + s);
            UIService.OnLeagueLevelDown = (l, s) => hooks.Add("d" + l + s);
            UIService.OnLeagueLevelUpStart = (l, s, t) => hooks.Add("s" + l + s + t);
            UIService.OnLeagueLevelUpSCC = (l, s) => hooks.Add("u" + l + s);
            UIService.OnLeagueLevelUpFail = (l, s) => hooks.Add("f" + l + s);
            UIService.OnLeagueLevelLimit = w => hooks.Add("l" + w);
            try
            {
                Offline.Feed(net,
                    new Msg(MSG_GM_LEAGUEINFOS).Int(40).Int(25).Word(10).Word(6)
                        .Byte(3).Byte(2).Byte(200).Byte(1).Byte(3).Byte(1).Byte(0).Byte(0).Byte(0),
                    new Msg(MSG_LEAGUE_MATCH_TIME).Byte(1).Byte(9).Byte(0xA0).Word(1200).Word(2200),
                    new Msg(MSG_LEAGUE_VERIFY_RET).Byte(4).Byte(1),
                    new Msg(MSG_LEAGUE_LEVEL_DOWN).Byte(3).Byte(5),
                    new Msg(MSG_LEAGUE_LEVEL_UP_START).Byte(3).Byte(1).Byte(7),
                    new Msg(MSG_LEAGUE_LEVEL_UP_SUCC).Byte(2).Byte(5),
                    new Msg(MSG_LEAGUE_LEVEL_UP_FAIL).Byte(2).Byte(1),
                    new Msg(MSG_LEAGUE_LEVEL_LIMIT).Word(300),
                    new Msg(MSG_LEAGUE_MATCH_EXPAND),
                    new Msg(MSG_LEAGUE_CLOSE));

                PlayerInfo p = GameGloble.PlayerInfo;
                // Honor is -56 where the byte 200 was fed, since 200 read as a signed byte is 200
                // - 256.
                Assert.Equal(new[] { 40, 25, 10, 6, -56 },
                    new[] { p.LeagueTotalCount, p.LeagueTotalWin, p.LeagueLastCount, p.LeagueLastWin, p.LeagueHonor });
                Assert.Equal(new byte[] { 1, 2, 2, 0, 0 }, p.PromotedGames);
                Assert.Equal(new byte[] { 1, 9 }, UIGlobal.LeagueLvLimite);
                Assert.Equal(new short[] { 1200, 2200 }, UIGlobal.LeagueTimeLimite);
                // 0xA0 is 1010 0000. Its bits are read from the top, so days 0 and 2 are set and
                // the other five are not.
                Assert.Equal(new[] { true, false, true, false, false, false, false }, UIGlobal.LeagueWeekLimite);
                Assert.Equal(new byte[] { 2, 1 }, new[] { p.LeagueLevel, p.LeagueSubLevel });
                // Hooks fire one per message in feed order, and the match-time message raises
                // none.
                Assert.Equal(new[] { "i", "v41", "d35", "s317", "u25", "f21", "l300", "e", "c" }, hooks);
            }
            finally
            {
                net.Disconnect(true);
            }
        }

        [Fact]
        public void ShortLeagueTimeReadsIntoTheNextMessage()
        {
            GameNetwork net = Start();
            ushort wait = 0;
            // Only the limit's hook is set, so any value in wait shows the second message was
            // still handled after the short read.
            UIService.OnLeagueLevelLimit = w => wait = w;
            try
            {
                // One time of day of two, then a level limit in the same read.
                Offline.Feed(net,
                    new Msg(MSG_LEAGUE_MATCH_TIME).Byte(3).Byte(5).Byte(0x80).Word(900),
                    new Msg(MSG_LEAGUE_LEVEL_LIMIT).Word(30));

                // The missing time is read from the next message's size field (6); that message is still handled.
                Assert.Equal(new short[] { 900, 6 }, UIGlobal.LeagueTimeLimite);
                Assert.Equal(30, wait);
            }
            finally
            {
                net.Disconnect(true);
            }
        }

        [Fact]
        public void LotteryKeepsPrizesAndDraws()
        {
            GameNetwork net = Start();
            ushort shown = 0;
            // The hook reads LotteryAward itself, which shows the drawn item is stored before the
            // hook runs.
            UIPlayerGlobal.OnShowLotteryAward = () => shown = UIPlayerGlobal.LotteryAward;
            try
            {
                Offline.Feed(net,
                    new Msg(MSG_GM_LOTTERY_TYPES).Byte(2).Word(101).Word(305),
                    new Msg(MSG_GM_UPDATE_LOTTERY_COUNT).Int(3),
                    new Msg(MSG_GM_LOTTERY).Word(305));

                // A count of 2, then one word per prize.
                Assert.Equal(new ushort[] { 101, 305 }, UIPlayerGlobal.LotteryItems);
                Assert.Equal(3, UIPlayerGlobal.LotteryCount);
                Assert.Equal(305, shown);
            }
            finally
            {
                net.Disconnect(true);
            }
        }

        [Fact]
        public void HolidayAndActivitiesKeptAndResultsShown()
        {
            GameNetwork net = Start();
            try
            {
                Offline.Feed(net,
                    new Msg(MSG_AWARD_LEVEL_FLAG).Byte(2),
                    new Msg(MSG_GET_HOLIDAY_GIFT_DATE).Int(20240201).Int(20240215),
                    new Msg(MSG_HOLIDAY_EXCHANGE).Byte(1).Word(120).Word(900).Word(5),
                    new Msg(MSG_HOLIDAY_EXCHANGE_NUM).Byte(1).Byte(3),
                    new Msg(MSG_REQUEST_HOLIDAY_GIFTS).Byte(1).Word(130),
                    new Msg(MSG_USE_GIFT_CODE).Byte(2),
                    new Msg(MSG_S2C_QUERY_ACTIVELY).Int(5),
                    new Msg(MSG_S2C_QUERY_ACTIVELY_INFO).Byte(1).Byte(7).Int(40),
                    new Msg(MSG_REQ_S2C_ACTIVELY_AWARD).Byte(0),
                    new Msg(MSG_REQUEST_ACTIVITY_INFO).Text("Event"));

                Assert.Equal(2, UIPayGlobal.HolidayPayCount);
                Assert.Equal(20240215, UIPayGlobal.HolidayEndDate);
                HolidayExchange exchange = Assert.Single(UIPayGlobal.HolidayExchanges);
                // The fourth value, Num 3, comes from the separate exchange-count message and is
                // set on the one exchange.
                Assert.Equal(new ushort[] { 120, 900, 5, 3 }, new[] { exchange.ItemID, exchange.NeedItemID, exchange.NeedCount, exchange.Num });
                Assert.Equal(new ushort[] { 130 }, UIPayGlobal.HolidayGifts);
                Assert.Equal(5, UIPlayerGlobal.ActivelyFlag);
                Assert.Equal(40, UIPlayerGlobal.ActivelyInfo[7]);
                // Only the gift-code and actively-award results show a bar; the other messages fed
                // here add none.
                Assert.Equal(new[] { "This gift code has already been used.", "Activity reward taken." }, bars);
                Assert.Equal("Event", UIGlobal.HallActivityInfo);
            }
            finally
            {
                net.Disconnect(true);
            }
        }

        [Fact]
        public void VipAndBoostValuesAreKept()
        {
            GameNetwork net = Start();
            try
            {
                Offline.Feed(net,
                    new Msg(MSG_AWARD_MONTHS_VALUE).Int(300),
                    new Msg(MSG_AWARD_PAY_VALUE).Int(6480),
                    new Msg(MSG_MONTH_CARD_VALUE).Int(17),
                    new Msg(MSG_CHANGE_VIP_LEVEL).Byte(4),
                    new Msg(MSG_DOUBLE_GOLD_TIME).Int(3600),
                    new Msg(MSG_DOUBLE_GOLD_COUNT).Int(2),
                    new Msg(MSG_DOUBLE_EXP_TIME).Int(1800),
                    new Msg(MSG_DOUBLE_EXP_COUNT).Int(5),
                    new Msg(MSG_GM_GET_FIRST_WIN).Int(95));

                // Each message sets exactly one value, and each is stored unchanged, the VIP level
                // byte 4 included.
                Assert.Equal(new[] { 300, 6480, 17, 4 }, new[] { UIPayGlobal.AwardMonthsValue, UIPayGlobal.PayAwardValue,
                    UIPayGlobal.MonthCardValue, GameGloble.PlayerInfo.VIPLevel });
                Assert.Equal(new[] { 3600, 2, 1800, 5, 95 }, new[] { UIPlayerGlobal.DoubleGoldTime, UIPlayerGlobal.DoubleGoldCount,
                    UIPlayerGlobal.DoubleExpTime, UIPlayerGlobal.DoubleExpCount, UIPlayerGlobal.FirstWinMinute });
            }
            finally
            {
                net.Disconnect(true);
            }
        }

        [Fact]
        public void HallFeedbackShownAndSwitchesKept()
        {
            GameNetwork net = Start();
            try
            {
                Offline.Feed(net,
                    new Msg(MSG_CHAT_ADVICE_TO_SERVER).Byte(0),
                    new Msg(MSG_OPEN_CLOSE).Int(6));

                // Result 0 of the advice message gives the thank-you text and no other bar.
                Assert.Equal(new[] { "Thank you. Your feedback has been sent." }, bars);
                // The int from MSG_OPEN_CLOSE is kept as given.
                Assert.Equal(6, UIGlobal.HallCloseFlag);
            }
            finally
            {
                net.Disconnect(true);
            }
        }
    }
}
