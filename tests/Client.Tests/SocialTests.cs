/*
 * Feeds server messages through the offline network and checks how the static chat, friend, mail
 * and rank globals fill and which UI hooks fire. Start clears those lists and routes every message
 * bar into the bars list as "type text", because the globals outlive each test. Each test then
 * sets its own hooks, feeds messages with Offline.Feed, and compares the resulting lists, hook
 * order and bars.
 */
using System.Collections.Generic;
using CS;
using Game;
using GUIGlobal;
using Xunit;

namespace Client.Tests
{
    // Chat, friends, mail, ranks and history, fed as the server sends them.
    public class SocialTests
    {
        /// <summary>
        /// Static so the message-bar hook set in Start can add to it; it is cleared at each Start.
        /// </summary>
        private static List<string> bars = new List<string>();

        private static GameNetwork Start()
        {
            GameNetwork net = Offline.Start();
            bars.Clear();
            UIGlobal.OnShowmessageBarInfo = (type, text, answer) => bars.Add(type + " " + text);
            foreach (List<TalkInfo> list in new[] { UIChatGlobal.ChatGuildList, UIChatGlobal.ChatWorldList,
                UIChatGlobal.ChatPrivateList, UIChatGlobal.ChatRoomList })
                list.Clear();
            UIFriendGlobal.FriendList.Clear();
            UIMailGlobal.MailList.Clear();
            return net;
        }

        [Fact]
        public void ChatMessagesFillTheirChannels()
        {
            GameNetwork net = Start();
            List<string> hooks = new List<string>();
            // Guild chat is opened and a hall control is set so the guild tip and hall shortcut
            // hooks can fire; both are undone in finally.
            UIChatGlobal.GuildChatIsOpen = true;
            UIGlobal.theHallControl = new HallControl();
            HallControl.OnSetChatMessageActive = active => hooks.Add("tip " + active);
            HallControl.OnUpdateHallShortCutChatInfo = (channel, talk) => hooks.Add("hall " + channel + talk.chattext);
            UIChatGlobal.OnUpdateChatInfo = type => hooks.Add("chat " + type);
            UIChatGlobal.OnUpdatePrivateChatInfo = () => hooks.Add("private");
            UIMatchGlobal.OnUpdateTeamChat = (name, text) => hooks.Add("team " + name + text);
            try
            {
                // Channel byte 2 lands in the guild list and the hall shortcut, while 1 goes only
                // to the team-chat hook. Society chat goes to the private list, guild chat arrives
                // with no name, and room talk goes to the room list.
                Offline.Feed(net,
                    new Msg(CSMessageType.MSG_PLAYER_TALKING).Byte(2).Name("Ann").Text("hi all"),
                    new Msg(CSMessageType.MSG_PLAYER_TALKING).Byte(1).Name("Bob").Text("go mid"),
                    new Msg(CSMessageType.MSG_SCOIETY_CHAT).Name("Cid").Text("psst"),
                    new Msg(CSMessageType.MSG_GUILD_CHAT).Text("Level 3"),
                    new Msg(CSMessageType.MSG_ROOM_TALK).Name("Dan").Text("ready?"));

                List<TalkInfo> lines = new List<TalkInfo>(UIChatGlobal.ChatGuildList);
                lines.AddRange(UIChatGlobal.ChatPrivateList);
                lines.AddRange(UIChatGlobal.ChatRoomList);
                // The lists are joined in the order guild, private, room. The guild-chat line has
                // an empty name, so it reads ":Level 3".
                Assert.Equal(new[] { "Ann:hi all", ":Level 3", "Cid:psst", "Dan:ready?" },
                    lines.ConvertAll(t => t.name + ":" + t.chattext));
                Assert.True(UIChatGlobal.isShowGuildChatTip);
                // Hook order follows the feed: Ann's guild line raises the chat, tip and hall
                // hooks in that order, while Bob's raises only the team hook.
                Assert.Equal(new[] { "chat Hall_Guild", "tip True", "hall 2hi all", "team Bobgo mid", "private",
                    "chat Hall_Guild", "chat Room_All" }, hooks);
            }
            finally
            {
                UIGlobal.theHallControl = null;
                UIChatGlobal.GuildChatIsOpen = false;
                net.Disconnect(true);
            }
        }

