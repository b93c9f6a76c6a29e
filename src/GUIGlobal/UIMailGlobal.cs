using System.Collections.Generic;
using TyBase;

namespace GUIGlobal
{
    // The player's mail box.
    public static class UIMailGlobal
    {
        public static List<MailInfo> MailList = new List<MailInfo>();
        // Set when a mail arrives; the mail screen clears it.
        public static bool HasNewMail;

        // The mail of that id; null for any other id.
        public static MailInfo FindMail(uint mailID)
        {
            return MailList.Find(mail => mail.MailID == mailID);
        }

        public static NormalEvent OnUpdateMailList;
        public static void GameUpdateMailList()
        {
            if (OnUpdateMailList != null)
                OnUpdateMailList();
        }
    }
}
