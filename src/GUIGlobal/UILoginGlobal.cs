namespace GUIGlobal
{
    // What the login screen entered and asked for; account fields are kept encrypted.
    public static class UILoginGlobal
    {
        public static string GUIID;
        public static string GUIPWD;
        public static string GUIChanKey;
        public static string GUIOldPWD;
        public static string GUINewPWD;
        public static string RealName;
        public static string IDCardNum;
        public static bool CryptIsOk;
        public static bool RequestedRegist;
        public static bool RequestedChangePassword;
        public static bool RequestedLogin;
        public static Login myLogin;

        // The account has no role yet: the screen asks for a name and a head.
        public static TyBase.NormalEvent OnShowCreateActor;
        public static void ShowCreateActor()
        {
            if (OnShowCreateActor != null)
                OnShowCreateActor();
        }
    }
}
