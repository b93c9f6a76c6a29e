/*
 * Checks how the client picks a server line and how it runs the delay test. A server list is built
 * as text and loaded, one group is selected, and the fastest-line search runs with a fallback host
 * and port. The test waits for the load-end callback, then reads the chosen host and port from
 * MyConfig. The delay test queues message 19998 into the shared network and reads the report the
 * server records; a local UDP echo answers late. All tests share one ProgramFixture through the
 * "Program" collection, so each restores the config or disconnects in finally.
 */
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Game;
using GUIGlobal;
using Xunit;

namespace Client.Tests
{
    // Line selection and the server delay test, against the server stand-in's UDP side.
    [Collection("Program")]
    public class LineTests
    {
        /// <summary>
        /// Shared client, network and server, handed in by xUnit from the collection fixture.
        /// </summary>
        private ProgramFixture program;

        public LineTests(ProgramFixture program)
        {
            this.program = program;
        }

        // A loopback UDP port that nothing answers on.
        private static int DeadPort()
        {
            // Port 0 lets the OS choose a free port, and the socket is disposed before returning,
            // so the port is unbound when a line entry uses it.
            using (UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                return ((IPEndPoint)udp.Client.LocalEndPoint).Port;
        }

        // Loads a server list with a group of these lines, asks for the fastest and waits for the end.
        private void FindFastest(int groupID, int pingMode, params string[] lines)
        {
            // The first line holds the list's options and the second opens group groupID; each
            // line after it is one entry, whose first field is the address and third the UDP port.
            // For example, group 2 with pingMode 1 gives
            // "...PingMode,1,PackPerFrame,10\nGroup,2,Test,\n" followed by the entries.
            string list = "SendInterval,20,TypeOfService,184,PingMode," + pingMode + ",PackPerFrame,10\nGroup," + groupID + ",Test,\n";
            foreach (string line in lines)
                list += line + "\n";
            PingServer.LoadFromString(list);
            PingServer.SelectServerGroup(groupID);
            bool ended = false;
            // Set before the search starts, so an end reported during the call itself is still
            // caught.
            UIGlobal.OnLoadEnd = () => ended = true;
            PingServer.FindFastSever("127.0.0.9", 7);
            Assert.True(program.RunUntil(() => ended));
        }

        [Fact]
        public void TheAnsweredLineWinsAndTheDefaultStaysWhenNoneAnswers()
        {
            // The search writes into the shared MyConfig.Info that later tests read, so the host
            // and port are saved here and put back in finally.
            string host = MyConfig.Info.ServerHost;
            ushort port = MyConfig.Info.ServerPort;
            try
            {
                // Group 2 has a dead line and the server's UDP line; the answering one wins, and
                // the config then takes the server's TCP Port, not the UDP port that was probed.
                FindFastest(2, 1, "127.0.0.1,1," + DeadPort() + ",0", "127.0.0.1,2," + program.Server.UdpPort + ",0");
                Assert.Equal("127.0.0.1", MyConfig.Info.ServerHost);
                Assert.Equal(program.Server.Port, MyConfig.Info.ServerPort);

                // Group 3 holds only the dead line, so the fallback passed to FindFastSever stays.
                FindFastest(3, 1, "127.0.0.1,1," + DeadPort() + ",0");
                Assert.Equal("127.0.0.9", MyConfig.Info.ServerHost);
                Assert.Equal(7, MyConfig.Info.ServerPort);

                // A mistyped address beside an answering line does not hold up the end.
                FindFastest(4, 1, "127.0.0..1,1," + DeadPort() + ",0", "127.0.0.1,2," + program.Server.UdpPort + ",0");
                // Only the port is checked; it alone shows that the answering line won.
                Assert.Equal(program.Server.Port, MyConfig.Info.ServerPort);
            }
            finally
            {
                MyConfig.Info.ServerHost = host;
                MyConfig.Info.ServerPort = port;
            }
        }

        [Fact]
        public void TheDelayTestProbesTheNamedLinesAndReportsThem()
        {
            try
            {
                Assert.True(program.Login("player1", "secret1"));
                // The count of 19998 messages seen so far is passed to WaitFor, so a report from
                // an earlier test is not taken as this one.
                int reports = program.Count(19998);
                // A test of no time is refused, and its line is not probed with the next.
                program.Net.AddMessage(new Msg(19998).Int(0).Byte(1).Name("127.0.0.1", 16).Word(DeadPort()).ToArray());
                program.Net.AddMessage(new Msg(19998).Int(1200).Byte(1).Name("127.0.0.1", 16).Word(program.Server.UdpPort).ToArray());
                // A wait of 0 makes each check immediate while RunUntil keeps the client running.
                Assert.True(program.RunUntil(() => program.Server.WaitFor(19998, 0, reports) != null));
                byte[] report = program.Server.WaitFor(19998, 0, reports);
                // Byte 4 is 1 and bytes 22-23 hold the answering line's port; the dead port from
                // the refused message is not reported.
                Assert.Equal(1, report[4]);
                Assert.Equal(program.Server.UdpPort, System.BitConverter.ToUInt16(report, 22));
                // Requests and responses of the line.
                Assert.True(System.BitConverter.ToUInt32(report, 24) > 0);
                Assert.True(System.BitConverter.ToUInt32(report, 28) > 0);
            }
            finally
            {
                program.Net.Disconnect(false);
            }
        }

        [Fact]
        public void TheDelayTestReportsTheMinimumOfSlowReplies()
        {
            // A line that answers each probe 20 ms late.
            UdpClient slow = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            // Echoes each packet 20 ms late, after writing the ushort 65002 over bytes 2-3.
            // Receive blocks until slow.Close in finally makes it throw, which ends the loop
            // through the empty catch.
            Thread echo = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        IPEndPoint from = null;
                        byte[] packet = slow.Receive(ref from);
                        Thread.Sleep(20);
                        System.BitConverter.GetBytes((ushort)65002).CopyTo(packet, 2);
                        slow.Send(packet, packet.Length, from);
                    }
                }
                catch (System.Exception)
                {
                }
            });
            echo.Start();
            try
            {
                Assert.True(program.Login("player1", "secret1"));
                int reports = program.Count(19998);
                program.Net.AddMessage(new Msg(19998).Int(300).Byte(1).Name("127.0.0.1", 16).Word(((IPEndPoint)slow.Client.LocalEndPoint).Port).ToArray());
                Assert.True(program.RunUntil(() => program.Server.WaitFor(19998, 0, reports) != null));
                // The minimum delay in ticks: at least the 20 ms.
                Assert.True(System.BitConverter.ToInt64(program.Server.WaitFor(19998, 0, reports), 48) >= 200000);
            }
            finally
            {
                // Close must come before Join, because the echo thread ends only when its blocked
                // Receive throws.
                program.Net.Disconnect(false);
                slow.Close();
                echo.Join();
            }
        }
    }
}