        [Fact]
        public void WorldChatAtItsLimitDropsTheOldestLine()
        {
            GameNetwork net = Start();
            // Fills the world list to 100 lines, P0 to P99, so one more line goes past the limit.
            for (int i = 0; i < 100; i++)
                UIChatGlobal.ChatWorldList.Add(new TalkInfo { name = "P" + i, chattext = "line " + i });
            UIChatGlobal.WorldChatIsOpen = true;
            UIChatGlobal.isShowWorldChatTip = false;
            try
            {
                // Channel byte 4 is world chat.
                Offline.Feed(net, new Msg(CSMessageType.MSG_PLAYER_TALKING).Byte(4).Name("Eve").Text("newest"));

                Assert.Equal(100, UIChatGlobal.ChatWorldList.Count);
                // P0 was dropped and the new line appended at index 99, which leaves the count at
                // 100.
                Assert.Equal("P1", UIChatGlobal.ChatWorldList[0].name);
                Assert.Equal("newest", UIChatGlobal.ChatWorldList[99].chattext);
                Assert.True(UIChatGlobal.isShowWorldChatTip);
            }
            finally
            {
                UIChatGlobal.WorldChatIsOpen = false;
                net.Disconnect(true);
            }
        }

        [Fact]
        public void FriendMessagesKeepTheListsThatIsFriendsAnswersFrom()
        {
            GameNetwork net = Start();
            int updates = 0;
            UIFriendGlobal.OnUpdateFriendList = () => updates++;
            try
            {
                // Trace: the list gives Ann 1, Bob 0 and Cid 2. Bob then becomes 2, Ann is renamed
                // Anna, and Anna's face becomes 7, while Zed, who is not a friend, is skipped. Dan
                // is added with state 0 and face 0, and Cid is removed.
                Offline.Feed(net,
                    new Msg(CSMessageType.MSG_FRIEND_LIST).Byte(3).Name("Ann").Byte(1).Name("Bob").Byte(0).Name("Cid").Byte(2),
                    new Msg(CSMessageType.MSG_FRIEND_STATE).Name("Bob").Byte(2),
                    new Msg(CSMessageType.MSG_FRIEND_NAME).Name("Ann").Name("Anna"),
                    new Msg(CSMessageType.MSG_FRIEND_FACE).Byte(2).Name("Anna").Word(7).Name("Zed").Word(9),
                    new Msg(CSMessageType.MSG_ACCEPT_FRIEND).Name("Dan"),
                    new Msg(CSMessageType.MSG_DELETE_FRIEND).Name("Cid"),
                    new Msg(CSMessageType.MSG_LEISURE_FRIENDS).Byte(1).Name("Anna"),
                    new Msg(CSMessageType.MSG_UNFANILIAR_LIST).Byte(2).Name("Xi").Name("Yu"));
                // These three messages raise message bars: an Ask for Eve's request, and notices
                // for the refusal and the failure. None of them adds to the friend list.
                Offline.Feed(net,
                    new Msg(CSMessageType.MSG_MAKE_FRIED).Name("Eve"),
                    new Msg(CSMessageType.MSG_REFUSE_FRIEND).Name("Fay"),
                    new Msg(CSMessageType.MSG_MAKE_FRIEND_FAIL).Name("Gus"));

                Assert.Equal(new[] { "Anna 1 7", "Bob 2 0", "Dan 0 0" },
                    UIFriendGlobal.FriendList.ConvertAll(f => f.Name + " " + f.State + " " + f.FaceID));
                // IsFriends goes by the current list, so the renamed Ann and the deleted Cid are
                // not friends.
                Assert.Equal(new[] { true, false, false },
                    new[] { UIFriendGlobal.IsFriends("Anna"), UIFriendGlobal.IsFriends("Ann"), UIFriendGlobal.IsFriends("Cid") });
                Assert.Equal(new[] { "Anna" }, UIFriendGlobal.LeisureFriendList);
                Assert.Equal(new[] { "Xi", "Yu" }, UIFriendGlobal.UnfaniliarList);
                // The eight updates match the eight messages of the first feed.
                Assert.Equal(8, updates);
                Assert.Equal(new[] { "Notice Dan is now your friend.", "Notice Cid is no longer your friend.",
                    "Ask Eve wants to be your friend. Accept?", "Notice Fay refused your friend request.",
                    "Notice Gus could not be added as a friend." }, bars);
            }
            finally
            {
                net.Disconnect(true);
            }
        }

