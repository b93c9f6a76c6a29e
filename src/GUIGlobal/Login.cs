/*
 * IDisUsed raises the static OnIDisUsed callback, if one is assigned.
 */
using TyBase;

namespace GUIGlobal
{
    // The login screen.
    public class Login
    {
        public static NormalEvent OnIDisUsed;
        public void IDisUsed()
        {
            if (OnIDisUsed != null)
                OnIDisUsed();
        }
    }
}
