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
        #region Lobby rooms, seats and ready state

        // @4 result: 0 created (MSG_ROOM_DATA follows), else refused.
        private void HandleCreateRoom()
        {
            if (netMessage.GetInt8(GameCommon.commMsgSize) != 0)
                UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(3050));
        }

        // @4 inviter name (19), @23 u16 room ID; a yes enters the room.
        private void HandleInviteRoom()
        {
            string inviter = netMessage.GetDelphiStringByUTF8(4);
            ushort roomID = (ushort)netMessage.GetInt16(23);
            UIGlobal.GameShowmessageBarInfo(theMessageType.Ask, string.Format(UIGlobal.GetMessageStr(3051), inviter), agree =>
            {
                if (agree)
                    SendEnterRoom(roomID);
            });
        }

        // @4 name (19) of a player asking into the own room; the answer goes back as name + yes/no byte.
        private void HandleApplyEnterRoom()
        {
            string applicant = netMessage.GetDelphiStringByUTF8(GameCommon.commMsgSize);
            UIGlobal.GameShowmessageBarInfo(theMessageType.Ask, string.Format(UIGlobal.GetMessageStr(3052), applicant), agree =>
                SendPlayerNameByteMessage(applicant, (byte)(agree ? 1 : 0), (ushort)CS.CSMessageType.MSG_APPLY_ENTER_ROOM));
        }

        // @4 u16 ID of the friend's room, which this client then enters.
        private void HandleEnterFriendRoom()
        {
            SendEnterRoom((ushort)netMessage.GetInt16(GameCommon.commMsgSize));
        }

        // @4 u16 room ID; the password screen sends it back with SendEnterRoomEx.
        private void HandleRoomNeedPassword()
        {
            UIRoomGlobal.PasswordRoomID = (ushort)netMessage.GetInt16(GameCommon.commMsgSize);
            UIRoomGlobal.GameShowRoomPassword();
        }

        // No payload.
        private void HandleRoomPasswordWrong()
        {
            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(3053));
        }

        // No payload: this client has left its room, so every seat is cleared.
        private void HandleLeaveRoom()
        {
            for (int i = 0; i < UIGloble.PLAYERS_MAX_COUNT; i++)
            {
                UIRoomGlobal.roomPlayers[i].HeroID = 0;
                UIRoomGlobal.roomPlayers[i].Active = false;
            }
            UIRoomGlobal.MyHeroPosition = -1;
            UIRoomGlobal.IsCompetition = false;
            UIGlobal.IsMatching = false;
            UIPlayerGlobal.MainPlayerState = PlayerState.Hall;
            UIRoomGlobal.GameCloseRoom();
        }

        // @4 seat (1-based) of the player who left.
        private void HandlePlayerLeaveRoom()
        {
            int posIndex = netMessage.GetInt8(GameCommon.commMsgSize) - 1;
            if (posIndex >= 0 && posIndex < UIGloble.PLAYERS_MAX_COUNT)
            {
                UIRoomGlobal.roomPlayers[posIndex].Active = false;
                UIRoomGlobal.roomPlayers[posIndex].HeroID = 0;
                UIRoomGlobal.GameRefreshRoomPlayersInfo();
            }
        }

        // @4 new owner's name (19).
        private void HandleRoomOwnerChange()
        {
            UIRoomGlobal.RoomOwner = netMessage.GetDelphiStringByUTF8(GameCommon.commMsgSize);
            UIRoomGlobal.GameRefreshRoomPlayersInfo();
        }

        // @4 seat (1-based) + AI level << 4, as SendAddAI packs it; the name is the text of the level as in MSG_ROOM_DATA.
        private void HandleAddAI()
        {
            int sideSeat = netMessage.GetInt8(GameCommon.commMsgSize) - 1;
            int level = sideSeat >> 4;
            sideSeat &= 0xF;
            UIRoomGlobal.roomPlayers[sideSeat].IsAI = true;
            UIRoomGlobal.roomPlayers[sideSeat].Active = true;
            UIRoomGlobal.roomPlayers[sideSeat].Name = UIGlobal.GetMessageStr(115 + level);
            UIRoomGlobal.roomPlayers[sideSeat].HeroID = 0;
            UIRoomGlobal.roomPlayers[sideSeat].SkinID = 0;
            UIRoomGlobal.roomPlayers[sideSeat].State = 0;
            UIRoomGlobal.GameRefreshRoomPlayersInfo();
        }

        // @4 old seat, @5 new seat (both 1-based); the two seats swap.
        private void HandlePlayerChangeSeat()
        {
            int oldSeat = netMessage.GetInt8(4) - 1;
            int newSeat = netMessage.GetInt8(5) - 1;
            RoomPlayer moved = UIRoomGlobal.roomPlayers[oldSeat];
            UIRoomGlobal.roomPlayers[oldSeat] = UIRoomGlobal.roomPlayers[newSeat];
            UIRoomGlobal.roomPlayers[newSeat] = moved;
            if (UIRoomGlobal.MyHeroPosition == oldSeat)
                UIRoomGlobal.MyHeroPosition = newSeat;
            else if (UIRoomGlobal.MyHeroPosition == newSeat)
                UIRoomGlobal.MyHeroPosition = oldSeat;
            UIRoomGlobal.GameRefreshRoomPlayersInfo();
        }

        // @4 seat (1-based) of the player now ready (state 1).
        private void HandlePlayerReady()
        {
            UIRoomGlobal.roomPlayers[netMessage.GetInt8(GameCommon.commMsgSize) - 1].State = 1;
            UIRoomGlobal.GameRefreshRoomPlayersInfo();
        }

        // @4 seat (1-based) of the player no longer ready (state 0).
        private void HandlePlayerCancelReady()
        {
            UIRoomGlobal.roomPlayers[netMessage.GetInt8(GameCommon.commMsgSize) - 1].State = 0;
            UIRoomGlobal.GameRefreshRoomPlayersInfo();
        }

        // @4 seconds left to choose.
        private void HandleReadyTime()
        {
            UIRoomGlobal.ReadyTime = netMessage.GetInt8(GameCommon.commMsgSize);
            UIRoomGlobal.GameUpdateReadyTime();
        }
        #endregion
    }
}
