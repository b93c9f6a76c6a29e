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
        #region Own hero in battle

        // @4 the own hero's gold (i32).
        private void HandleActorGold()
        {
            UIHeroGlobal.Gold = netMessage.GetInt32(GameCommon.commMsgSize);
            if (OnGetMoney != null)
            {
                OnGetMoney(UIHeroGlobal.Gold);
            }
        }

        // @4 exp, @8 exp of the next level (i32).
        private void HandleActorExp()
        {
            UIHeroGlobal.Exp = netMessage.GetInt32(4);
            UIHeroGlobal.MaxExp = netMessage.GetInt32(8);
            UIHeroGlobal.GameRefreshHeroInfo();
        }

        // @4 the own hero's new level.
        private void HandleActorLevelUp()
        {
            if (GameGloble.MainActor != null)
            {
                GameGloble.MainActor.Level = netMessage.GetInt8(GameCommon.commMsgSize);
            }
            UIHeroGlobal.GameRefreshHeroInfo();
        }

        // @4 MP, @8 MaxMP of the own hero (i32).
        private void HandleActorMP()
        {
            if (GameGloble.MainActor != null)
            {
                GameGloble.MainActor.SetMP(netMessage.GetInt32(4), netMessage.GetInt32(8));
            }
            UIHeroGlobal.GameRefreshHeroInfo();
        }

        // No payload: the own hero lives again and its revive countdown goes.
        private void HandleActorRevival()
        {
            if (GameGloble.MainActor != null)
            {
                GameGloble.MainActor.Revival();
            }
            UIGlobal.MainActorReviveTime.CurrCDTime = 0;
            UIGlobal.GameRefreshPlayerReviveTime(false);
        }

        // @4 seconds until the own hero revives (u16).
        private void HandleActorRevivalTime()
        {
            UIGlobal.MainActorReviveTime.MaxCDTime = (ushort)netMessage.GetInt16(GameCommon.commMsgSize);
            UIGlobal.MainActorReviveTime.CurrCDTime = UIGlobal.MainActorReviveTime.MaxCDTime;
            UIGlobal.GameRefreshPlayerReviveTime(true);
        }

        // @4 seconds left until the own hero revives (u16): it is dead already, e.g. after a rejoin.
        private void HandleActorDeaded()
        {
            if (GameGloble.MainActor != null && !GameGloble.MainActor.Deaded)
            {
                GameGloble.MainActor.Dead();
            }
            HandleActorRevivalTime();
        }

        // @4 the skill ID of each of the ten slots (u16, 0 for none).
        private void HandleActorSkills()
        {
            for (int i = 0; i < UIGloble.SKILLS_COUNT; i++)
            {
                SetHeroSkill(i, (ushort)netMessage.GetInt16(GameCommon.commMsgSize + i * 2));
            }
            UIHeroGlobal.GameRefreshHeroSkills();
        }

        // @4 skill slot, @5 its cooldown in seconds (f32).
        private void HandleSkillCDTime()
        {
            int index = netMessage.GetInt8(4);
            UIHeroGlobal.SkillCD[index] = netMessage.GetSingle(5);
            UIHeroGlobal.GameRefreshSkillCD(index);
        }

        // @4 skill slot, @5 its new level: the last digit of a skill ID is its level.
        private void HandleSkillLevelUp()
        {
            int index = netMessage.GetInt8(4);
            SetHeroSkill(index, (ushort)(UIGloble.heroSkills[index] / 10 * 10 + netMessage.GetInt8(5)));
            UIHeroGlobal.GameRefreshHeroSkills();
        }

        // @4, @5 the two summon skills (index in SummonSkills) of the selected slots.
        private void HandleSelectedSkills()
        {
            for (int i = 0; i < UIGloble.SELECTED_SKILLS_COUNT; i++)
            {
                SetHeroSkill(UIGloble.FIXED_SKILLS_COUNT + i, SummonSkills.GetSummonSkillIconID(netMessage.GetInt8(GameCommon.commMsgSize + i)));
            }
            UIHeroGlobal.GameRefreshHeroSkills();
        }

        // @4 skill ID (u16), @6 the three numbers of its description (f32).
        private void HandleMagicEffect()
        {
            SkillDesInfo describe = SkillDesList.FindDescribe((ushort)netMessage.GetInt16(4));
            if (describe != null)
            {
                for (int i = 0; i < describe.NumString.Length; i++)
                {
                    describe.NumString[i] = netMessage.GetSingle(6 + i * 4).ToString();
                }
                UIHeroGlobal.GameRefreshHeroSkills();
            }
        }

        // @4 bag slot, @5 the item put there (u16).
        private void HandleAddItem()
        {
            UIHeroGlobal.Bag[netMessage.GetInt8(4)] = (ushort)netMessage.GetInt16(5);
            UIHeroGlobal.GameRefreshHeroBag();
        }

        // @4 bag slot whose item is taken out (used up or sold).
        private void HandleTakeItem()
        {
            UIHeroGlobal.Bag[netMessage.GetInt8(GameCommon.commMsgSize)] = 0;
            UIHeroGlobal.GameRefreshHeroBag();
        }

        // @4 objID the gold came from, @8 the gold (i32).
        private void HandleHitGold()
        {
            UIHeroGlobal.GameShowHitGold(netMessage.GetInt32(4), netMessage.GetInt32(8));
        }

        // @4 count, then the own hero's attributes (i32 each).
        private void HandleActorAbility()
        {
            UIHeroGlobal.Ability = new int[netMessage.GetInt8(4)];
            for (int i = 0; i < UIHeroGlobal.Ability.Length; i++)
            {
                UIHeroGlobal.Ability[i] = netMessage.GetInt32(5 + i * 4);
            }
            UIHeroGlobal.GameRefreshHeroInfo();
        }

        // @4 the item of each of the nine bag slots (u16, 0 for none).
        private void HandleActorBag()
        {
            for (int i = 0; i < UIGloble.BAG_VOLUME; i++)
            {
                UIHeroGlobal.Bag[i] = (ushort)netMessage.GetInt16(GameCommon.commMsgSize + i * 2);
            }
            UIHeroGlobal.GameRefreshHeroBag();
        }

        // @4 1 while the shop and the bag can be used.
        private void HandleActorBuyFlag()
        {
            UIHeroGlobal.CanBuy = netMessage.GetInt8(GameCommon.commMsgSize) != 0;
            UIHeroGlobal.GameRefreshHeroBag();
        }

        // @4 skill slot, @5 the skill that replaces it (u16).
        private void HandleActorSkillChange()
        {
            SetHeroSkill(netMessage.GetInt8(4), (ushort)netMessage.GetInt16(5));
            UIHeroGlobal.GameRefreshHeroSkills();
        }

        // @4 the magic stone of each of the six places of the slate taken into battle (u16).
        private void HandleActorEquipments()
        {
            for (int i = 0; i < UIHeroGlobal.Stones.Length; i++)
            {
                UIHeroGlobal.Stones[i] = (ushort)netMessage.GetInt16(GameCommon.commMsgSize + i * 2);
            }
            UIHeroGlobal.GameRefreshHeroInfo();
        }

        // A skill slot of the own hero, with its name and description.
        private static void SetHeroSkill(int index, ushort skillID)
        {
            UIGloble.heroSkills[index] = skillID;
            UIHeroGlobal.SkillNames[index] = SkillDesList.GetSkillName(skillID);
            UIHeroGlobal.SkillDescribes[index] = SkillDesList.GetDescribe(skillID);
        }
        #endregion
    }
}
