/*
 * Drives the client's account and profile flows against the test server of the shared
 * ProgramFixture. A test sets the UILoginGlobal or UICache flags a screen would set, opens a fresh
 * connection so the handshake sends the request, and checks the bytes the server received. It then
 * queues the server's reply and runs frames until the result shows. The connection, the
 * received-packet list and the UI globals are shared, so every test resets what it set and
 * disconnects in finally, and the Program collection keeps these tests from running in parallel
 * with others of that collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using CS;
using Game;
using GUIGlobal;
using Xunit;

namespace Client.Tests
{
    // Account and profile jobs as a screen starts them: UI state set, request sent, the answer fed.
    [Collection("Program")]
    public class AccountTests
    {
        private const string Phone = "13800000000";
        /// <summary>
        /// The UI globals hold strings in Crypt's local encryption, as the screens leave them; the
        /// tests check that the packets carry the plain account and MD5 hashes of the plain
        /// passwords.
        /// </summary>
        private static Crypt crypt = new Crypt();
        private ProgramFixture program;

        public AccountTests(ProgramFixture program)
        {
            this.program = program;
        }

        /// <summary>
        /// Counts received packets whose message id equals id; the id is the ushort at bytes 2 and
        /// 3, read by BitConverter in the machine's byte order. The list belongs to the server, so
        /// it is read under a lock on it.
        /// </summary>
        private int Count(ushort id)
        {
            lock (program.Server.Received)
                return program.Server.Received.FindAll(p => BitConverter.ToUInt16(p, 2) == id).Count;
        }

        // A fresh connection whose handshake sends the request; returns it as the server got it.
        private byte[] Request(ushort id, string account)
        {
            // The count taken before connecting is handed to WaitFor with the id, so the wait can
            // tell this request from packets of the same id that arrived earlier.
            int before = Count(id);
            byte[] packet = null;
            // The new connection's handshake is expected to send this account, so GUIID is set,
            // encrypted, before ConnectServer.
            UILoginGlobal.GUIID = crypt.EncryptLocalString(account);
            program.Net.ConnectServer(MyConfig.Info.ServerHost, MyConfig.Info.ServerPort);
            // RunUntil runs frames until the condition holds, and a false result fails the test;
            // the condition stores the packet as it checks for it.
            Assert.True(program.RunUntil(() => (packet = program.Server.WaitFor(id, 0, before)) != null));
            // Byte 4 holds the account's length and the account follows from byte 5 in
            // Encoding.Default, which is UTF-8 on current .NET: for "newbie" that is 6, then bytes
            // 5 to 10.
            Assert.Equal(account, Encoding.Default.GetString(packet, 5, packet[4]));
            return packet;
        }

        // The server's answers, fed while connected, then frames until done.
        private void Answer(Func<bool> done, params Msg[] messages)
        {
            // Cleared so that a wait on LastMessage ends only on a text shown for this answer.
            program.LastMessage = null;
            // All answers are queued before any frame runs, in the order given.
            foreach (Msg message in messages)
                program.Net.AddMessage(message.ToArray());
            Assert.True(program.RunUntil(done));
        }

        /// <summary>
        /// Convert.ToHexString gives upper-case hex, 32 characters for a 16-byte MD5 digest, the
        /// same form the tests get from raw digest bytes in a packet.
        /// </summary>
        private static string Md5(string text)
        {
            return Convert.ToHexString(MD5.HashData(Encoding.Default.GetBytes(text)));
        }

        [Fact]
        public void ARegistrationGoesOutAfterTheHandshakeAndItsResultShows()
        {
            UILoginGlobal.GUIPWD = crypt.EncryptLocalString("pw1");
            UILoginGlobal.GUIChanKey = "super";
            // With this flag set, the handshake is expected to send message 24, the registration,
            // rather than a login.
            UILoginGlobal.RequestedRegist = true;
            try
            {
                byte[] packet = Request(24, "newbie");
                // Bytes 25 to 56 are two raw 16-byte digests, first of the password and then of
                // the channel key; as hex they make 64 characters, the two 32-character Md5
                // strings joined.
                Assert.Equal(Md5("pw1") + Md5("super"), Convert.ToHexString(packet, 25, 32));
                Answer(() => program.LastMessage != null, new Msg(CSMessageType.MSG_REGIST_RESULT).Byte(0));
                Assert.Equal("The account was registered. You can log in now.", program.LastMessage);
            }
            finally
            {
                // The flag is static and shared with later tests, so it is cleared even when an
                // assertion fails.
                UILoginGlobal.RequestedRegist = false;
                program.Net.Disconnect(false);
            }
        }

        [Fact]
        public void APasswordChangeGoesOutAfterTheHandshakeAndItsResultShows()
        {
            UILoginGlobal.GUIOldPWD = crypt.EncryptLocalString("secret1");
            UILoginGlobal.GUINewPWD = crypt.EncryptLocalString("secret9");
            UILoginGlobal.RequestedChangePassword = true;
            try
            {
                // Message 28 carries the account and the two digests in the same places as a
                // registration, with the old password first.
                byte[] packet = Request(28, "player1");
                Assert.Equal(Md5("secret1") + Md5("secret9"), Convert.ToHexString(packet, 25, 32));
                Answer(() => program.LastMessage != null, new Msg(CSMessageType.MSG_CHANGE_PASSWORD_RESULT).Byte(0));
                Assert.Equal("The password was changed.", program.LastMessage);
            }
            finally
            {
                UILoginGlobal.RequestedChangePassword = false;
                program.Net.Disconnect(false);
            }
        }

        [Fact]
        public void ABoundPhoneGetsAnSMSCodeAndChangesThePassword()
        {
            List<int> sms = new List<int>();
            // Collects every SMS SDK result code in the order it arrives.
            SDKManager.OnSMSSDKResult = code => sms.Add(code);
            UICache.BindPhoneCache.PhoneNumber = Phone;
            // Zeroed so the wait for 5 can end only through the MSG_SMS_COUNT answer.
            UICache.BindPhoneCache.VerifyCodeCount = 0;
            UILoginGlobal.GUINewPWD = crypt.EncryptLocalString("secret9");
            UICache.BindPhoneCache.RequsetVerifyCodeCount = true;
            try
            {
                // With RequsetVerifyCodeCount set, the handshake sends message 43, and the count
                // byte 5 of its answer must reach the cache.
                Request(43, "player1");
                Answer(() => UICache.BindPhoneCache.VerifyCodeCount == 5, new Msg(CSMessageType.MSG_SMS_COUNT).Byte(5));

                SMSSDK.InitSDK();
                SMSSDK.GetVerCode(Phone, "86");
                SMSSDK.SubmitVerCode(Phone, "86", "0");
                // The right code is read back from AndroidImpl.SentCodes, keyed by the zone, a
                // space and the phone, as GetVerCode left it.
                SMSSDK.SubmitVerCode(Phone, "86", AndroidImpl.SentCodes["86 " + Phone]);
                // Code sent, a wrong code refused, the right one accepted.
                Assert.Equal(new[] { 3, 0, 1 }, sms);

                UICache.BindPhoneCache.RequestChangePassword = true;
                // A second connection carries the bind-phone password change, message 41. Byte 25
                // holds the phone's length, the phone starts at byte 26, and the new password's
                // 16-byte digest sits at byte 46.
                byte[] packet = Request(41, "player1");
                Assert.Equal(Phone, Encoding.Default.GetString(packet, 26, packet[25]));
                Assert.Equal(Md5("secret9"), Convert.ToHexString(packet, 46, 16));
                Answer(() => program.LastMessage != null, new Msg(CSMessageType.MSG_CHANGEPSW_USEBINDPHONE).Byte(0));
                Assert.Equal("The password was changed.", program.LastMessage);
            }
            finally
            {
                // The SDK hook and both cache flags are static and shared, so they are reset here.
                SDKManager.OnSMSSDKResult = null;
                UICache.BindPhoneCache.RequsetVerifyCodeCount = false;
                UICache.BindPhoneCache.RequestChangePassword = false;
                program.Net.Disconnect(false);
            }
        }

        [Fact]
        public void ALongSMSResultThatIsNoNestedErrorReachesTheGame()
        {
            List<int> sms = new List<int>();
            SDKManager.OnSMSSDKResult = code => sms.Add(code);
            try
            {
                // The callback goes by name to the SMSSdkObj object through _callBack, which the
                // test expects InitSDK to have made ready.
                SMSSDK.InitSDK();
                // A commit accepted, its result a JSON object of over 50 characters with no "msg".
                Hashtable data = new Hashtable();
                data["status"] = 1;
                data["action"] = 2;
                // The result is itself a JSON string inside the encoded table, so jsonEncode
                // escapes it a second time.
                data["res"] = "{\"zone\":\"86\",\"phone\":\"" + Phone + "\",\"country\":\"China\",\"verified\":true}";
                UnityEngine.GameObject.Find("SMSSdkObj").SendMessage("_callBack", SMSMiniJSON.jsonEncode(data));
                // Only code 1 is expected: the long result must reach the game as one accepted
                // commit and not be read as an error.
                Assert.Equal(new[] { 1 }, sms);
            }
            finally
            {
                SDKManager.OnSMSSDKResult = null;
            }
        }

        [Fact]
        public void BindingAndUnbindingThePhoneKeepTheFlag()
        {
            int updates = 0;
            // Counts OnUpdateBindPhone calls, so each wait below ends on exactly one more update.
            UICache.BindPhoneCache.OnUpdateBindPhone = () => updates++;
            // Set as though a bind were in progress, so the bind answer must clear it.
            UICache.BindPhoneCache.IsDoingBind = true;
            try
            {
                Assert.True(program.Login("player1", "secret1"));
                // A bind answer byte of 0 is expected to set HasBindPhone, end the bind in
                // progress and raise one update.
                Answer(() => updates == 1, new Msg(CSMessageType.MSG_INIT_BIND_PHONE).Byte(0));
                Assert.True(UICache.BindPhoneCache.HasBindPhone && !UICache.BindPhoneCache.IsDoingBind);
                Answer(() => updates == 2, new Msg(CSMessageType.MSG_DELBIND_PHONE).Byte(0));
                Assert.False(UICache.BindPhoneCache.HasBindPhone);
                Assert.Equal("The phone is no longer bound to your account.", program.LastMessage);
            }
            finally
            {
                UICache.BindPhoneCache.OnUpdateBindPhone = null;
                UICache.BindPhoneCache.IsDoingBind = false;
                program.Net.Disconnect(false);
            }
        }

        [Fact]
        public void ARoleIsAskedForAndATakenNameIsRefused()
        {
            // Answers the create-actor screen at once with a name the reply will refuse, so
            // MSG_USER_CREATE_ACTOR leads straight to message 33 with no user action.
            UILoginGlobal.OnShowCreateActor = () => program.Net.SendCreateActor("Taken", 1);
            try
            {
                Assert.True(program.Login("player2", "secret2"));
                // Counted after login, so only a create request sent after this point ends the
                // wait.
                int before = Count(33);
                byte[] packet = null;
                Answer(() => (packet = program.Server.WaitFor(33, 0, before)) != null, new Msg(CSMessageType.MSG_USER_CREATE_ACTOR));
                // The role name follows its length in byte 4 and is read as UTF-8.
                Assert.Equal("Taken", Encoding.UTF8.GetString(packet, 5, packet[4]));
                // A result byte of 1 is expected to mean the name is taken; 0 on the retry makes
                // the new name the player's nick name.
                Answer(() => program.LastMessage != null, new Msg(CSMessageType.MSG_CREATE_ACTOR_RESULT).Byte(1));
                Assert.Equal("This role name is already taken.", program.LastMessage);

                // The retry goes out directly, without the create screen showing again.
                program.Net.SendCreateActor("Ann", 2);
                Answer(() => GameGloble.PlayerInfo.NickName == "Ann", new Msg(CSMessageType.MSG_CREATE_ACTOR_RESULT).Byte(0));
            }
            finally
            {
                UILoginGlobal.OnShowCreateActor = null;
                program.Net.Disconnect(false);
            }
        }

        [Fact]
        public void TheProfileFillsPlayerInfo()
        {
            PlayerInfo info = GameGloble.PlayerInfo;
            // Zeroed so the wait for 600 ends only after the last fed message, the load time, has
            // been handled, and with it all the earlier ones.
            info.PunishTime = 0;
            try
            {
                Assert.True(program.Login("player1", "secret1"));
                Answer(() => info.PunishTime == 600,
                    new Msg(CSMessageType.MSG_PLAYER_INFO).Name("Bob").Byte(7).Byte(12).Int(3400).Int(900),
                    new Msg(CSMessageType.MSG_PLAYER_ID).Int(1001),
                    // A GBK user id: 玩家.
                    new Msg(CSMessageType.MSG_PLAYERUSERID).Byte(4).Byte(0xCD).Byte(0xE6).Byte(0xBC).Byte(0xD2),
                    new Msg(CSMessageType.MSG_GM_QUERY_PLAYER_BASEINFO).Byte(13).Int(50),
                    new Msg(CSMessageType.MSG_GM_LOADTIME).Byte(1).Int(600));
                // Level 13 and Exp 50 come from MSG_GM_QUERY_PLAYER_BASEINFO, fed after
                // MSG_PLAYER_INFO with its level byte of 12, so the later message must win. The
                // head 7 and gold 900 come from MSG_PLAYER_INFO, the id 1001 from MSG_PLAYER_ID,
                // and punish type 1 from MSG_GM_LOADTIME.
                Assert.Equal("Bob 7 13 50 900 1001 1",
                    string.Join(" ", info.NickName, info.HeadID, info.Level, info.Exp, info.Gold, info.PlayerID, info.PunishType));
                // The length byte 4 counts bytes, and the test expects those bytes read as GBK
                // rather than UTF-8.
                Assert.Equal("玩家", info.UserID);
            }
            finally
            {
                program.Net.Disconnect(false);
            }
        }
    }
}
