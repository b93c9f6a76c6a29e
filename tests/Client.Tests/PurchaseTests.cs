/*
 * Logs in through the shared program fixture, sends a purchase request and then a 300-character
 * bill, and checks the packets the server received and the result message shown afterwards.
 */
using System;
using System.Text;
using GUIGlobal;
using Xunit;

namespace Client.Tests
{
    // The server stand-in is the billing side: it answers a purchase unpaid.
    [Collection("Program")]
    public class PurchaseTests
    {
        private ProgramFixture program;

        public PurchaseTests(ProgramFixture program)
        {
            this.program = program;
        }

        [Fact]
        public void APurchaseSendsItsRequestAndBillAndShowsTheUnpaidResult()
        {
            try
            {
                Assert.True(program.Login("player1", "secret1"));
                // Emptied first, so the wait below passes only once a new five-character key has
                // arrived.
                UIPayGlobal.RandomKey = string.Empty;
                byte[] request = program.Request(10206, () => program.Net.SendPurchaseRequest("gold_60"));
                // 27 bytes: 7 header bytes, with the name's count of 7 at offset 6, followed by
                // the 7 ASCII bytes of "gold_60".
                Assert.Equal(27, BitConverter.ToUInt16(request, 0));
                Assert.Equal(7, request[6]);
                Assert.Equal("gold_60", Encoding.ASCII.GetString(request, 7, 7));
                Assert.True(program.RunUntil(() => UIPayGlobal.RandomKey.Length == 5));
                Assert.Equal("stand-in-public-key", UIPayGlobal.PublickKey);

                // This is the number of packets with id 10207 seen so far, so the two waits below
                // pick the bill's packets by index.
                int chunks = program.Count(10207);
                program.Net.SendPurchaseBill(new string('b', 300));
                byte[] first = program.Server.WaitFor(10207, 3000, chunks);
                byte[] tail = program.Server.WaitFor(10207, 3000, chunks + 1);
                // The 300 bill bytes go out as 256 + 44, each part with 7 more bytes: 263 and 51.
                Assert.Equal(263, first.Length);
                Assert.Equal(0, first[5]);
                Assert.Equal(new byte[] { 1, 1, 44 }, new byte[] { tail[4], tail[5], tail[6] });
                Assert.Equal(51, tail.Length);
                Assert.True(program.RunUntil(() => program.LastMessage == "Purchase result: 1"));
            }
            finally
            {
                program.Net.Disconnect(false);
            }
        }
    }
}
