using System;

namespace GUIGlobal
{
    // What the screens start.
    public static class UIEvent
    {
        public static void OnLogin(string id, string password, string extra)
        {
            throw new NotImplementedException();
        }
    }
}
