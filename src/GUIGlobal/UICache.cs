using System;

namespace GUIGlobal
{
    // Requests the screens leave for the next handshake.
    public static class UICache
    {
        // Binding a phone number to the account.
        public static class BindPhoneCache
        {
            public static bool IsDoingBind;
            public static bool HasBindPhone;
            public static bool RequsetVerifyCodeCount;
            public static bool RequestChangePassword;

            public static void DoRequestVerifyCodeCount()
            {
                throw new NotImplementedException();
            }

            public static void DoRequestChangePassword()
            {
                throw new NotImplementedException();
            }

            public static void HandleServerBindFlag(bool hasBindPhone)
            {
                HasBindPhone = hasBindPhone;
            }
        }
    }
}
