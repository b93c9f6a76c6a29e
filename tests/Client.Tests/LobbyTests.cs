/*
 * Drives the lobby, room, matching, team and competition handlers without a server. Offline.Start
 * gives a GameNetwork, Offline.Feed hands it built Msg payloads in order, and each test then reads
 * the static UI state the handlers fill. Because that state is static, each test sets any callback
 * or flag it changed back in finally and disconnects. Room builds the room payload used by the
 * plain, matching and competition room tests. CatchBar collects message bar texts so they can be
 * compared exactly.
 */
using System.Collections.Generic;
using CS;
using Game;
using GUIGlobal;
using Xunit;

namespace Client.Tests
{
    public class LobbyTests
    {
        // MSG_ROOM_DATA's payload on map 1 for a room of 10: "Me" in seat 1, "Bob" in seat 2.
        internal static Msg Room(CSMessageType id)
        {
            // Each player entry is a name followed by six bytes. The first of these is the seat,
            // 1-based, so Me in seat 1 lands at index 0 and Bob in seat 2 at index 1.
            return new Msg(id).Byte(1).Byte(0xA2)
                .Name("Me").Byte(1).Byte(0).Byte(0).Byte(0).Byte(1).Byte(2)
                .Name("Bob").Byte(2).Byte(0).Byte(0).Byte(0).Byte(3).Byte(4);
        }

        /// <summary>
        /// Replaces the global bar callback with one that records every text; callers set it back
        /// to null in finally.
        /// </summary>
        private static List<string> CatchBar()
        {
            List<string> bar = new List<string>();
            UIGlobal.OnShowmessageBarInfo = (type, text, onReturn) => bar.Add(text);
            return bar;
        }

        [Fact]
        public void RoomSeatsFollowTheServer()
        {
            GameGloble.PlayerInfo.NickName = "Me";
            bool loaded = false;
            UIService.OnLoadRoom = () => loaded = true;
            GameNetwork net = Offline.Start();
            try
            {
                // In order: seat 2 (Bob) turns ready, and an AI is added with 3 + (1 << 4) = 19,
                // whose low four bits name seat 3 (index 2). Me then moves from seat 1 to seat 4,
                // and Me becomes owner.
                Offline.Feed(net, Room(CSMessageType.MSG_ROOM_DATA),
                    new Msg(CSMessageType.MSG_PLAYER_READY).Byte(2),
                    new Msg(CSMessageType.MSG_USER_ADD_AI).Byte(3 + (1 << 4)),
                    new Msg(CSMessageType.MSG_USER_CHANGE_SEAT).Byte(1).Byte(4),
                    new Msg(CSMessageType.MSG_ROOM_OWNER_CHANGE).Name("Me"));
                Assert.True(loaded);
                Assert.Equal(PlayerState.Room, UIPlayerGlobal.MainPlayerState);
                // Seat 4 on the wire is index 3, so the own position is 3.
                Assert.Equal(3, UIRoomGlobal.MyHeroPosition);
                Assert.Equal("Me", UIRoomGlobal.roomPlayers[3].Name);

                // Bob moves into the own seat and the own player into his, then back.
                Offline.Feed(net, new Msg(CSMessageType.MSG_USER_CHANGE_SEAT).Byte(2).Byte(4));
                // Seat 4 held Me, so the two swap: Me lands in seat 2, index 1.
                Assert.Equal(1, UIRoomGlobal.MyHeroPosition);
                Assert.Equal("Me", UIRoomGlobal.roomPlayers[1].Name);
                // The same message now moves Me from seat 2 back to seat 4. Seat 1 stays empty,
                // and index 1 keeps the ready state 1 set earlier.
                Offline.Feed(net, new Msg(CSMessageType.MSG_USER_CHANGE_SEAT).Byte(2).Byte(4));
                Assert.False(UIRoomGlobal.roomPlayers[0].Active);
                Assert.Equal(1, UIRoomGlobal.roomPlayers[1].State);
                Assert.True(UIRoomGlobal.roomPlayers[2].IsAI);
                // An AI seat takes its name from message text 116, not from the payload.
                Assert.Equal(UIGlobal.GetMessageStr(116), UIRoomGlobal.roomPlayers[2].Name);
                Assert.Equal("Me", UIRoomGlobal.RoomOwner);

                // Frees seat 2, so index 1 turns inactive.
                Offline.Feed(net, new Msg(CSMessageType.MSG_PLAYER_LEAVE_ROOM).Byte(2));
                Assert.False(UIRoomGlobal.roomPlayers[1].Active);

                // Leaving clears the own seat at index 3, sets the position to -1 and returns the
                // player to the hall.
                Offline.Feed(net, new Msg(CSMessageType.MSG_LEAVE_ROOM));
                Assert.False(UIRoomGlobal.roomPlayers[3].Active);
                Assert.Equal(-1, UIRoomGlobal.MyHeroPosition);
                Assert.Equal(PlayerState.Hall, UIPlayerGlobal.MainPlayerState);
            }
            finally
            {
                UIService.OnLoadRoom = null;
                net.Disconnect(true);
            }
        }

        [Fact]
        public void WrongRoomPasswordIsShown()
        {
            List<string> bar = CatchBar();
            GameNetwork net = Offline.Start();
            try
            {
                // The room ID 7 from the first message is kept for the password prompt; the
                // refusal that follows shows exactly one bar text.
                Offline.Feed(net, new Msg(CSMessageType.MSG_ROOM_NEED_PASSWORD).Word(7),
                    new Msg(CSMessageType.MSG_ROOM_PASSWORD_WRONG));
                Assert.Equal(7, UIRoomGlobal.PasswordRoomID);
                Assert.Equal(new[] { "Wrong room password." }, bar);
            }
            finally
            {
                UIGlobal.OnShowmessageBarInfo = null;
                net.Disconnect(true);
            }
        }

