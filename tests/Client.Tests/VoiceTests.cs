/*
 * Drives voice login and microphone requests and checks the results reported through SDKManager's
 * static callbacks. StartVoice must hook those callbacks before SDKManager.StartVoice. Each test
 * clears them afterwards so later tests do not write into this instance.
 */
using Xunit;

namespace Client.Tests
{
    // The voice chat through the voice SDK's stand-in, answered on the YunVaVedioTool object.
    public class VoiceTests
    {
        /// <summary>
        /// Set by the login callback and the microphone callback.
        /// </summary>
        private bool loggedIn;
        private string mic;

        private void StartVoice()
        {
            TestData.StartEngine();
            SDKManager.OnVoiceLoginCallBack = () => loggedIn = true;
            SDKManager.OnVoiceGetMic = value => mic = value;
            SDKManager.StartVoice();
        }

        [Fact]
        public void LoginThenMicIsGranted()
        {
            try
            {
                StartVoice();
                YunVaVedio.LoginVoiceAndroid("1001", false, 0, 4);
                Assert.True(loggedIn);
                // Asking for the mic while logged in reports "1", and releasing it reports "2".
                YunVaVedio.GetMicrophoneAndroid(true);
                Assert.Equal("1", mic);
                YunVaVedio.GetMicrophoneAndroid(false);
                Assert.Equal("2", mic);
            }
            finally
            {
                YunVaVedio.QuitLoginAndroid();
                SDKManager.OnVoiceLoginCallBack = null;
                SDKManager.OnVoiceGetMic = null;
            }
        }

        [Fact]
        public void AMicAnswerWithQuotedValuesIsRead()
        {
            try
            {
                StartVoice();
                // The values quoted, as the SDK documents its answer.
                YunVaVedio.YunVaVedioTool.SendMessage("onChatMicResp", "{\"result\":\"0\",\"onoff\":\"1\"}");
                Assert.Equal("1", mic);
            }
            finally
            {
                SDKManager.OnVoiceLoginCallBack = null;
                SDKManager.OnVoiceGetMic = null;
            }
        }

        [Fact]
        public void MicIsRefusedOutOfARoom()
        {
            try
            {
                StartVoice();
                // After logging out, a mic request is answered with "0".
                YunVaVedio.QuitLoginAndroid();
                YunVaVedio.GetMicrophoneAndroid(true);
                Assert.Equal("0", mic);
            }
            finally
            {
                SDKManager.OnVoiceLoginCallBack = null;
                SDKManager.OnVoiceGetMic = null;
            }
        }
    }
}
