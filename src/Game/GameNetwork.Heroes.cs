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
        #region Heroes, skins and weapons

        // @4 summon skill 1, @5 summon skill 2: the answer to SendSelectSkills.
        private void HandleHallSelectSkill()
        {
            UIService.SelectRoomSummonSkills(netMessage.GetInt8(4), netMessage.GetInt8(5));
        }

        // @4 i32 price of a random hero.
        private void HandleRandomHeroFee()
        {
            UIRoomGlobal.RandomHeroMoney = netMessage.GetInt32(GameCommon.commMsgSize);
            UIRoomGlobal.GameUpdateRandomHeroMoney();
        }

        // @4 count, then one byte a hero ID: the heroes this room offers.
        private void HandleRoomHeros()
        {
            UIRoomGlobal.RoomHeroList.Clear();
            int count = netMessage.GetInt8(4);
            for (int i = 0; i < count; i++)
                UIRoomGlobal.RoomHeroList.Add(netMessage.GetInt8(5 + i));
            UIRoomGlobal.GameUpdateHeroPool();
        }

        // @4 seat (1-based), @5 hero ID, @6 skin.
        private void HandlePlayerSelectHero()
        {
            RoomPlayer player = UIRoomGlobal.roomPlayers[netMessage.GetInt8(4) - 1];
            player.HeroID = netMessage.GetInt8(5);
            player.SkinID = netMessage.GetInt8(6);
            UIRoomGlobal.GameRefreshRoomPlayersInfo();
        }

        // @4 count of free heroes and their IDs (a byte each), then the count of bought heroes and their IDs.
        private void HandleFreeAndBuyHeros()
        {
            Array.Clear(UIRoomGlobal.FreeHeros, 0, UIRoomGlobal.FreeHeros.Length);
            Array.Clear(UIRoomGlobal.BuyHeros, 0, UIRoomGlobal.BuyHeros.Length);
            int offset = GameCommon.commMsgSize;
            int count = netMessage.GetInt8(offset++);
            for (int i = 0; i < count; i++)
                UIRoomGlobal.FreeHeros[netMessage.GetInt8(offset++)] = 1;
            count = netMessage.GetInt8(offset++);
            for (int i = 0; i < count; i++)
                UIRoomGlobal.BuyHeros[netMessage.GetInt8(offset++)] = 1;
            UpdatePlayerCanChooseHero();
            UIRoomGlobal.GameUpdateHeroPool();
        }

        // @4 count, then u16 skin IDs (the heroes table's face IDs) the player owns.
        private void HandleSkins()
        {
            UIRoomGlobal.BuySkins.Clear();
            int count = netMessage.GetInt8(4);
            for (int i = 0; i < count; i++)
                UIRoomGlobal.BuySkins.Add((ushort)netMessage.GetInt16(5 + i * 2));
            UIRoomGlobal.GameUpdateHeroPool();
        }

        // @4 count, then 5-byte records: hero ID, i32 seconds left of a rented hero.
        private void HandleHerosLife()
        {
            UIRoomGlobal.HeroLifes.Clear();
            int count = netMessage.GetInt8(4);
            for (int i = 0; i < count; i++)
                UIRoomGlobal.HeroLifes[netMessage.GetInt8(5 + i * 5)] = netMessage.GetInt32(6 + i * 5);
            UIRoomGlobal.GameUpdateHeroPool();
        }

        // @4 count, then 6-byte records: u16 skin ID, i32 seconds left of a rented skin.
        private void HandleSkinsLife()
        {
            UIRoomGlobal.SkinLifes.Clear();
            int count = netMessage.GetInt8(4);
            for (int i = 0; i < count; i++)
                UIRoomGlobal.SkinLifes[(ushort)netMessage.GetInt16(5 + i * 6)] = netMessage.GetInt32(7 + i * 6);
            UIRoomGlobal.GameUpdateHeroPool();
        }

        // @4 count, then u16 weapon IDs the player owns.
        private void HandleWeapons()
        {
            UIRoomGlobal.BuyWeapons.Clear();
            int count = netMessage.GetInt8(4);
            for (int i = 0; i < count; i++)
                UIRoomGlobal.BuyWeapons.Add((ushort)netMessage.GetInt16(5 + i * 2));
            UIRoomGlobal.GameUpdateWeapons();
        }

        // @4 result (0 bought), @5 u16 hero ID.
        private void HandleGoldBuyHero()
        {
            ushort heroID = (ushort)netMessage.GetInt16(5);
            if (netMessage.GetInt8(4) == 0)
            {
                UIRoomGlobal.BuyHeros[heroID] = 1;
                UpdatePlayerCanChooseHero();
                UIRoomGlobal.GameUpdateHeroPool();
                UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, string.Format(UIGlobal.GetMessageStr(3054), HeroList.GetHeroName((byte)heroID)));
            }
            else
            {
                UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(3055));
            }
        }

        // Same payload and behaviour as MSG_GM_BUY_HERO_RESULT.
        private void HandleCashBuyHero()
        {
            HandleGoldBuyHero();
        }

        // @4 u16 ID of a hero given to the player.
        private void HandlePlayerAddHero()
        {
            UIRoomGlobal.BuyHeros[(ushort)netMessage.GetInt16(GameCommon.commMsgSize)] = 1;
            UpdatePlayerCanChooseHero();
            UIRoomGlobal.GameUpdateHeroPool();
        }

        // @4 u16 ID of a weapon given to the player.
        private void HandlePlayerAddWeapon()
        {
            UIRoomGlobal.BuyWeapons.Add((ushort)netMessage.GetInt16(GameCommon.commMsgSize));
            UIRoomGlobal.GameUpdateWeapons();
        }
        #endregion
    }
}
