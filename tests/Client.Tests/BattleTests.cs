/*
 * Checks the client's battle handling without a live server. Offline.StartBattle gives a
 * GameNetwork with its tables loaded, Offline.Feed hands it server messages built with Msg, and
 * Engine.Frame advances time, so each test feeds messages, steps frames and checks actors, scenes
 * and UI. Battle and End set and clear the static recorder and loop state that every test shares,
 * and Hero puts the main actor, object 7, into an entered battle. The nested Live class sends the
 * same messages through the shared ProgramFixture and its server after a login, to check what the
 * server hears and what happens across reconnects and replays.
 */
using System;
using System.IO;
using System.Linq;
using CS;
using Game;
using GameEngine;
using GUIBase;
using GUIGlobal;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
    // Battle start and loading, and the actors that the server's object messages drive.
    public class BattleTests
    {
        // Offline, tables loaded, a recording playing for the player "Me".
        private static GameNetwork Battle()
        {
            // NowVideoVersion is made equal to VideoVersion, and the recorded player is Me, the
            // name that Start gives its one player.
            GameNetwork net = Offline.StartBattle();
            GameRecorder.Playing = true;
            GameRecorder.NowVideoVersion = GameRecorder.VideoVersion;
            GameRecorder.VideoPlayerName = "Me";
            return net;
        }

        private static void End(GameNetwork net)
        {
            // Undoes the static state that Battle and the loop test set, since every test in this
            // class shares it, then disconnects the battle's network.
            GameRecorder.Playing = false;
            GameGloble.localMessageLoop = null;
            net.Disconnect(true);
        }

        private static Msg Start()
        {
            // A start with one player, Me; the remaining bytes are fixed values that no test here
            // varies.
            return new Msg(CSMessageType.MSG_START_GAME).Byte(1).Byte(1).Name("Me").Byte(1).Byte(1).Byte(0).Byte(0).Byte(0).Byte(0).Byte(0);
        }

        // The show record of role at x, 0: 100 HP, speed 10, attack speed 1, range 2.
        private static Msg Show(CSMessageType id, int objID, int role, float x)
        {
            // Callers append more fields after these: control objects get Int(50).Int(50).Byte(1)
            // and resources a Byte(0).
            return new Msg(id).Int(objID).Word(role).Byte(1).Byte(1).Float(x).Float(0).Int(100).Int(100).Float(10).Float(1).Float(2);
        }

        // Hero 7 (the main actor) at 0, 0 in an entered battle.
        private static ActorController Hero(GameNetwork net)
        {
            // The scene is entered before the show records arrive, and MSG_S2C_ACTOR_ME1501 names
            // object 7 as the player's own before it appears.
            GameGloble.EnterGameScene(1);
            Offline.Feed(net, new Msg(CSMessageType.MSG_S2C_ACTOR_ME1501).Int(7).Name("1"),
                Show(CSMessageType.MSG_SHOW_CONTROLOBJECT, 7, 1, 0).Int(50).Int(50).Byte(1));
            return GameGloble.FindActor(7);
        }

        private static void Frames(int count)
        {
            // Each frame advances 0.1 s, so Frames(5) is half a second and Frames(20) is two
            // seconds.
            for (int i = 0; i < count; i++)
                Engine.Frame(0.1f);
        }

        [Fact]
        public void StartShowMoveAndDeathDriveAnActor()
        {
            GameNetwork net = Battle();
            int dead = 0;
            // A static hook, cleared in finally so that later tests don't write to this local.
            GameNetwork.OnActorDead = id => dead = id;
            try
            {
                // Feed handles the start before it returns: both scenes must be loaded and the
                // camera set with no frame run.
                Offline.Feed(net, Start());
                Assert.True(GUIConsole.SceneLoaded("LoadWaitScene"));
                Assert.True(GUIConsole.SceneLoaded("UIFightingScene"));
                Assert.NotNull(GameGloble.mainCamera);

                Offline.Feed(net, new Msg(CSMessageType.MSG_S2C_ACTOR_ME1501).Int(7).Name("1"),
                    Show(CSMessageType.MSG_SHOW_CONTROLOBJECT, 7, 1, 0).Int(50).Int(50).Byte(1),
                    new Msg(CSMessageType.MSG_MOVE_TO).Int(7).Float(0).Float(0).Word(10).Word(0).Int(0),
                    new Msg(CSMessageType.MSG_START_GAME_COPY));
                ActorController actor = GameGloble.FindActor(7);
                Assert.Same(actor, GameGloble.MainActor);
                Assert.Equal("Me", actor.ActorName);
                Assert.Equal(GameState.GAME_BATTLEING, GameGloble.gameState);
                Frames(5);
                // Speed 10 from Show over five frames of 0.1 s is 10 × 0.5, or 5 units along x,
                // checked to three decimals.
                Assert.Equal(5f, actor.Position.x, 3);
                // The move must also play the run clip on the role child's animation.
                Assert.True(actor.transform.FindChild("role").animation.IsPlaying("run"));

                Offline.Feed(net, new Msg(CSMessageType.MSG_DIED).Int(7));
                // The dead object's id reaches OnActorDead during the feed, before any frame runs.
                Assert.Equal(7, dead);
                Frames(20);
                // Two seconds of frames are expected to play the death out and remove the actor;
                // the reference kept here then compares equal to null, as engine objects do once
                // destroyed.
                Assert.Null(GameGloble.FindActor(7));
                Assert.True(actor == null);
            }
            finally
            {
                GameNetwork.OnActorDead = null;
                End(net);
            }
        }

        [Fact]
        public void ABusyLoadIsTriedAgainFromTheLocalLoop()
        {
            GameNetwork net = Battle();
            // A LocalMessageLoop object becomes the game's local loop, from which the start is
            // expected to be tried again.
            GameGloble.localMessageLoop = new GameObject("Loop").AddComponent<LocalMessageLoop>();
            // While the resource manager reports that it is loading, the start must not load the
            // wait scene; clearing the flag and running two frames lets the loop retry.
            ResourceManager.sharedManager.IsLoading = true;
            try
            {
                Offline.Feed(net, Start());
                Assert.False(GUIConsole.SceneLoaded("LoadWaitScene"));
                ResourceManager.sharedManager.IsLoading = false;
                Frames(2);
                Assert.True(GUIConsole.SceneLoaded("LoadWaitScene"));
            }
            finally
            {
                // Cleared again in finally so a failed assertion does not leave the shared manager
                // busy.
                ResourceManager.sharedManager.IsLoading = false;
                End(net);
            }
        }

        [Fact]
        public void AnAttackOnTheMainActorIsReported()
        {
            GameNetwork net = Battle();
            int attacker = 0;
            // Subscribed on this test's own network, which End disconnects, so the handler needs
            // no removal.
            net.OnMainActorBeenAttacked += id => attacker = id;
            try
            {
                ActorController hero = Hero(net);
                // Resource object 8, of role 50, stands at x 2, within the range 2 that Show gives
                // of the hero at 0, and its attack names hero 7 as the target.
                Offline.Feed(net, Show(CSMessageType.MSG_SHOW_RESOURCE, 8, 50, 2).Byte(0),
                    new Msg(CSMessageType.MSG_ATTACK).Int(8).Int(7));
                ActorController soldier = GameGloble.FindActor(8);
                Assert.Equal(ActionType.Action_Attack, soldier.Action);
                Assert.Same(hero, soldier.Target);
                // The attacker's id is reported through OnMainActorBeenAttacked during the feed.
                Assert.Equal(8, attacker);
            }
            finally
            {
                End(net);
            }
        }

        [Fact]
        public void ASkillHoldsTheActorForItsLength()
        {
            GameNetwork net = Battle();
            try
            {
                ActorController hero = Hero(net);
                // The clip name travels at the end of the cast message, and the role child must be
                // playing it right after the feed.
                Offline.Feed(net, new Msg(CSMessageType.MSG_CASTTO_MAGIC).Int(7).Byte(1).Int(0).Word(5).Word(0)
                    .Float(0.5f).Float(0.5f).Byte(0).Byte(0).Name("attack2"));
                Assert.Equal(ActionType.Action_Skill, hero.Action);
                Assert.True(hero.transform.FindChild("role").animation.IsPlaying("attack2"));
                Assert.Contains("1:Skill1", HeroVoiceManager.PlayedVoices);
                // Seven frames, 0.7 s, must be enough for the skill's hold to end and the action
                // to return to none.
                Frames(7);
                Assert.Equal(ActionType.Action_None, hero.Action);
            }
            finally
            {
                End(net);
            }
        }

        [Fact]
        public void DamageLowersTheHealthBar()
        {
            GameNetwork net = Battle();
            try
            {
                ActorController hero = Hero(net);
                // The 70 is the health left, not the damage: the hero shown with 100 ends at 70,
                // and its health bar shows the same.
                Offline.Feed(net, new Msg(CSMessageType.MSG_DAMAGE).Int(7).Int(70));
                Assert.Equal(70, hero.HP);
                Assert.Equal(70, hero.HealthBar.HP);
            }
            finally
            {
                End(net);
            }
        }

        [Fact]
        public void ATransformSwapsTheModelUntilCancelled()
        {
            GameNetwork net = Battle();
            try
            {
                ActorController hero = Hero(net);
                // One frame runs first, so the hero has been updated once before its model is
                // swapped.
                Frames(1);
                // Role 50's model shows as a neutral_wolf child; cancelling restores role 1, and
                // the wolf child is gone only after a further frame.
                Offline.Feed(net, new Msg(CSMessageType.MSG_TRANSFORM).Int(7).Word(50));
                Assert.Equal(50, hero.role.ID);
                Assert.NotNull(hero.transform.FindChild("neutral_wolf"));
                Offline.Feed(net, new Msg(CSMessageType.MSG_CANCEL_CHANGETOFORM).Int(7));
                Frames(1);
                Assert.Equal(1, hero.role.ID);
                Assert.Null(hero.transform.FindChild("neutral_wolf"));
            }
            finally
            {
                End(net);
            }
        }

        [Fact]
        public void ARevivedActorDyingAgainPlaysItsWholeDieClip()
        {
            GameNetwork net = Battle();
            try
            {
                // Unlike the other tests that use Hero, this one starts the game first, so death
                // and revival run in a started battle.
                Offline.Feed(net, Start());
                Hero(net);
                Offline.Feed(net, new Msg(CSMessageType.MSG_DIED).Int(7));
                Frames(10);
                // A revival and a second death arrive in one feed, one second into the first die
                // clip. Ten more frames must leave the actor in place, which holds only if the
                // second clip starts over instead of finishing what was left of the first.
                Offline.Feed(net, new Msg(CSMessageType.MSG_ACTOR_REVIVE), new Msg(CSMessageType.MSG_DIED).Int(7));
                Frames(10);
                Assert.NotNull(GameGloble.FindActor(7));
            }
            finally
            {
                End(net);
            }
        }

        [Fact]
        public void ACatchEndsWhenItsTargetDies()
        {
            GameNetwork net = Battle();
            try
            {
                ActorController hero = Hero(net);
                // Resource 8 stands far off at x 50, so catching it keeps the hero chasing; one
                // frame starts the chase before the target dies.
                Offline.Feed(net, Show(CSMessageType.MSG_SHOW_RESOURCE, 8, 50, 50).Byte(0),
                    new Msg(CSMessageType.MSG_CATCH_TARGET).Int(7).Int(8));
                Frames(1);
                Offline.Feed(net, new Msg(CSMessageType.MSG_DIED).Int(8));
                Frames(20);
                // Two seconds after the target's death, the chase must have ended and the hero
                // must stand with no action.
                Assert.Equal(ActionType.Action_None, hero.Action);
            }
            finally
            {
                End(net);
            }
        }

        // A unit with no "role" child whose own object carries the renderer.
        [Fact]
        public void AnActorWithoutARoleChildStarts()
        {
            GameNetwork net = Battle();
            try
            {
                // The tower is built by hand rather than from a show message, with its renderer
                // and Unlit/Texture material on the tower object itself.
                GameObject tower = new GameObject("Tower");
                Shader shader = new Shader();
                shader.name = "Unlit/Texture";
                Material material = new Material();
                material.shader = shader;
                tower.AddComponent<Renderer>().materials = new Material[] { material };
                ActorController actor = tower.AddComponent<ActorController>();
                actor.role = RoleList.FindRole(34);
                actor.Type = ActorController.ActorType.Building;
                // One frame runs the actor's startup; a visible range of 12 is expected for role
                // 34 as a building.
                Frames(1);
                Assert.Equal(12, actor.VisibleRange);
            }
            finally
            {
                End(net);
            }
        }

        [Fact]
        public void LookAtFacesThePoint()
        {
            GameNetwork net = Battle();
            try
            {
                ActorController hero = Hero(net);
                // Looking from (10, 0, 0) at (10, 0, 20) points along +Z, so forward's x must be 0
                // to three decimals.
                hero.SetPosition(new Vector3(10, 0, 0));
                hero.LookAt(new Vector3(10, 0, 20));
                Assert.Equal(0f, hero.transform.forward.x, 3);
            }
            finally
            {
                End(net);
            }
        }

        [Fact]
        public void MessagesForAnUnknownObjectChangeNothing()
        {
            GameNetwork net = Battle();
            try
            {
                ActorController hero = Hero(net);
                // Object 99 was never shown, so the move, attack, damage, death and transform
                // messages for it must all be ignored.
                Offline.Feed(net, new Msg(CSMessageType.MSG_MOVE_TO).Int(99).Float(0).Float(0).Word(10).Word(0).Int(0),
                    new Msg(CSMessageType.MSG_ATTACK).Int(99).Int(7), new Msg(CSMessageType.MSG_DAMAGE).Int(99).Int(0),
                    new Msg(CSMessageType.MSG_DIED).Int(99), new Msg(CSMessageType.MSG_TRANSFORM).Int(99).Word(50));
                Assert.Null(GameGloble.FindActor(99));
                // Only the hero may be in the actor list, which shows that none of the messages
                // made an actor.
                Assert.Single(ActorManager.actorList);
                Assert.Equal(ActionType.Action_None, hero.Action);
            }
            finally
            {
                End(net);
            }
        }

        // A game started by the server with the program running on it, logged in as player1.
        [Collection("Program")]
        public class Live
        {
            /// <summary>
            /// The program and its test server are shared through the Program collection, so these
            /// tests run one at a time with the others of that collection and reset what they
            /// change.
            /// </summary>
            private ProgramFixture program;

            public Live(ProgramFixture program)
            {
                this.program = program;
            }

            /// <summary>
            /// Logs in, names the player Me so that the start's one player is this client, starts a
            /// game and runs the check. The finally clears the static recorder flags and end hook
            /// and disconnects.
            /// </summary>
            private void Run(Action check)
            {
                try
                {
                    Assert.True(program.Login("player1", "secret1"));
                    GameGloble.PlayerInfo.NickName = "Me";
                    Assert.True(StartGame());
                    check();
                }
                finally
                {
                    GameRecorder.Recording = false;
                    GameRecorder.Playing = false;
                    GameNetwork.OnGameEnd = null;
                    program.Net.Disconnect(false);
                }
            }

            // The room, then the start; true once the fight has loaded and the server heard the ready message.
            private bool StartGame()
            {
                // The ready count from before the start, so the wait ends on a ready message sent
                // for this game.
                int ready = program.Count((ushort)SocketCmd.PLAYER_READYGLOBAL);
                // Cleared so that scene checks see only what this game loads.
                GUIConsole.LoadedScenes.Clear();
                program.Net.AddMessage(LobbyTests.Room(CSMessageType.MSG_ROOM_DATA).ToArray());
                program.Net.AddMessage(Start().ToArray());
                // False if no new ready message ever comes, which fails the caller's assertion.
                return program.RunUntil(() => program.Count((ushort)SocketCmd.PLAYER_READYGLOBAL) > ready);
            }

            // The own hero 7 at x.
            private void ShowHero(float x)
            {
                // Queued rather than fed: the program's own frames handle them during the caller's
                // RunUntil.
                program.Net.AddMessage(new Msg(CSMessageType.MSG_S2C_ACTOR_ME1501).Int(7).Name("1").ToArray());
                program.Net.AddMessage(Show(CSMessageType.MSG_SHOW_CONTROLOBJECT, 7, 1, x).Int(50).Int(50).Byte(1).ToArray());
            }

            // The own hero at 0, then camp 1 (its camp) wins.
            private void HeroWins()
            {
                program.Net.AddMessage(new Msg(CSMessageType.MSG_S2C_ACTOR_GAMEDAT).Byte(1).ToArray());
                ShowHero(0);
                program.Net.AddMessage(new Msg(CSMessageType.MSG_START_GAME_COPY).ToArray());
                program.Net.AddMessage(new Msg(CSMessageType.MSG_CAMP_WIN).Byte(1).ToArray());
                // Reaching GAME_ENDGAME shows that all four queued messages were handled.
                Assert.True(program.RunUntil(() => GameGloble.gameState == GameState.GAME_ENDGAME));
            }

            [Fact]
            public void TheWaitSceneGoesOnToTheBattleAndTheServerHearsTheClientIsReady()
            {
                Run(() =>
                {
                    Assert.True(GUIConsole.SceneLoaded("UIFightingScene"));
                    Assert.True(GameGloble.mainCamera != null);
                });
            }

            [Fact]
            public void ARevivalTimerCountsDownWhileTheBattleRuns()
            {
                Run(() =>
                {
                    program.Net.AddMessage(new Msg(CSMessageType.MSG_START_GAME_COPY).ToArray());
                    program.Net.AddMessage(new Msg(CSMessageType.MSG_MSG_FIGHT_REVIVE).Byte(14).Byte(1).ToArray());
                    CDTime timer = null;
                    // The 14 of the revival message must become the MaxCDTime of the first
                    // player's DieTime.
                    Assert.True(program.RunUntil(() => (timer = UIGlobal.allPlayerInfo[0].DieTime).MaxCDTime == 14));
                    // The timer must be in UIGlobal.CDTimeList, the list the frames below are
                    // expected to count down.
                    Assert.Contains(timer, UIGlobal.CDTimeList);
                    float left = timer.CurrCDTime;
                    Engine.Frame(1f);
                    // A 1 s frame takes exactly 1 off what was left; a 20 s frame, longer than the
                    // 14 s maximum, must leave 0 rather than a negative time.
                    Assert.Equal(left - 1f, timer.CurrCDTime, 3);
                    Engine.Frame(20f);
                    Assert.Equal(0f, timer.CurrCDTime);
                });
            }

            [Fact]
            public void AfterAWonGameADropAndAReconnectTheNextGameLoadsWithAFollowingCamera()
            {
                Run(() =>
                {
                    HeroWins();
                    // Dropping the client is expected to log it out and then back in with no help
                    // from the test; the second wait ends once the reconnect has logged in.
                    program.Server.DropClients();
                    Assert.True(program.RunUntil(() => !program.Net.LoginPassed));
                    Assert.True(program.RunUntil(() => program.Net.LoginPassed));
                    Assert.True(StartGame());
                    ShowHero(14);
                    // The hero shown at x 14 must become the camera's view target, which shows
                    // that the camera follows in the new game.
                    Assert.True(program.RunUntil(() => GameGloble.mainCamera.viewTarget.x == 14));
                });
            }

            [Fact]
            public void AGameAfterAReplayLoads()
            {
                Run(() =>
                {
                    HeroWins();
                    string folder = Path.Combine(Application.persistentDataPath, "Records");
                    // Plays the path that sorts last in the Records folder under
                    // persistentDataPath, which the test takes to be the game just won.
                    GameRecorder.Play(Directory.GetFiles(folder).Max());
                    Assert.True(program.RunUntil(() => !GameRecorder.Playing));
                    // After the replay ends, the client must be logged in again before a new game
                    // can start.
                    Assert.True(program.RunUntil(() => program.Net.LoginPassed));

                    // A single game after the replay: nothing goes to the server.
                    int ready = program.Count((ushort)SocketCmd.PLAYER_READYGLOBAL);
                    // Single-game mode is ended in finally whatever the asserts do, so the shared
                    // program goes back to normal play.
                    program.Net.PlaySingleGame();
                    GUIConsole.LoadedScenes.Clear();
                    try
                    {
                        program.Net.AddMessage(Start().ToArray());
                        program.Net.AddMessage(new Msg(CSMessageType.MSG_S2C_ACTOR_GAMEDAT).Byte(1).ToArray());
                        Assert.True(program.RunUntil(() => GUIConsole.SceneLoaded("UIFightingScene")));
                        // The fight loads without the state moving past GAME_WAIT.
                        Assert.Equal(GameState.GAME_WAIT, GameGloble.gameState);
                        Assert.Equal(ready, program.Count((ushort)SocketCmd.PLAYER_READYGLOBAL));
                    }
                    finally
                    {
                        program.Net.EndSingleGame();
                    }
                });
            }
        }
    }
}
