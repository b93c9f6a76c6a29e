/*
 * Runs the client offline to record a short battle, then plays the saved file into a fresh network
 * object and compares the actors, scores and scene it rebuilds. A truncated file, a timed viewer
 * stream and the single-game connection state are checked the same way. Start and Listen prepare
 * the static globals and a loopback server, RecordGame feeds the battle, and RecordAndReplay ties
 * these together for the two file tests. Each test resets flags, hooks and connections in its
 * finally block, because that state is static and shared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using CS;
using Game;
using GameEngine;
using GUIBase;
using GUIGlobal;
using UDPTest;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
    // Recording a battle and replaying the file, a viewer stream, and the single game.
    public class ReplayTests
    {
        private static GameNetwork Start()
        {
            GameNetwork net = Offline.StartBattle();
            GameRecorder.Recording = false;
            GameRecorder.Playing = false;
            // This matches the name "Me" in the start-game message that RecordGame feeds.
            GameGloble.PlayerInfo.NickName = "Me";
            GameGloble.localMessageLoop = null;
            return net;
        }

        // A loopback server that the configured host and port now name.
        private static TcpListener Listen()
        {
            // Port 0 lets the system pick a free port. The host and port written to the config
            // then send any later connection of the client to this listener, which the tests
            // observe through Pending.
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            MyConfig.Info.ServerHost = "127.0.0.1";
            MyConfig.Info.ServerPort = (ushort)((IPEndPoint)server.LocalEndpoint).Port;
            return server;
        }

        private static Msg Show(CSMessageType id, int objID, int role, float x)
        {
            // Fields in order are object id, role as a word, two bytes, x, a zero, two ints of 100
            // and three floats. An actor shown this way reads back with HP 100 in Actors.
            return new Msg(id).Int(objID).Word(role).Byte(1).Byte(1).Float(x).Float(0).Int(100).Int(100).Float(10).Float(1).Float(2);
        }

        private static void Wait(GameNetwork net, float seconds)
        {
            // The engine clock advances first, so the single network update that follows runs
            // against the new time.
            Engine.Frame(seconds);
            net.Update();
        }

        // A short game of hero 7 (camp 1) and soldier 8, recorded and saved when camp 1 wins.
        private static string RecordGame(GameNetwork net)
        {
            // Deleted first, so the only file in the folder afterwards is this game's record,
            // which the last line takes as index 0.
            string folder = Path.Combine(Application.persistentDataPath, "Records");
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            Offline.Feed(net, new Msg(CSMessageType.MSG_START_GAME).Byte(1).Byte(1).Name("Me").Byte(1).Byte(1).Byte(0).Byte(0).Byte(0).Byte(0).Byte(0));
            Assert.True(GameRecorder.Recording);
            Wait(net, 0.5f);
            Offline.Feed(net, new Msg(CSMessageType.MSG_S2C_ACTOR_ME1501).Int(7).Name("1"),
                new Msg(CSMessageType.MSG_S2C_ACTOR_GAMEDAT).Byte(1),
                Show(CSMessageType.MSG_SHOW_CONTROLOBJECT, 7, 1, 0).Int(50).Int(50).Byte(1),
                Show(CSMessageType.MSG_SHOW_RESOURCE, 8, 50, 2).Byte(0),
                new Msg(CSMessageType.MSG_START_GAME_COPY));
            Wait(net, 0.3f);
            // The damage message carries the new HP, not an amount: actor 8 goes from 100 to 60.
            // The score message gives the 3:1 that Actors reports.
            Offline.Feed(net, new Msg(CSMessageType.MSG_DAMAGE).Int(8).Int(60),
                new Msg(CSMessageType.MSG_MEMBER_SCORE).Int(0).Word(0).Byte(3).Byte(1).Byte(0));
            Wait(net, 0.3f);
            // The own chase, which the server never sends back.
            net.SendChaseTarget(new Vector3(3, 0, 4), 8);
            // When camp 1 wins, recording stops and the file is saved, and Actors then reports
            // True.
            Offline.Feed(net, new Msg(CSMessageType.MSG_CAMP_WIN).Byte(1));
            Assert.False(GameRecorder.Recording);
            return Directory.GetFiles(folder)[0];
        }

        // Plays the file into a fresh network object until the replay ends, in real time with one
        // network update a frame, as the start object gives it.
        private static void Replay(string file)
        {
            // A new GameNetwork means the replay cannot reuse state held by the recording network.
            // The scene list is cleared so that SceneLoaded later shows the replay loaded the
            // scene itself.
            GameGloble.myNetwork = new GameNetwork();
            GUIConsole.LoadedScenes.Clear();
            GameRecorder.Play(file);
            // The loop is capped at 500 frames of 20 ms, about 10 s, and stops as soon as Playing
            // turns false.
            for (int i = 0; i < 500 && GameRecorder.Playing; i++)
            {
                System.Threading.Thread.Sleep(20);
                Wait(GameGloble.myNetwork, 0.02f);
            }
        }

        private static string Actors()
        {
            // The result has the form "my:other win id/hp ...", for example "3:1 True 7/100 8/60"
            // after the recorded game.
            string actors = UIGlobal.MyScore + ":" + UIGlobal.OtherScore + " " + UIGlobal.IfOurWin;
            foreach (GameObject actor in ActorManager.actorList)
            {
                ActorController controller = actor.GetComponent<ActorController>();
                actors += " " + controller.ObjectID + "/" + controller.HP;
            }
            return actors;
        }

        // Records the game, plays the file less its last bytes into a fresh network object, checks.
        private static void RecordAndReplay(int cut, Action<TcpListener> check)
        {
            GameNetwork net = Start();
            TcpListener server = Listen();
            try
            {
                string file = RecordGame(net);
                Assert.Equal("3:1 True 7/100 8/60", Actors());
                // [..^cut] drops the last cut bytes; with a cut of 0 the whole file is kept.
                File.WriteAllBytes(file, File.ReadAllBytes(file)[..^cut]);
                // Scores, the win flag and the globals are reset, so the values checked afterwards
                // can only come from the replay.
                UIGlobal.MyScore = 0;
                UIGlobal.IfOurWin = false;
                GameGloble.Initialize();
                GameGloble.gameState = GameState.GAME_WAIT;
                Replay(file);
                Assert.False(GameRecorder.Playing);
                check(server);
            }
            finally
            {
                // Cleared in case the 500-frame cap ended the loop while playback was still
                // running.
                GameRecorder.Playing = false;
                server.Stop();
                GameGloble.myNetwork.Disconnect(true);
                net.Disconnect(true);
            }
        }

        [Fact]
        public void ARecordedGameReplaysToTheSameActorsAndScores()
        {
            RecordAndReplay(0, server =>
            {
                Assert.True(GUIConsole.SceneLoaded("UIFightingScene"));
                Assert.Equal("3:1 True 7/100 8/60", Actors());
                // The own chase, from the recorder's own packet.
                Assert.Equal(3f, GameGloble.FindActor(7).Position.x, 3);
                Assert.Equal(4f, GameGloble.FindActor(7).Position.z, 3);
                // The replay has ended: out of the battle, the network connects again.
                Assert.Equal(GameState.GAME_LOGIN, GameGloble.gameState);
                // Polls for up to 100 × 20 ms for the client's new connection to reach the
                // loopback listener.
                for (int i = 0; i < 100 && !server.Pending(); i++)
                    System.Threading.Thread.Sleep(20);
                Assert.True(server.Pending());
            });
        }

        [Fact]
        public void AFileCutShortPlaysUpToItsLastWholeMessage()
        {
            // Cutting three bytes from the end leaves the camp-win message incomplete, so playback
            // stops after the damage: HP stays 60 and the reset win flag stays false.
            RecordAndReplay(3, server =>
            {
                // All but the win.
                Assert.False(UIGlobal.IfOurWin);
                Assert.Equal(60, GameGloble.FindActor(8).HP);
            });
        }

        // A segment of one record: a time in ms and a message.
        private static byte[] Seg(CSMessageType id, int time, Msg message)
        {
            // The header holds the segment id and its time in ms, and the whole inner message
            // follows. The total length is then written over the first two bytes, so the segment
            // travels as one packet.
            List<byte> bytes = new List<byte>(new Msg(id).Int(time).ToArray());
            bytes.AddRange(message.ToArray());
            byte[] result = bytes.ToArray();
            BitConverter.GetBytes((ushort)result.Length).CopyTo(result, 0);
            return result;
        }

        [Fact]
        public void AViewerStreamPlaysItsSegmentsAfterTheDelay()
        {
            GameNetwork net = Start();
            TcpListener server = Listen();
            string shown = null;
            // The message-bar hook is saved and replaced to capture the shown text, then restored
            // in finally.
            Action<theMessageType, string, Action<bool>> bar = UIGlobal.OnShowmessageBarInfo;
            UIGlobal.OnShowmessageBarInfo = (type, text, onReturn) => shown = text;
            try
            {
                if (GameGloble.myUDPTest == null)
                    GameGloble.myUDPTest = new UDPTestServer();
                // Connects to the loopback listener and waits up to 2 s for RemoteOk before the
                // first update.
                net.ConnectServer(null, MyConfig.Info.ServerPort);
                for (int i = 0; i < 100 && !net.RemoteOk; i++)
                    System.Threading.Thread.Sleep(20);
                net.Update();

                // A watched game begins.
                net.AddMessage(new Msg(CSMessageType.MSG_S2C_ACTOR_ME1504).Byte(1).ToArray());
                net.AddMessage(new Msg(CSMessageType.MSG_START_GAME).Byte(1).Byte(1).Name("Ann").Byte(1).Byte(1).Byte(0).Byte(0).Byte(0).Byte(0).Byte(0).ToArray());
                net.Update();
                // Each segment plays 300 ms after its own time: the show at 300 ms, the first
                // damage at 500 ms, and the last damage together with the end at 700 ms of the
                // clock advanced below.
                net.AddMessage(new Msg(CSMessageType.MSG_VIEWER_REPLAY_BEGIN_DELAY).Int(300).ToArray());
                net.AddMessage(Seg(CSMessageType.MSG_VIEWER_OPERATE_SHOW_SEG, 0, Show(CSMessageType.MSG_SHOW_RESOURCE, 8, 50, 2).Byte(0)));
                net.AddMessage(Seg(CSMessageType.MSG_VIEWER_OPERATE_ACT_SEG, 200, new Msg(CSMessageType.MSG_DAMAGE).Int(8).Int(70)));
                net.AddMessage(Seg(CSMessageType.MSG_VIEWER_OPERATE_COLLECT, 400, new Msg(CSMessageType.MSG_DAMAGE).Int(8).Int(40)));
                net.AddMessage(new Msg(CSMessageType.MSG_VIEWER_REPLAY_END).ToArray());
                // At 0.2 s, before 300 ms, actor 8 is not yet shown. At 0.35 s it appears with HP
                // 100, and at 0.55 s it has HP 70 with no end message yet.
                Wait(net, 0.2f);
                Assert.Null(GameGloble.FindActor(8));
                Wait(net, 0.15f);
                Assert.Equal(100, GameGloble.FindActor(8).HP);
                Wait(net, 0.2f);
                Assert.Equal(70, GameGloble.FindActor(8).HP);
                Assert.Null(shown);
                // At 0.75 s the last segment sets HP 40, the end message appears and the view is
                // gone.
                Wait(net, 0.2f);
                Assert.Equal(40, GameGloble.FindActor(8).HP);
                Assert.Equal("The replay has ended.", shown);
                Assert.True(GameGloble.myView == null);
            }
            finally
            {
                // The judge flags are cleared so that later tests do not run with them set.
                GameGloble.JudgMode = UIGlobal.IsJudge = false;
                UIGlobal.OnShowmessageBarInfo = bar;
                server.Stop();
                net.Disconnect(true);
            }
        }

        [Fact]
        public void TheSingleGameKeepsAndRestoresTheConnectionState()
        {
            GameNetwork net = Offline.Start();
            try
            {
                Assert.True(net.isSingleGame);
                // The single game runs on an idle connection, yet fed messages are still processed
                // until EndSingleGame, as MainActorID 7 shows.
                Assert.Equal(NetworkStatus.IsConnIdle, net.LastConnectStatus);
                Offline.Feed(net, new Msg(CSMessageType.MSG_S2C_ACTOR_ME1501).Int(7).Name("1"));
                Assert.Equal(7, GameGloble.MainActorID);
                net.EndSingleGame();
                Assert.False(net.isSingleGame);
                // Idle again: nothing is processed.
                Offline.Feed(net, new Msg(CSMessageType.MSG_S2C_ACTOR_ME1501).Int(9).Name("1"));
                Assert.Equal(7, GameGloble.MainActorID);
            }
            finally
            {
                net.Disconnect(true);
            }
        }
    }
}
