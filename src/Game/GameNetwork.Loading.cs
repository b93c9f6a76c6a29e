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
        #region Game start, loading and judge

        // @4 camp of the own actor; on a reconnect the battle goes on once the start packet is in too.
        private void HandleActorData()
        {
            GameGloble.ActorData.Camp = netMessage.GetInt8(GameCommon.commMsgSize);
            if (connectAgain)
            {
                if (receivedStartGame)
                {
                    GameGloble.StartGameAgain();
                    this.SendBasePacket((ushort)SocketCmd.PLAYER_READYGLOBAL);
                    receivedActorData = false;
                    receivedStartGame = false;
                }
                else
                {
                    receivedActorData = true;
                }
            }
        }

        // No payload: every client has loaded and the battle begins.
        private void HandleCopyStartGame()
        {
            GameGloble.gameState = GameState.GAME_BATTLEING;
            UIGlobal.CloseRoundLoad();
        }

        // @4 player id (1-based), @5 the player's loading progress in percent.
        private void HandleServerProgress()
        {
            AllPlayersInfo player = UIGlobal.GetAllPlayersInfo(netMessage.GetInt8(GameCommon.commMsgSize));
            if (player != null)
            {
                player.LoadProgress = netMessage.GetInt8(GameCommon.commMsgSize + 1);
                UIGlobal.GameUpdateLoadOtherBattleArrayInfo();
            }
        }

        // @4 1 when this client watches the battle as its judge.
        private void HandlePlayerIsJudge()
        {
            GameGloble.JudgMode = netMessage.GetInt8(GameCommon.commMsgSize) != 0;
            UIGlobal.IsJudge = GameGloble.JudgMode;
        }
        #endregion
    }
}
