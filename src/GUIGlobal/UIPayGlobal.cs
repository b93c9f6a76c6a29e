using TyBase;

namespace GUIGlobal
{
    // Keys of a purchase.
    public static class UIPayGlobal
    {
        public static string RandomKey;
        public static string PublickKey;

        public static NormalEvent OnGetRandomKeyAndPublicResoult;
        public static void GetRandomKeyAndPublicResoult()
        {
            if (OnGetRandomKeyAndPublicResoult != null)
                OnGetRandomKeyAndPublicResoult();
        }
    }
}
