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
        #region Friends

        // @4 count, then per friend a name (19) and a u16 head picture; names not in the list are passed over.
        private void HandleFriendFace()
        {
            int count = netMessage.GetInt8(GameCommon.commMsgSize);
            int offset = GameCommon.commMsgSize + 1;
            for (int i = 0; i < count; i++)
            {
                FriendInfo friend = UIFriendGlobal.FindFriend(netMessage.GetDelphiStringByUTF8(offset));
                if (friend != null)
                    friend.FaceID = (ushort)netMessage.GetInt16(offset + 19);
                offset += 21;
            }
            UIFriendGlobal.GameUpdateFriendList();
        }

        // @4 name (19) of the player who asks; the answer goes back as name + yes/no byte.
        private void HandleMakeFriend()
        {
            string name = netMessage.GetDelphiStringByUTF8(GameCommon.commMsgSize);
            UIGlobal.GameShowmessageBarInfo(theMessageType.Ask, String.Format(UIGlobal.GetMessageStr(3150), name), agree =>
                SendPlayerNameByteMessage(name, (byte)(agree ? 1 : 0), (ushort)CS.CSMessageType.MSG_MAKE_FRIED));
        }

        // @4 name (19) of the new friend.
        private void HandleAcceptFriend()
        {
            FriendInfo friend = new FriendInfo();
            friend.Name = netMessage.GetDelphiStringByUTF8(GameCommon.commMsgSize);
            UIFriendGlobal.FriendList.Add(friend);
            UIFriendGlobal.GameUpdateFriendList();
            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, String.Format(UIGlobal.GetMessageStr(3151), friend.Name));
        }

        // @4 name (19) of the player who refused.
        private void HandleRefuseFriend()
        {
            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, String.Format(UIGlobal.GetMessageStr(3152), netMessage.GetDelphiStringByUTF8(GameCommon.commMsgSize)));
        }

        // @4 name (19) of the friend removed.
        private void HandleDeleteFriend()
        {
            string name = netMessage.GetDelphiStringByUTF8(GameCommon.commMsgSize);
            UIFriendGlobal.FriendList.Remove(UIFriendGlobal.FindFriend(name));
            UIFriendGlobal.GameUpdateFriendList();
            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, String.Format(UIGlobal.GetMessageStr(3153), name));
        }

        // @4 name (19) of the player who could not be added.
        private void HandleMakeFriendFail()
        {
            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, String.Format(UIGlobal.GetMessageStr(3154), netMessage.GetDelphiStringByUTF8(GameCommon.commMsgSize)));
        }

        // @4 count, then per friend a name (19) and a state byte (0 offline, 1 online, 2 in a game).
        private void HandleFriendsList()
        {
            UIFriendGlobal.FriendList.Clear();
            int count = netMessage.GetInt8(GameCommon.commMsgSize);
            int offset = GameCommon.commMsgSize + 1;
            for (int i = 0; i < count; i++)
            {
                FriendInfo friend = new FriendInfo();
                friend.Name = netMessage.GetDelphiStringByUTF8(offset);
                friend.State = netMessage.GetInt8(offset + 19);
                UIFriendGlobal.FriendList.Add(friend);
                offset += 20;
            }
            UIFriendGlobal.GameUpdateFriendList();
        }

        // @4 count, then the names (19 bytes each) of the friends not in a game.
        private void HandleLeisureFriends()
        {
            UIFriendGlobal.LeisureFriendList.Clear();
            int count = netMessage.GetInt8(GameCommon.commMsgSize);
            for (int i = 0; i < count; i++)
                UIFriendGlobal.LeisureFriendList.Add(netMessage.GetDelphiStringByUTF8(GameCommon.commMsgSize + 1 + i * 19));
            UIFriendGlobal.GameUpdateFriendList();
        }

        // @4 count, then the names (19 bytes each) of the strangers met lately.
        private void HandleUnfaniliarList()
        {
            UIFriendGlobal.UnfaniliarList.Clear();
            int count = netMessage.GetInt8(GameCommon.commMsgSize);
            for (int i = 0; i < count; i++)
                UIFriendGlobal.UnfaniliarList.Add(netMessage.GetDelphiStringByUTF8(GameCommon.commMsgSize + 1 + i * 19));
            UIFriendGlobal.GameUpdateFriendList();
        }

        // @4 friend name (19), @23 state byte (0 offline, 1 online, 2 in a game).
        private void HandleFriendState()
        {
            FriendInfo friend = UIFriendGlobal.FindFriend(netMessage.GetDelphiStringByUTF8(GameCommon.commMsgSize));
            if (friend != null)
                friend.State = netMessage.GetInt8(GameCommon.commMsgSize + 19);
            UIFriendGlobal.GameUpdateFriendList();
        }

        // @4 the friend's old name (19), @23 the new name (19).
        private void HandleFriendName()
        {
            FriendInfo friend = UIFriendGlobal.FindFriend(netMessage.GetDelphiStringByUTF8(GameCommon.commMsgSize));
            if (friend != null)
                friend.Name = netMessage.GetDelphiStringByUTF8(GameCommon.commMsgSize + 19);
            UIFriendGlobal.GameUpdateFriendList();
        }
        #endregion
    }
}
