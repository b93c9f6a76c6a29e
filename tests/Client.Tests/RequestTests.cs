/*
 * Checks the bytes of each outgoing lobby, social and guild request as the program fixture's
 * server receives them. Every test logs in through LoggedIn. Got sends one request, fetches the
 * packet with the given id, and checks its size against both the array length and the length word
 * at offset 0. Fields start at offset 4. Strings are read with Name, as a count byte and UTF-8
 * bytes inside a fixed-width field, or as raw UTF-8 running to the end of the packet.
 */
using System;
using System.Text;
using CS;
using Game;
using Xunit;

namespace Client.Tests
{
    // Requests of the lobby, social and guild jobs as the server stand-in receives them.
    [Collection("Program")]
    public class RequestTests
    {
        private ProgramFixture program;

        public RequestTests(ProgramFixture program)
        {
            this.program = program;
        }

        // Logs in as player1, runs the requests, disconnects.
        private void LoggedIn(Action requests)
        {
            try
            {
                Assert.True(program.Login("player1", "secret1"));
                requests();
            }
            finally
            {
                // Disconnects even when an assertion fails, so the shared fixture is not left
                // logged in for the next test.
                program.Net.Disconnect(false);
            }
        }

        // The packet with that id as the server got it, with the given size (field and length).
        private byte[] Got(int id, int size, Action send)
        {
            byte[] packet = program.Request((ushort)id, send);
            Assert.NotNull(packet);
            Assert.Equal(size, packet.Length);
            Assert.Equal(size, BitConverter.ToUInt16(packet, 0));
            return packet;
        }

        // A Delphi string: its UTF-8 byte count, then the bytes.
        private static string Name(byte[] packet, int at)
        {
            // The count byte sits at the given offset and the bytes follow it, so a field that
            // begins at 4 holds its text from 5.
            return Encoding.UTF8.GetString(packet, at + 1, packet[at]);
        }

        private static int Word(byte[] packet, int at)
        {
            return BitConverter.ToUInt16(packet, at);
        }

        [Fact]
        public void RoomRequestsCarryTheirIdsAndFields()
        {
            LoggedIn(() =>
            {
                Assert.Equal(300, Word(Got(101, 6, () => program.Net.SendQueryRoomList(300)), 4));
                // 48 bytes in all: the room-name field spans 4–28 and the password field 29–45,
                // followed by the bytes 3 and 1. "Zoë's room" counts 11 UTF-8 bytes because ë
                // takes two.
                byte[] create = Got(102, 48, () => program.Net.SendCreateRoom("Zoë's room", "pw12", 3, 1));
                Assert.Equal("Zoë's room", Name(create, 4));
                Assert.Equal("pw12", Name(create, 29));
                Assert.Equal(3, create[46]);
                Assert.Equal(1, create[47]);
                Assert.Equal(513, Word(Got(103, 6, () => program.Net.SendEnterRoom(513)), 4));
                // The room id word sits at 4, followed by a 17-byte password field from 6 to the
                // end at 23.
                byte[] enter = Got(106, 23, () => program.Net.SendEnterRoomEx(514, "secret"));
                Assert.Equal(514, Word(enter, 4));
                Assert.Equal("secret", Name(enter, 6));
                Got(104, 4, () => program.Net.SendLeaveRoom());
                Assert.Equal(7, Got(112, 5, () => program.Net.SendChangeSeat(7))[4]);
                Assert.Equal(9, Got(114, 5, () => program.Net.SendKickPlayer(9))[4]);
                // Seat in the low nibble, level in the high one.
                Assert.Equal(0x25, Got(115, 5, () => program.Net.SendAddAI(5, 2))[4]);
                Got(113, 4, () => program.Net.SendStartGame());
            });
        }

        [Fact]
        public void HeroRequestsCarryTheirIdsAndFields()
        {
            LoggedIn(() =>
            {
                byte[] hero = Got(111, 6, () => program.Net.SendSelectHero(12, 3));
                Assert.Equal(12, hero[4]);
                Assert.Equal(3, hero[5]);
                Assert.Equal(2, Got(10012, 5, () => program.Net.SendSelectWeapon(2))[4]);
                byte[] skills = Got(142, 6, () => program.Net.SendSelectSkills(4, 8));
                Assert.Equal(4, skills[4]);
                Assert.Equal(8, skills[5]);
                // The boolean picks the id, with true sending 131 and false sending 132, and both
                // carry the same word field.
                Assert.Equal(258, Word(Got(131, 6, () => program.Net.SendBuyHero(true, 258)), 4));
                Assert.Equal(259, Word(Got(132, 6, () => program.Net.SendBuyHero(false, 259)), 4));
                Assert.Equal(1025, Word(Got(10053, 6, () => program.Net.SendBuyWeapon(1025)), 4));
            });
        }

        [Fact]
        public void MatchingIsAskedAndCancelled()
        {
            LoggedIn(() =>
            {
                Assert.Equal(2, Got(514, 5, () => program.Net.SendMatchingGame(2))[4]);
                Got(134, 4, () => program.Net.SendCancelMatching());
            });
        }

        [Fact]
        public void AThirdPartyRegistrationCarriesItsWholeToken()
        {
            string token = new string('t', 300);
            LoggedIn(() =>
            {
                // 342 = 42 + 300. The token's length is a word at 39 rather than a count byte, so
                // all 300 characters fit beyond the 255 a byte could hold.
                byte[] regist = Got(31, 342, () => program.Net.SendRegistThird(token, "client"));
                Assert.Equal(300, Word(regist, 39));
                Assert.Equal(token, Encoding.UTF8.GetString(regist, 42, 300));
            });
        }