        [Fact]
        public void MailMessagesKeepTheMailBox()
        {
            GameNetwork net = Start();
            int updates = 0;
            UIMailGlobal.OnUpdateMailList = () => updates++;
            UIMailGlobal.HasNewMail = false;
            try
            {
                // Each mail's title is a name field 24 bytes wide, and the last int of each mail
                // is its gold: 500, 0 and 300.
                Offline.Feed(net,
                    new Msg(CSMessageType.MSG_MAIL_LIST).Byte(2)
                        .Int(11).Name("System").Name("Welcome", 24).Int(500)
                        .Int(12).Name("Ann").Name("Hi", 24).Int(0),
                    new Msg(CSMessageType.MSG_MAIL_NEW).Int(13).Name("Bob").Name("Gift", 24).Int(300),
                    new Msg(CSMessageType.MSG_MAIL_MAIL).Int(11).Text("Gold!"),
                    new Msg(CSMessageType.MSG_MAIL_TAKE_ATTACH).Int(11),
                    new Msg(CSMessageType.MSG_S2C_REMOVE_EMAIL).Int(12));

                // Mail 11 took its content from MAIL_MAIL and had its gold set to 0 when the
                // attachment was taken. Mail 12 was removed, and mail 13 from MAIL_NEW has no
                // content.
                Assert.Equal(new[] { "11 System Welcome 0 Gold!", "13 Bob Gift 300 " },
                    UIMailGlobal.MailList.ConvertAll(m => m.MailID + " " + m.Sender + " " + m.Title + " " + m.Gold + " " + m.Content));
                Assert.True(UIMailGlobal.HasNewMail);
                Assert.Equal(5, updates);
                Assert.Equal(new[] { "Notice You took the mail's attachment." }, bars);
            }
            finally
            {
                net.Disconnect(true);
            }
        }

        [Fact]
        public void RankAndHistoryMessagesFillTheirLists()
        {
            GameNetwork net = Start();
            List<string> hooks = new List<string>();
            UIRankGlobal.OnUpdateRankList = () => hooks.Add("rank");
            UIRankGlobal.OnUpdateMapHistory = () => hooks.Add("history");
            try
            {
                // Rank entries are a name and an int. Each history entry is a map byte, a hero
                // word and a result byte, where 1 reads as a win and 2 does not.
                Offline.Feed(net,
                    new Msg(CSMessageType.MSG_RANK_VALUE).Byte(2).Name("Ann").Int(2400).Name("Bob").Int(1900),
                    new Msg(CSMessageType.MSG_MAP_HISTORY).Byte(2).Byte(1).Word(12).Byte(1).Byte(2).Word(5).Byte(2));

                Assert.Equal(new[] { "Ann 2400", "Bob 1900" }, UIRankGlobal.RankList.ConvertAll(r => r.Name + " " + r.Value));
                Assert.Equal(new[] { "1 12 True", "2 5 False" },
                    UIRankGlobal.MapHistoryList.ConvertAll(g => g.MapID + " " + g.HeroID + " " + g.IsWin));
                // Each list raises its hook once.
                Assert.Equal(new[] { "rank", "history" }, hooks);
            }
            finally
            {
                net.Disconnect(true);
            }
        }
    }
}
