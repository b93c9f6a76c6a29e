using System;
using System.Collections.Generic;
using TyBase;

namespace GUIGlobal
{
    // Guild and world chat of the hall, private chat and the lobby room's chat.
    public static class UIChatGlobal
    {
        public static List<TalkInfo> ChatGuildList = new List<TalkInfo>();
        public static List<TalkInfo> ChatWorldList = new List<TalkInfo>();
        // Private chat with any player, and the lobby room's chat.
        public static List<TalkInfo> ChatPrivateList = new List<TalkInfo>();
        public static List<TalkInfo> ChatRoomList = new List<TalkInfo>();
        public static bool GuildChatIsOpen;
        public static bool WorldChatIsOpen;
        public static bool isShowGuildChatTip;
        public static bool isShowWorldChatTip;

        public static Action<SocialType> OnUpdateChatInfo;
        public static void UPdateChatInfo(SocialType type)
        {
            if (OnUpdateChatInfo != null)
                OnUpdateChatInfo(type);
        }

        public static NormalEvent OnUpdatePrivateChatInfo;
        public static void UpdatePrivateChatInfo()
        {
            if (OnUpdatePrivateChatInfo != null)
                OnUpdatePrivateChatInfo();
        }

        // The red point shows on a channel that holds messages; other channels have none.
        public static bool IfShowRedPoint(SocialType type)
        {
            if (type == SocialType.Hall_Guild)
                return ChatGuildList.Count > 0;
            if (type == SocialType.Hall_World)
                return ChatWorldList.Count > 0;
            return false;
        }
    }
}
