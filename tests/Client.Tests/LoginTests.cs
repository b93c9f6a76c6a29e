/*
 * Covers login and the life of the connection against the shared fixture server. It checks the
 * line chosen at start, login success and refusal, and the device-info and login messages the
 * server records. It also checks reconnects after a drop or a gate change, and whether ending a
 * GameNetwork stops its receive and send threads. The thread checks put a new GameNetwork into
 * both program.Net and GameGloble.myNetwork, read its private tcpClient, mThread and mST fields by
 * reflection, then put the shared one back. Tests that log in disconnect in finally.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using CS;
using Game;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
    [Collection("Program")]
    public class LoginTests
    {
        private ProgramFixture program;

        public LoginTests(ProgramFixture program)
        {
            this.program = program;
        }

        [Fact]
        public void TheLineTestPointsTheClientAtTheServer()
        {
            Assert.Equal("127.0.0.1", MyConfig.Info.ServerHost);
            // The config must name the server's TCP port, not the UDP port the line test probed.
            Assert.Equal(program.Server.Port, MyConfig.Info.ServerPort);
        }

        [Fact]
        public void AGoodPasswordPassesTheLoginAndSendsTheDeviceInfo()
        {
            // Counted before login, so WaitFor sees only a message 20 sent after it.
            int devices = program.Count(20);
            // Both values are cleared first, so the later check passes only once a fresh reply and
            // time sync arrive.
            program.Net.pingValue = -1;
            GameGloble.GameTime = 0;
            try
            {
                Assert.True(program.Login("player1", "secret1"));
                Assert.NotNull(program.Server.WaitFor(20, 3000, devices));
                // The server's echo gives the ping, and its time sync round ends.
                Assert.True(program.RunUntil(() => program.Net.pingValue >= 0 && GameGloble.GameTime > 0));
            }
            finally
            {
                program.Net.Disconnect(false);
            }
        }

        [Fact]
        public void AWrongPasswordShowsTheRefusalAndDisconnects()
        {
            // A refusal returns false; LastMessage holds the text shown, which differs for a wrong
            // password and for an unknown account.
            Assert.False(program.Login("player1", "wrong"));
            Assert.Equal("Wrong password.", program.LastMessage);
            Assert.False(program.Login("nobody", "secret1"));
            Assert.Equal("No such account.", program.LastMessage);
        }

        private static object Field(object owner, string name)
        {
            // GetField returns null for a missing name, so a renamed field fails here with a
            // NullReferenceException.
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        // Ends a new network after the step, and checks that both its socket threads end.
        private void EndingTheNetworkEndsBothSocketThreads(Action<GameNetwork> step)
        {
            GameNetwork shared = program.Net;
            GameNetwork ended = new GameNetwork();
            // Both references are switched, so code that reaches the network through GameGloble
            // uses the new one too.
            program.Net = GameGloble.myNetwork = ended;
            try
            {
                step(ended);
                // Read after the step, so the fields belong to the connection the step made.
                object client = Field(ended, "tcpClient");
                Thread receive = (Thread)Field(client, "mThread");
                Thread send = (Thread)Field(Field(client, "mST"), "mThread");
                ended.Disconnect(true);
                // Each thread gets 3000 ms to end after Disconnect(true).
                Assert.True(receive.Join(3000));
                Assert.True(send.Join(3000));
            }
            finally
            {
                // The shared network is put back even if an assertion failed, so later tests keep
                // their connection.
                program.Net = GameGloble.myNetwork = shared;
            }
        }

        [Fact]
        public void EndingTheNetworkAfterALoginEndsBothSocketThreads()
        {
            EndingTheNetworkEndsBothSocketThreads(net => Assert.True(program.Login("player1", "secret1")));
        }

        [Fact]
        public void EndingTheNetworkWhileItWaitsToReconnectEndsBothSocketThreads()
        {
            EndingTheNetworkEndsBothSocketThreads(net =>
            {
                Assert.True(program.Login("player1", "secret1"));
                // After the drop, LoginPassed must fall and the client runs on for 0.5 more, so
                // the network is waiting to reconnect when it is ended.
                program.Server.DropClients();
                Assert.True(program.RunUntil(() => !net.LoginPassed));
                Engine.Run(0.5f);
            });
        }

        [Fact]
        public void EndingTheNetworkWhileItConnectsEndsBothSocketThreads()
        {
            // A server whose queue of unanswered connections is full leaves a connect waiting.
            TcpListener busy = new TcpListener(IPAddress.Loopback, 0);
            // A backlog of 0 and no Accept calls let the two queued sockets fill the queue, so the
            // client's connect stays pending.
            busy.Start(0);
            Socket[] queued = { new Socket(SocketType.Stream, ProtocolType.Tcp), new Socket(SocketType.Stream, ProtocolType.Tcp) };
            try
            {
                foreach (Socket socket in queued)
                    socket.ConnectAsync(busy.LocalEndpoint);
                EndingTheNetworkEndsBothSocketThreads(net =>
                {
                    // The 500 ms sleep lets the connect start before the network is ended.
                    net.ConnectServer(null, ((IPEndPoint)busy.LocalEndpoint).Port);
                    Thread.Sleep(500);
                });
            }
            finally
            {
                // Closed in finally, so a failed assertion still frees the listener's queue.
                foreach (Socket socket in queued)
                    socket.Close();
                busy.Stop();
            }
        }

        [Fact]
        public void AConnectionTheServerClosesComesBackAndLogsInAgain()
        {
            try
            {
                Assert.True(program.Login("player2", "secret2"));
                // Counted after the first login, so WaitFor sees only the login sent on reconnect.
                int logins = program.Count(21);
                program.Server.DropClients();
                // LoginPassed must first fall, showing the drop was seen, before the second wait
                // accepts it rising again.
                Assert.True(program.RunUntil(() => !program.Net.LoginPassed));
                Assert.True(program.RunUntil(() => program.Net.LoginPassed));
                Assert.NotNull(program.Server.WaitFor(21, 1000, logins));
            }
            finally
            {
                program.Net.Disconnect(false);
            }
        }

        [Fact]
        public void AChangeOfGateLogsInAgainAtTheNamedGate()
        {
            try
            {
                Assert.True(program.Login("player1", "secret1"));
                int logins = program.Count(21);
                // The gate named is the same server, so success means one more message 21 and a
                // passed login.
                program.Net.AddMessage(new Msg(CSMessageType.MSG_CHANGE_GATE).Name("127.0.0.1", 16).Word(program.Server.Port).ToArray());
                Assert.True(program.RunUntil(() => program.Count(21) > logins && program.Net.LoginPassed));
            }
            finally
            {
                program.Net.Disconnect(false);
            }
        }
    }
}
