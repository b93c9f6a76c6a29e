using Game;

namespace GUIGlobal
{
    // What the screens start.
    public static class UIEvent
    {
        // Keeps the account encrypted and connects; the handshake's answer sends the login.
        public static void OnLogin(string id, string password, string chanKey)
        {
            if (GameGloble.crypt == null)
            {
                GameGloble.crypt = new Crypt();
            }
            UILoginGlobal.GUIID = GameGloble.crypt.EncryptLocalString(id);
            UILoginGlobal.GUIPWD = GameGloble.crypt.EncryptLocalString(password);
            UILoginGlobal.GUIChanKey = chanKey;
            UILoginGlobal.RequestedLogin = true;
            GameGloble.myNetwork.ConnectServer(MyConfig.Info.ServerHost, MyConfig.Info.ServerPort);
        }
    }
}
