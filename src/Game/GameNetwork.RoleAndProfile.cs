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
        #region Role creation and player profile

        // 4-byte header only: the account has no role yet; the screen asks for one and answers with SendCreateActor.
        private void HandleUserCreateActor()
        {
            UILoginGlobal.ShowCreateActor();
        }

        // @4 u8 result: 0 created (the role takes the name sent), 1 the name is taken, other refused.
        private void HandleCreateActorResult()
        {
            byte rs = netMessage.GetInt8(GameCommon.commMsgSize);
            if (rs == 0)
            {
                GameGloble.PlayerInfo.NickName = CreateRoleName;
                UIPlayerGlobal.UpdatePlayerInfo();
            }
            else
            {
                UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(rs == 1 ? 3009 : 3010));
            }
        }

        // @4 UTF-8 Delphi nick name (19), @23 u8 head id, @24 u8 level, @25 u32 exp, @29 i32 gold.
        private void HandlePlayerInfo()
        {
            int offset = GameCommon.commMsgSize;
            GameGloble.PlayerInfo.NickName = netMessage.GetDelphiStringByUTF8(offset);
            GameGloble.PlayerInfo.HeadID = netMessage.GetInt8(offset + 19);
            GameGloble.PlayerInfo.Level = netMessage.GetInt8(offset + 20);
            GameGloble.PlayerInfo.Exp = (uint)netMessage.GetInt32(offset + 21);
            GameGloble.PlayerInfo.Gold = netMessage.GetInt32(offset + 25);
            UIPlayerGlobal.UpdatePlayerInfo();
        }

        // @4 u32 player id.
        private void HandlePlayerID()
        {
            GameGloble.PlayerInfo.PlayerID = (uint)netMessage.GetInt32(GameCommon.commMsgSize);
            UIPlayerGlobal.UpdatePlayerInfo();
        }

        // @4 u8 level, @5 u32 exp.
        private void HandlePlayerLevelAndExp()
        {
            GameGloble.PlayerInfo.Level = netMessage.GetInt8(GameCommon.commMsgSize);
            GameGloble.PlayerInfo.Exp = (uint)netMessage.GetInt32(GameCommon.commMsgSize + 1);
            UIPlayerGlobal.UpdatePlayerInfo();
        }

        // @4 u8 punishment (0 none), @5 u32 seconds it still lasts.
        private void HandlePlayerPunishInfo()
        {
            GameGloble.PlayerInfo.PunishType = netMessage.GetInt8(GameCommon.commMsgSize);
            GameGloble.PlayerInfo.PunishTime = (uint)netMessage.GetInt32(GameCommon.commMsgSize + 1);
            UIPlayerGlobal.UpdatePlayerInfo();
        }
        #endregion
    }
}