        [Fact]
        public void HeroesOwnedAndBoughtCanBeChosen()
        {
            List<string> bar = CatchBar();
            HeroList.PrepareLoadFromFile("heroes.csv");
            GameNetwork net = Offline.Start();
            try
            {
                // Hero 3 is bought, so it joins hero 1 in the choosable list, while hero 2,
                // neither owned nor bought, stays only in the total list. Select-hero puts seat 5
                // (index 4) on hero 3 with skin 1, and the fee message sets the random-hero price
                // to 300.
                Offline.Feed(net, new Msg(CSMessageType.MSG_GM_QUERY_HEROS).Byte(1).Byte(1).Byte(0),
                    new Msg(CSMessageType.MSG_GM_BUY_HERO_RESULT).Byte(0).Word(3),
                    new Msg(CSMessageType.MSG_USER_SELECT_HERO).Byte(5).Byte(3).Byte(1),
                    new Msg(CSMessageType.MSG_R2C_RANDOM_HERO_FEE).Int(300));
                Assert.Equal(new[] { 1, 2, 3 }, UIRoomGlobal.TotalAllHeroList);
                Assert.Equal(new[] { 1, 3 }, UIRoomGlobal.AllHeroList);
                Assert.True(UIPlayerGlobal.AllTYHeroList[1].ISFree);
                Assert.True(UIPlayerGlobal.TheOwnHeroList[3].IsOwn);
                Assert.True(UIGlobal.AllTYHeroInfo[3].IfHave);
                Assert.Equal(new[] { "You bought Mage." }, bar);
                Assert.Equal(3, UIRoomGlobal.roomPlayers[4].HeroID);
                Assert.Equal(1, UIRoomGlobal.roomPlayers[4].SkinID);
                Assert.Equal(300, UIRoomGlobal.RandomHeroMoney);
            }
            finally
            {
                UIGlobal.OnShowmessageBarInfo = null;
                net.Disconnect(true);
            }
        }

        [Fact]
        public void MatchingEndsInAMatchedRoom()
        {
            MapList.PrepareLoadFromFile("maps.csv");
            GameNetwork net = Offline.Start();
            try
            {
                // The request sets the matching flag and the count message the count; IsMatching
                // is static, so finally clears it.
                Offline.Feed(net, new Msg(CSMessageType.MSG_MATCHING_REQUEST).Byte(0),
                    new Msg(CSMessageType.MSG_MATCHING_COUNT).Byte(4));
                Assert.True(UIGlobal.IsMatching);
                Assert.Equal(4, UIMatchGlobal.MatchingCount);

                // The matched room reuses the same payload under its own message ID, so the seats
                // fill as they do for MSG_ROOM_DATA.
                Offline.Feed(net, Room(CSMessageType.MSG_MATCHING_ENTER_ROOM));
                Assert.Equal("Normal game 5v5", UIRoomGlobal.roomMapinfo.mapType);
                Assert.Equal("Bob", UIRoomGlobal.roomPlayers[1].Name);
            }
            finally
            {
                UIGlobal.IsMatching = false;
                net.Disconnect(true);
            }
        }

        [Fact]
        public void TeamIsListedThenDismissed()
        {
            List<string> bar = CatchBar();
            GameNetwork net = Offline.Start();
            try
            {
                // A count byte, then that many names, in order.
                Offline.Feed(net, new Msg(CSMessageType.MSG_TEAM_INFO).Byte(2).Name("Me").Name("Bob"));
                Assert.Equal(new[] { "Me", "Bob" }, UIMatchGlobal.TeamMembers);

                // Dismissal empties the member list and shows one bar text.
                Offline.Feed(net, new Msg(CSMessageType.MSG_DISMISS_TEAM));
                Assert.Empty(UIMatchGlobal.TeamMembers);
                Assert.Equal(new[] { "Your team has been dismissed." }, bar);
            }
            finally
            {
                UIGlobal.OnShowmessageBarInfo = null;
                net.Disconnect(true);
            }
        }

        [Fact]
        public void CompetitionRoomBansThenOrdersPicks()
        {
            // Set to match the own name in the room payload.
            GameGloble.PlayerInfo.NickName = "Me";
            // Null until the callback runs, so Assert.True(start) also fails if the start button
            // was never set.
            bool? start = null;
            UIRoomGlobal.OnSetStartButtonActive = active => start = active;
            GameNetwork net = Offline.Start();
            try
            {
                // After the room payload, the ban info makes the room a competition one that can
                // ban, with hero 2 first in the ban list; its trailing zero bytes are not
                // asserted.
                Offline.Feed(net, Room(CSMessageType.MSG_ENTER_COMPETITION_ROOM),
                    new Msg(CSMessageType.MSG_BAN_HERO_INFO).Byte(1).Byte(30).Byte(2).Byte(0).Byte(0).Byte(0).Byte(0).Byte(0));
                Assert.True(UIRoomGlobal.IsCompetition);
                Assert.True(UIRoomGlobal.IsCanBanHero);
                Assert.Equal(2, UIRoomGlobal.BanHeroList[0]);

                // Order position 1 sets stage 1 and turns the start button on.
                Offline.Feed(net, new Msg(CSMessageType.MSG_ORDER_POSITION_COMPETITION).Byte(1));
                Assert.Equal(1, UIRoomGlobal.CompetitionStage);
                Assert.True(start);
            }
            finally
            {
                UIRoomGlobal.OnSetStartButtonActive = null;
                UIRoomGlobal.IsCompetition = false;
                net.Disconnect(true);
            }
        }
    }
}