        [Fact]
        public void TeamRequestsCarryTheNameAndByte()
        {
            LoggedIn(() =>
            {
                // The team-name field runs from 4 to 22 and the byte follows at 23, making 24
                // bytes; without the byte the same layout gives 23.
                byte[] team = Got(512, 24, () => program.Net.SendCreateTeam("Zoë", 3));
                Assert.Equal("Zoë", Name(team, 4));
                Assert.Equal(3, team[23]);
                ushort invite = (ushort)CSMessageType.MSG_INVITE_TEAM;
                Assert.Equal("Ann", Name(Got(invite, 23, () => program.Net.SendPlayerNameMessage("Ann", invite)), 4));
                byte[] answer = Got(invite, 24, () => program.Net.SendPlayerNameByteMessage("Bob", 1, invite));
                Assert.Equal("Bob", Name(answer, 4));
                Assert.Equal(1, answer[23]);
            });
        }

        [Fact]
        public void CompetitionRequestsCarryTheirIdsAndByte()
        {
            LoggedIn(() =>
            {
                Assert.Equal(6, Got(10101, 5, () => program.Net.SendBanHero(6))[4]);
                Assert.Equal(2, Got(10102, 5, () => program.Net.SendQueryChangeHero(2))[4]);
                Assert.Equal(4, Got(10103, 5, () => program.Net.SendRequestChangeHero(4))[4]);
                Assert.Equal(1, Got(10104, 5, () => program.Net.SendReplyChangeHero(1))[4]);
            });
        }

        [Fact]
        public void ChatRequestsCarryTheTextAsUtf8()
        {
            string text = "hé 你好";
            // "hé 你好" takes 10 UTF-8 bytes (1 + 2 + 1 + 3 + 3), so each size below grows with n
            // rather than with the character count.
            int n = Encoding.UTF8.GetByteCount(text);
            LoggedIn(() =>
            {
                // The channel byte sits at 4, followed by the text with no count byte, running to
                // the end of the packet.
                byte[] talk = Got(20201, 5 + n, () => program.Net.SendPlayerTalking(4, text));
                Assert.Equal(4, talk[4]);
                Assert.Equal(text, Encoding.UTF8.GetString(talk, 5, n));
                // The horn packet takes its sender from the player info, so the nickname is set
                // first.
                GameGloble.PlayerInfo.NickName = "Me";
                // Channel byte 2 sits at 4, the sender-name field spans 5–23, and the text starts
                // at 24.
                byte[] horn = Got(20201, 24 + n, () => program.Net.SendHornChat(text, 20201, 2));
                Assert.Equal(2, horn[4]);
                Assert.Equal("Me", Name(horn, 5));
                Assert.Equal(text, Encoding.UTF8.GetString(horn, 24, n));
                // The name field spans 4–22 and the text starts at 23.
                byte[] society = Got(515, 23 + n, () => program.Net.SendSocietyTalk("Zoë", text));
                Assert.Equal("Zoë", Name(society, 4));
                Assert.Equal(text, Encoding.UTF8.GetString(society, 23, n));
                // Room talk has no other fields, so the text starts at 4.
                Assert.Equal(text, Encoding.UTF8.GetString(Got(116, 4 + n, () => program.Net.SendRoomTalk(text)), 4, n));
            });
        }

        [Fact]
        public void FriendRequestsCarryTheName()
        {
            ushort make = (ushort)CSMessageType.MSG_MAKE_FRIED;
            ushort delete = (ushort)CSMessageType.MSG_DELETE_FRIEND;
            LoggedIn(() =>
            {
                // Make and delete use the same name layouts as the team messages: 23 bytes, or 24
                // with the answer byte.
                Assert.Equal("Zoë", Name(Got(make, 23, () => program.Net.SendPlayerNameMessage("Zoë", make)), 4));
                byte[] answer = Got(make, 24, () => program.Net.SendPlayerNameByteMessage("Ann", 1, make));
                Assert.Equal("Ann", Name(answer, 4));
                Assert.Equal(1, answer[23]);
                Assert.Equal("Bob", Name(Got(delete, 23, () => program.Net.SendPlayerNameMessage("Bob", delete)), 4));
            });
        }

        [Fact]
        public void GuildRequestsCarryTheirIdsAndFields()
        {
            LoggedIn(() =>
            {
                // 105 = 4 + a 101-byte note field, which holds a count byte and up to 100 bytes.
                Assert.Equal("Meet at nine, Zoë", Name(Got(531, 105, () => program.Net.SendGuildNote("Meet at nine, Zoë")), 4));
                // A byte sits at 4, a word at 5 and a 32-bit int at 7. 70000 is beyond a word's
                // 65535, so all four bytes of the int are kept.
                byte[] item = Got(543, 11, () => program.Net.SendGuildActivateItem(2, 301, 70000));
                Assert.Equal(2, item[4]);
                Assert.Equal(301, Word(item, 5));
                Assert.Equal(70000, BitConverter.ToInt32(item, 7));
                // Shop requests and guild-invite replies share one layout, a byte at 4 and a word
                // at 5, for 7 bytes in all.
                byte[] shop = Got(541, 7, () => program.Net.SenderGuildShopItem(1, 258));
                Assert.Equal(1, shop[4]);
                Assert.Equal(258, Word(shop, 5));
                byte[] reply = Got(526, 7, () => program.Net.SendReplyInviteGuild(1, 770));
                Assert.Equal(1, reply[4]);
                Assert.Equal(770, Word(reply, 5));
            });
        }
    }
}
