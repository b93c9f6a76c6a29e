/*
 * Feeds hand-built battle messages into an offline network and checks what the fight screens'
 * static state holds afterwards: own hero gold, revive time and skills, kill streaks and camp
 * scores, per-player records, exits shown in chat, surrender votes and the end of the battle.
 * Battle sets up the same four-player match for every test, and End undoes its static changes.
 * Each test therefore pairs the two in try/finally and clears any hook it set there as well. The
 * nested Requests class instead logs in through a shared program fixture and checks the bytes of
 * the requests the fight sends.
 */
using System.Collections.Generic;
using CS;
using Game;
using GameUI;
using GUIBase;
using GUIGlobal;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
    // The battle as the fight screens see it: own hero, scores and kills, surrender, the end.
    public class FightTests
    {
        // Offline, a recording playing for "Me": map 1, seats 1-3 Me, Foe, Ally (odd seats camp 1), seat 10 Last.
        private static GameNetwork Battle()
        {
            // Messages reach the game only through Offline.Feed, and they are handled in the order
            // fed.
            GameNetwork net = Offline.StartBattle();
            // Playback with VideoPlayerName "Me" sets whose view the battle takes, so the tests
            // find Me's data at allPlayerInfo[0].
            GameRecorder.Playing = true;
            GameRecorder.NowVideoVersion = GameRecorder.VideoVersion;
            GameRecorder.VideoPlayerName = "Me";
            // The two header bytes are followed by exactly four player records, one per name.
            Msg start = new Msg(CSMessageType.MSG_START_GAME).Byte(1).Byte(4);
            string[] names = { "Me", "Foe", "Ally", "Last" };
            for (int i = 0; i < names.Length; i++)
                start.Name(names[i]).Byte(i < 3 ? i + 1 : 10).Byte(1).Byte(0).Byte(0).Byte(0).Byte(0).Byte(0);
            Offline.Feed(net, start, new Msg(CSMessageType.MSG_S2C_ACTOR_GAMEDAT).Byte(1));
            GameGloble.EnterGameScene(1);
            return net;
        }

        /// <summary>
        /// Undoes the static state Battle set, so the next test doesn't begin in playback or with a
        /// message loop left over. It is called from every test's finally.
        /// </summary>
        private static void End(GameNetwork net)
        {
            GameRecorder.Playing = false;
            GameGloble.localMessageLoop = null;
            net.Disconnect(true);
        }

        // An object of role at x, 0 in camp; a building when shown as a resource.
        private static Msg Show(CSMessageType id, int objID, int role, int camp, float x)
        {
            // Callers append the fields that remain for the message type: one byte for a resource,
            // or two ints and a byte for a control object.
            return new Msg(id).Int(objID).Word(role).Byte(camp).Byte(1).Float(x).Float(0).Int(100).Int(100).Float(10).Float(1).Float(2);
        }

        /// <summary>
        /// Advances the engine count steps of 0.1 s each, so Frames(10) is one second of game time.
        /// </summary>
        private static void Frames(int count)
        {
            for (int i = 0; i < count; i++)
                Engine.Frame(0.1f);
        }

        [Fact]
        public void TheOwnHeroPanelKeepsGoldReviveTimeAndSkills()
        {
            GameNetwork net = Battle();
            int money = 0;
            // The hook is the only way to see the gold, so it is set before the feed and cleared
            // in finally to keep it out of other tests.
            GameNetwork.OnGetMoney = gold => money = gold;
            try
            {
                Msg skills = new Msg(CSMessageType.MSG_ACTOR_SKILLS).Word(1011).Word(1021);
                // Pads the list to one word per slot up to SKILLS_COUNT. The two real skills fill
                // slots 0 and 1.
                for (int i = 2; i < UIGloble.SKILLS_COUNT; i++)
                    skills.Word(0);
                Offline.Feed(net, new Msg(CSMessageType.MSG_ACTOR_SCORE).Int(350),
                    new Msg(CSMessageType.MSG_ACTOR_REVIVETIME).Word(12), skills,
                    new Msg(CSMessageType.MSG_SKILL_UPGRADE).Byte(0).Byte(2));
                Assert.Equal(350, money);
                // Same, not Equal: the revive timer shown on the panel is the very object held as
                // Me's DieTime, so updating one updates the other.
                Assert.Same(UIGlobal.allPlayerInfo[0].DieTime, UIGlobal.MainActorReviveTime);
                Assert.Equal(12f, UIGlobal.MainActorReviveTime.CurrCDTime);
                // Slot 0 rose to level 2: skill 1012, named after its base level.
                Assert.Equal(1012, UIGloble.heroSkills[0]);
                Assert.Equal("Slash", UIHeroGlobal.SkillNames[0]);
                Assert.Equal("Rushes forward and stuns the first enemy hit.", UIHeroGlobal.SkillDescribes[1]);
            }
            finally
            {
                GameNetwork.OnGetMoney = null;
                End(net);
            }
        }

        [Fact]
        public void AKillStreakAndTheCampScoresReachTheFightScreen()
        {
            GameNetwork net = Battle();
            try
            {
                // The list is static and outlives tests, so it is emptied first; indexes 0 and 1
                // below are then this feed's entries.
                UIGlobal.FightingKillInfoTempList.Clear();
                // Ally (camp 1, seat 3) kills a third in a row; camp 2 then downs all of camp 1.
                Offline.Feed(net, new Msg(CSMessageType.MSG_MAGIC_SERIAL_KILLNUM).Byte(1 << 4 | 3).Byte(3),
                    new Msg(CSMessageType.MSG_COPY_CAMPACE).Byte(2), new Msg(CSMessageType.MSG_CAMP_SCORE).Word(4).Word(9));
                // 1 << 4 | 3 is 19: the high four bits carry 1 and the low four carry 3, matching
                // the camp and seat in the note above.
                KillInfo streak = UIGlobal.FightingKillInfoTempList[0];
                Assert.Equal(0, streak.HeroSide);
                Assert.Equal((FightKillNum)10, streak.killNumType);
                Assert.Contains("Ally(Swordsman)", streak.InfoDescribe);
                Assert.Contains("The enemy side", UIGlobal.FightingKillInfoTempList[1].InfoDescribe);
                // Me is in camp 1, and the first of the two words ends up in MyScore.
                Assert.Equal(4, UIGlobal.MyScore);
                Assert.Equal(9, UIGlobal.OtherScore);
            }
            finally
            {
                End(net);
            }
        }

        [Fact]
        public void AScoreRecordOfAPlayerOutsideTheSeatsLeavesTheNextOneRead()
        {
            GameNetwork net = Battle();
            try
            {
                // Records: id, level, deaths, kills, assists, revive time, six equipment IDs.
                Msg score = new Msg(CSMessageType.MSG_MEMBER_SCORE).Int(0).Word(600).Byte(5).Byte(2).Byte(2);
                // Player 12 sits in no seat. Its record comes first, so the test shows it is read
                // through to its end and Me's record after it still lands, giving level 4 and 5
                // kills.
                foreach (int player in new[] { 12, 1 })
                {
                    // Each record is five bytes and a word, followed by EQUIPMENTS_VOLUME words.
                    score.Byte(player).Byte(4).Byte(1).Byte(5).Byte(2).Word(0);
                    for (int i = 0; i < UIGloble.EQUIPMENTS_VOLUME; i++)
                        score.Word(0);
                }
                Offline.Feed(net, score);
                AllPlayersInfo me = UIGlobal.allPlayerInfo[0];
                Assert.Equal(4, me.HeroLv);
                Assert.Equal(5, me.KillNum);
            }
            finally
            {
                End(net);
            }
        }

        [Fact]
        public void APlayerWhoLeftAndCameBackIsToldInTheMapChat()
        {
            GameNetwork net = Battle();
            try
            {
                // Seat 10 is Last's. Each message adds a chat line, so the last two entries are
                // checked in feed order.
                Offline.Feed(net, new Msg(CSMessageType.MSG_ACTOR_EXIT).Byte(10), new Msg(CSMessageType.MSG_ACTOR_REENTRY).Byte(10));
                List<string> chat = UIGlobal.UIRoomGlobal.ChatInfo;
                Assert.Contains("Last(Swordsman)[-] left the game.", chat[chat.Count - 2]);
                Assert.Contains("Last(Swordsman)[-] came back to the game.", chat[chat.Count - 1]);
            }
            finally
            {
                End(net);
            }
        }

        [Fact]
        public void TheSurrenderVoteIsCounted()
        {
            GameNetwork net = Battle();
            try
            {
                Offline.Feed(net, new Msg(CSMessageType.MSG_S2C_ACTOR_ME1501).Int(7).Name("1"),
                    Show(CSMessageType.MSG_SHOW_CONTROLOBJECT, 7, 1, 1, 0).Int(50).Int(50).Byte(1),
                    new Msg(CSMessageType.MSG_SURRENDER_START).Byte(3), new Msg(CSMessageType.MSG_SURRENDER_YES),
                    new Msg(CSMessageType.MSG_SURRENDER_NO));
                // Only one yes is fed after the start, yet agree is 2, while the single no gives
                // refuse 1.
                Assert.Equal(2, UIGlobal.surrenderInfo.AgreeCount);
                Assert.Equal(1, UIGlobal.surrenderInfo.RefuseCount);
            }
            finally
            {
                End(net);
            }
        }

        // Camp 1 wins with base 35 (of camp 2) at x 30, camp 2 with base 34 (of camp 1) at x -30:
        // the camera moves to the losing base, which falls as it gets there, and the end screen loads 5 s later.
        [Theory]
        [InlineData(1, true, 30f)]
        [InlineData(2, false, -30f)]
        public void AWinEndsTheBattle(int winner, bool ourWin, float baseX)
        {
            GameNetwork net = Battle();
            // A LocalMessageLoop on a new GameObject is registered for this test only; End sets
            // the static reference back to null.
            GameGloble.localMessageLoop = new GameObject("GameMain").AddComponent<LocalMessageLoop>();
            bool ended = false;
            GameNetwork.OnGameEnd = () => ended = true;
            try
            {
                // Both bases are shown before the win, so a losing base exists for the camera
                // whichever side wins.
                Offline.Feed(net, Show(CSMessageType.MSG_SHOW_RESOURCE, 20, 35, 2, 30).Byte(1),
                    Show(CSMessageType.MSG_SHOW_RESOURCE, 21, 34, 1, -30).Byte(1),
                    new Msg(CSMessageType.MSG_CAMP_WIN).Byte(winner));
                Assert.True(ended);
                Assert.Equal(ourWin, UIGlobal.IfOurWin);
                // The base falls once the camera has come near it, 30 units at 30 a second less half a second.
                Frames(2);
                // At 0.2 s the losing base still stands: object 20 when camp 1 wins, 21 otherwise.
                Assert.False(GameGloble.FindActor(winner == 1 ? 20 : 21).Deaded);
                Frames(10);
                // At 1.2 s the camera sits on the base's x, to three decimal places.
                Assert.Equal(baseX, GameGloble.mainCamera.transform.position.x, 3);
                Assert.True(GameGloble.FindActor(winner == 1 ? 20 : 21).Deaded);
                Assert.False(GUIConsole.SceneLoaded("FightEnd_Anchor"));
                // Forty-five more frames bring the time to 5.7 s, which is past the five-second
                // wait, so the end screen is loaded.
                Frames(45);
                Assert.True(GUIConsole.SceneLoaded("FightEnd_Anchor"));
            }
            finally
            {
                GameNetwork.OnGameEnd = null;
                End(net);
            }
        }

        // The battle's requests as the server stand-in receives them.
        [Collection("Program")]
        public class Requests
        {
            /// <summary>
            /// xUnit hands the same ProgramFixture to every class in the "Program" collection, and
            /// classes in one collection don't run in parallel.
            /// </summary>
            private ProgramFixture program;

            public Requests(ProgramFixture program)
            {
                this.program = program;
            }

            [Fact]
            public void FightRequestsCarryTheirIdsAndFields()
            {
                try
                {
                    Assert.True(program.Login("player1", "secret1"));
                    // Request is given a message id and the action that sends the request, and it
                    // returns bytes that are compared below.
                    byte[] hint = program.Request(1299, () => program.Net.SendMapHint(2, 30, 40));
                    Assert.Equal(new byte[] { 7, 0, 0x13, 5, 2, 30, 40 }, hint);
                    // The talk requests are built after sendTargetType is set, so the expected
                    // bytes depend on it.
                    UIGlobal.sendTargetType = 1;
                    Assert.Equal(new byte[] { 7, 0, 0xF3, 3, 1, (byte)'g', (byte)'g' }, program.Request(0x03F3, () => program.Net.SendFightTalk("gg")));
                    Assert.Equal(new byte[] { 7, 0, 0xF5, 3, 1, (byte)'h', (byte)'i' }, program.Request(0x03F5, () => program.Net.SendViewTalk("hi")));
                    // For the remaining requests only byte 4 is checked, and it matches the
                    // argument passed (3, 9, and true as 1).
                    Assert.Equal(3, program.Request(0x03F6, () => program.Net.SendShortcatChat(3))[4]);
                    Assert.Equal(9, program.Request(1022, () => program.Net.SendNotifyEvent(9))[4]);
                    Assert.Equal(1, program.Request(105, () => program.Net.SendContinueGame(true))[4]);
                }
                finally
                {
                    // Disconnecting in finally leaves the shared fixture without an open
                    // connection for the next test in the collection.
                    program.Net.Disconnect(false);
                }
            }
        }
    }
}
