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
        #region Matching

        // @4 matching type: the answer to SendMatchingGame, this client now waits in the queue.
        private void HandleRequestMatching()
        {
            UIMatchGlobal.MatchingType = netMessage.GetInt8(GameCommon.commMsgSize);
            UIGlobal.IsMatching = true;
            UIMatchGlobal.GameUpdateMatching();
        }

        // No payload: the answer to SendCancelMatching.
        private void HandleCancelMatching()
        {
            UIGlobal.IsMatching = false;
            UIMatchGlobal.MatchingCount = 0;
            UIMatchGlobal.GameUpdateMatching();
        }

        // Same payload as MSG_ROOM_DATA; the room shows the mode of the matching type.
        private void HandleEnterMatchingRoom()
        {
            HandleRoomData();
            UIRoomGlobal.roomMapinfo.mapType = UIService.GetGameModeTxt(UIMatchGlobal.MatchingType, UIGlobal.MapID);
        }

        // @4 number of players gathered for the match.
        private void HandleMatchingCount()
        {
            UIMatchGlobal.MatchingCount = netMessage.GetInt8(GameCommon.commMsgSize);
            UIMatchGlobal.GameUpdateMatching();
        }
        #endregion
    }
}
