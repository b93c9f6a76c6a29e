using UnityEngine;
using System;
using System.Collections.Generic;
using Game;
using MyNetwork;
using GUIGlobal;
using Game.MessagePacket;
using GameUI;

namespace Game
{
    public partial class GameNetwork
    {
        #region Chat: private, guild and room

        // @4 sender name (19), then the text to the end of the packet.
        private void HandleSocietyPrivateChat()
        {
            int offset = GameCommon.commMsgSize + 19;
            TalkInfo talk = new TalkInfo();
            talk.name = netMessage.GetDelphiStringByUTF8(GameCommon.commMsgSize);
            talk.chattext = netMessage.GetString(offset, netMessage.msgSize() - offset);
            // At most 100 entries, as the hall channels; the oldest is dropped first.
            if (UIChatGlobal.ChatPrivateList.Count >= 100)
                UIChatGlobal.ChatPrivateList.RemoveAt(0);
            UIChatGlobal.ChatPrivateList.Add(talk);
            UIChatGlobal.UpdatePrivateChatInfo();
        }

        // @4 a guild notice running to the end of the packet, kept as a nameless line of the guild chat.
        private void HandleGuildChat()
        {
            TalkInfo talk = new TalkInfo();
            talk.name = string.Empty;
            talk.chattext = netMessage.GetString(GameCommon.commMsgSize, netMessage.msgSize() - GameCommon.commMsgSize);
            if (UIChatGlobal.ChatGuildList.Count >= 100)
                UIChatGlobal.ChatGuildList.RemoveAt(0);
            UIChatGlobal.ChatGuildList.Add(talk);
            UIChatGlobal.UPdateChatInfo(SocialType.Hall_Guild);
        }

        // @4 sender name (19), then the text to the end of the packet.
        private void HandleRoomPlayerTalk()
        {
            int offset = GameCommon.commMsgSize + 19;
            TalkInfo talk = new TalkInfo();
            talk.name = netMessage.GetDelphiStringByUTF8(GameCommon.commMsgSize);
            talk.chattext = netMessage.GetString(offset, netMessage.msgSize() - offset);
            if (UIChatGlobal.ChatRoomList.Count >= 100)
                UIChatGlobal.ChatRoomList.RemoveAt(0);
            UIChatGlobal.ChatRoomList.Add(talk);
            UIChatGlobal.UPdateChatInfo(SocialType.Room_All);
        }
        #endregion
    }
}
