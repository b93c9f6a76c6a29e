using Game;
using TyBase;

namespace GUIGlobal
{
    // Requests the screens leave for the next handshake.
    public static class UICache
    {
        // Binding a phone number to the account. The requests use the account in UILoginGlobal.GUIID
        // (and the new password in GUINewPWD) and the phone the screen entered.
        public static class BindPhoneCache
        {
            public static bool IsDoingBind;
            public static bool HasBindPhone;
            public static bool RequsetVerifyCodeCount;
            public static bool RequestChangePassword;
            public static string PhoneNumber;
            // Verification codes the account may still be sent.
            public static byte VerifyCodeCount;

            public static NormalEvent OnUpdateBindPhone;
            public static void UpdateBindPhone()
            {
                if (OnUpdateBindPhone != null)
                    OnUpdateBindPhone();
            }

            public static void DoRequestVerifyCodeCount()
            {
                RequsetVerifyCodeCount = false;
                GameGloble.myNetwork.SendVerifyCodeCount(GameGloble.crypt.DecryptLocalString(UILoginGlobal.GUIID));
            }

            public static void DoRequestChangePassword()
            {
                RequestChangePassword = false;
                GameGloble.myNetwork.SendChangePasswordByPhone(GameGloble.crypt.DecryptLocalString(UILoginGlobal.GUIID), PhoneNumber, GameGloble.crypt.DecryptLocalString(UILoginGlobal.GUINewPWD));
            }

            public static void HandleServerBindFlag(bool hasBindPhone)
            {
                HasBindPhone = hasBindPhone;
            }
        }
    }
}
