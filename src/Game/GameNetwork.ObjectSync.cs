using UnityEngine;
using System;
using System.Collections.Generic;
using Game;
using MyNetwork;
using GUIGlobal;
using Game.MessagePacket;
using GameUI;
using GameEngine;

namespace Game
{
    public partial class GameNetwork
    {
        #region In-game object sync

        // An object's show record and @40 its ActorType (soldier, building or neutral).
        private void HandleObjectShow()
        {
            ActorController actor = ShowActor((ActorController.ActorType)netMessage.GetInt8(40));
            if (actor != null)
            {
                actor.OnNeutralShow();
            }
        }

        // A hero's show record, @40 MP, @44 MaxMP (i32), @48 its player id (1-based).
        private void HandleActorShow()
        {
            ActorController actor = ShowActor(ActorController.ActorType.Hero);
            if (actor != null)
            {
                actor.SetMP(netMessage.GetInt32(40), netMessage.GetInt32(44));
                AllPlayersInfo player = UIGlobal.GetAllPlayersInfo(netMessage.GetInt8(48));
                if (player != null)
                {
                    actor.ActorName = player.HeroName;
                }
                if (actor == GameGloble.MainActor)
                {
                    actor.SetColliderEnabled(false);
                }
            }
        }

        // @4 owner objID, @8 effect group, @10 target objID: a magic from the owner to the target.
        private void HandleMagicShow()
        {
            ActorController owner = GameGloble.FindActor(netMessage.GetInt32(4));
            if (owner != null)
            {
                EffectManager.CreateEffectByGroupID(netMessage.GetInt16(8), owner, GameGloble.FindActor(netMessage.GetInt32(10)), Vector3.zero);
            }
        }

        // PktObjectNotify: the object comes into sight again.
        private void HandleViewerShow()
        {
            PktObjectNotify pkt = new PktObjectNotify();
            pkt = (PktObjectNotify)MyCommon.BytesToStruct(netMessage.mBuffer, pkt.GetType());
            ActorController actor = GameGloble.FindActor(pkt.objID);
            if (actor != null)
            {
                actor.ShowRoleModel(true);
                actor.ShowHealthBar(true);
                actor.Selectable = true;
            }
        }

        // PktObjectWord: an effect of group word on the object.
        private void HandleCreateEffect()
        {
            PktObjectWord pkt = new PktObjectWord();
            pkt = (PktObjectWord)MyCommon.BytesToStruct(netMessage.mBuffer, pkt.GetType());
            ActorController actor = GameGloble.FindActor(pkt.objID);
            if (actor != null)
            {
                EffectManager.CreateEffectByGroupID(pkt.word, actor, null, Vector3.zero);
            }
        }

        // PktObjectNotify: the object leaves the battle.
        private void HandleObjectHide()
        {
            PktObjectNotify pkt = new PktObjectNotify();
            pkt = (PktObjectNotify)MyCommon.BytesToStruct(netMessage.mBuffer, pkt.GetType());
            GameGloble.RemoveActor(pkt.objID);
        }

        // PktObjectNotify: the object goes out of sight; it stays in the battle.
        private void HandleViewerHide()
        {
            PktObjectNotify pkt = new PktObjectNotify();
            pkt = (PktObjectNotify)MyCommon.BytesToStruct(netMessage.mBuffer, pkt.GetType());
            ActorController actor = GameGloble.FindActor(pkt.objID);
            if (actor != null)
            {
                actor.ShowRoleModel(false);
                actor.ShowHealthBar(false);
                actor.Selectable = false;
            }
        }

        // @4 objID, @8 state effect type, @9 1 on / 0 off, @10 value (see ChangeStateEffect).
        private void HandleChangeEffect()
        {
            ActorController actor = GameGloble.FindActor(netMessage.GetInt32(4));
            if (actor != null)
            {
                ChangeStateEffect(actor, netMessage.GetInt8(8), netMessage.GetInt8(9) != 0, (ushort)netMessage.GetInt16(10));
            }
        }

        // @4 count, then 8-byte records: objID, state effect type, 1 on / 0 off, value.
        private void HandleActorEffect()
        {
            int count = netMessage.GetInt8(4);
            for (int i = 0, offset = 5; i < count; i++, offset += 8)
            {
                ActorController actor = GameGloble.FindActor(netMessage.GetInt32(offset));
                if (actor != null)
                {
                    ChangeStateEffect(actor, netMessage.GetInt8(offset + 4), netMessage.GetInt8(offset + 5) != 0, (ushort)netMessage.GetInt16(offset + 6));
                }
            }
        }

        // @4 objID, @8 X, @12 Y (f32): the actor is back at its home point.
        private void HandleActorBackHome()
        {
            int objID = netMessage.GetInt32(4);
            ActorController actor = GameGloble.FindActor(objID);
            if (actor != null)
            {
                actor.CancelAction(true);
                actor.SetPosition(new Vector3(netMessage.GetSingle(8), actor.Position.y, netMessage.GetSingle(12)));
                actor.ReSetTargetPos();
                if (OnActorBackHome != null)
                {
                    OnActorBackHome(objID);
                }
            }
        }

        // @4 objID, @8 X, @12 Y (f32): the actor's place.
        private void HandleObjectPos()
        {
            ActorController actor = GameGloble.FindActor(netMessage.GetInt32(4));
            if (actor != null)
            {
                actor.SetPosition(new Vector3(netMessage.GetSingle(8), actor.Position.y, netMessage.GetSingle(12)));
            }
        }

        // PktObjectMove (the recorder writes it too): from X, Y the actor walks to targetX, targetY.
        private void HandleObjectChangePos()
        {
            PktObjectMove pkt = new PktObjectMove();
            pkt = (PktObjectMove)MyCommon.BytesToStruct(netMessage.mBuffer, pkt.GetType());
            ActorController actor = GameGloble.FindActor(pkt.objID);
            if (actor != null)
            {
                actor.SetPosition(new Vector3(pkt.X, actor.Position.y, pkt.Y));
                actor.MoveToTarget(new Vector3(pkt.targetX, actor.Position.y, pkt.targetY));
            }
        }

        // @4 objID, @8 X, @10 Y (i16 tenths), @12 angle (degrees from +Z, clockwise), @14 distance (tenths).
        private void HandleObjectMoveNew()
        {
            MoveActorByAngle(netMessage.GetInt32(4), netMessage.GetInt16(8) / 10.0f, netMessage.GetInt16(10) / 10.0f,
                (ushort)netMessage.GetInt16(12), (ushort)netMessage.GetInt16(14) / 10.0f);
        }

        // @4 objID, @8 X, @12 Y (f32), @16 angle (degrees from +Z, clockwise), @18 distance (f32).
        private void HandleObjectMove()
        {
            MoveActorByAngle(netMessage.GetInt32(4), netMessage.GetSingle(8), netMessage.GetSingle(12),
                (ushort)netMessage.GetInt16(16), netMessage.GetSingle(18));
        }

        // @4 objID, @8 target objID: the actor runs up to the target.
        private void HandleObjectCatchTarget()
        {
            ActorController actor = GameGloble.FindActor(netMessage.GetInt32(4));
            ActorController target = GameGloble.FindActor(netMessage.GetInt32(8));
            if (actor != null && target != null)
            {
                actor.CatchTarget(target);
            }
        }

        // PktObjectChaseTarget (the recorder writes it too): from X, Y the actor chases targetID.
        private void HandleObjectChaseTarget()
        {
            PktObjectChaseTarget pkt = new PktObjectChaseTarget();
            pkt = (PktObjectChaseTarget)MyCommon.BytesToStruct(netMessage.mBuffer, pkt.GetType());
            ActorController actor = GameGloble.FindActor(pkt.objID);
            ActorController target = GameGloble.FindActor(pkt.targetID);
            if (actor != null && target != null)
            {
                actor.SetPosition(new Vector3(pkt.X, actor.Position.y, pkt.Y));
                actor.ChaseTarget(target);
            }
        }

        // PktObjectNotify: the actor drops its target and stops.
        private void HandleObjectCancelTarget()
        {
            PktObjectNotify pkt = new PktObjectNotify();
            pkt = (PktObjectNotify)MyCommon.BytesToStruct(netMessage.mBuffer, pkt.GetType());
            ActorController actor = GameGloble.FindActor(pkt.objID);
            if (actor != null)
            {
                actor.CancelAction(true);
            }
        }

        // PktObjectNotify: the actor stops what it does and keeps its target.
        private void HandleObjectCancelAction()
        {
            PktObjectNotify pkt = new PktObjectNotify();
            pkt = (PktObjectNotify)MyCommon.BytesToStruct(netMessage.mBuffer, pkt.GetType());
            ActorController actor = GameGloble.FindActor(pkt.objID);
            if (actor != null)
            {
                actor.CancelAction(false);
            }
        }

        // @4 objID, @8 target objID: the actor turns to the target it is about to attack.
        private void HandleObjectPrepareAttack()
        {
            ActorController actor = GameGloble.FindActor(netMessage.GetInt32(4));
            ActorController target = GameGloble.FindActor(netMessage.GetInt32(8));
            if (actor != null && target != null)
            {
                actor.TurnToTarget(target.Position);
            }
        }

        // @4 objID, @8 target objID: the actor attacks; OnMainActorBeenAttacked gets the attacker.
        private void HandleObjectAttack()
        {
            int objID = netMessage.GetInt32(4);
            ActorController actor = GameGloble.FindActor(objID);
            ActorController target = GameGloble.FindActor(netMessage.GetInt32(8));
            if (actor != null)
            {
                actor.DoAttack(target);
                if (target != null && target == GameGloble.MainActor && OnMainActorBeenAttacked != null)
                {
                    OnMainActorBeenAttacked(objID);
                }
            }
        }

        // @4 objID, @8 X, @10 Y (i16 whole units): the actor attacks a place.
        private void HandleObjectMoveAttack()
        {
            ActorController actor = GameGloble.FindActor(netMessage.GetInt32(4));
            if (actor != null)
            {
                actor.TurnToTarget(new Vector3(netMessage.GetInt16(8), actor.Position.y, netMessage.GetInt16(10)));
                actor.DoAttack(null);
            }
        }

        // @4 objID, @8 index, @9 target objID, @13 X, @15 Y (i16), @17 keep, @21 length (f32), @25 move type, @26 scaled, @27 clip.
        private void HandleObjectDoSkill()
        {
            ActorController actor = GameGloble.FindActor(netMessage.GetInt32(4));
            if (actor != null)
            {
                ActorController target = GameGloble.FindActor(netMessage.GetInt32(9));
                Vector3 point = target != null ? target.Position : new Vector3(netMessage.GetInt16(13), actor.Position.y, netMessage.GetInt16(15));
                actor.TurnToTarget(point, true);
                actor.DoSkill(netMessage.GetInt8(8), netMessage.GetDelphiStringByUTF8(27), netMessage.GetSingle(17), netMessage.GetSingle(21),
                    (TSkillMoveType)netMessage.GetInt8(25), netMessage.GetInt8(26) != 0);
            }
        }

        // @4 objID, @8 target objID: the actor goes for another target.
        private void HandleObjectChangeTarget()
        {
            ActorController actor = GameGloble.FindActor(netMessage.GetInt32(4));
            ActorController target = GameGloble.FindActor(netMessage.GetInt32(8));
            if (actor != null && target != null)
            {
                actor.ChaseTarget(target);
            }
        }

        // @4 objID, @8 HP after the damage (i32).
        private void HandleObjectDamage()
        {
            ActorController actor = GameGloble.FindActor(netMessage.GetInt32(4));
            if (actor != null)
            {
                actor.HP = netMessage.GetInt32(8);
            }
        }

        // PktObjectNotify: the object dies; it is removed when its die clip is over.
        private void HandleObjectDead()
        {
            PktObjectNotify pkt = new PktObjectNotify();
            pkt = (PktObjectNotify)MyCommon.BytesToStruct(netMessage.mBuffer, pkt.GetType());
            ActorController actor = GameGloble.FindActor(pkt.objID);
            if (actor != null)
            {
                actor.HP = 0;
                actor.Selectable = false;
                actor.Dead();
                if (OnObjectDead != null)
                {
                    OnObjectDead(pkt.objID);
                }
                if (actor.Type == ActorController.ActorType.Hero && OnActorDead != null)
                {
                    OnActorDead(pkt.objID);
                }
            }
        }

        // @4 objID, @8 HP after the heal (i32).
        private void HandleObjectHeal()
        {
            ActorController actor = GameGloble.FindActor(netMessage.GetInt32(4));
            if (actor != null)
            {
                actor.HP = netMessage.GetInt32(8);
            }
        }

        // @4 objID, @8 move speed, @12 added speed, @16 its time in seconds (f32; 0 or less: no end).
        private void HandleObjectSpeed()
        {
            ActorController actor = GameGloble.FindActor(netMessage.GetInt32(4));
            if (actor != null)
            {
                actor.speed = netMessage.GetSingle(8);
                float addSpeed = netMessage.GetSingle(12);
                if (addSpeed > 0)
                {
                    actor.AddSpeedSync(addSpeed, netMessage.GetSingle(16));
                }
                else
                {
                    actor.CancelAddSpeedSync();
                }
            }
        }

        // @4 objID, @8 HP, @12 MaxHP (i32).
        private void HandleObjectHealth()
        {
            ActorController actor = GameGloble.FindActor(netMessage.GetInt32(4));
            if (actor != null)
            {
                actor.SetHP(netMessage.GetInt32(8), netMessage.GetInt32(12));
            }
        }

        // @4 objID, @8 attack speed, @12 attack range (f32).
        private void HandleObjectAttackSpeed()
        {
            ActorController actor = GameGloble.FindActor(netMessage.GetInt32(4));
            if (actor != null)
            {
                actor.AttackSpeed = netMessage.GetSingle(8);
                actor.AttackRange = netMessage.GetSingle(12);
            }
        }

        // @4 objID, @8 attack range (f32).
        private void HandleObjectAttackRange()
        {
            ActorController actor = GameGloble.FindActor(netMessage.GetInt32(4));
            if (actor != null)
            {
                actor.AttackRange = netMessage.GetSingle(8);
            }
        }

        // @4 objID, @8 state effect type, @9 value: a passive skill puts its state effect on.
        private void HandleObjectActiveSkill()
        {
            ActorController actor = GameGloble.FindActor(netMessage.GetInt32(4));
            if (actor != null)
            {
                ChangeStateEffect(actor, netMessage.GetInt8(8), true, (ushort)netMessage.GetInt16(9));
            }
        }

        // @4 objID, @8 state effect type: a passive skill takes its state effect off.
        private void HandleObjectDeactiveSkill()
        {
            ActorController actor = GameGloble.FindActor(netMessage.GetInt32(4));
            if (actor != null)
            {
                ChangeStateEffect(actor, netMessage.GetInt8(8), false, 0);
            }
        }

        // @4 objID, @8 and @27 the two attack clips (19 each) of the readied skill's attacks.
        private void HandleObjectReadySkill()
        {
            ActorController actor = GameGloble.FindActor(netMessage.GetInt32(4));
            if (actor != null)
            {
                actor.RaplaceAttackAction(netMessage.GetDelphiStringByUTF8(8), netMessage.GetDelphiStringByUTF8(27));
            }
        }

        // PktObjectNotify: the readied or cast skill is off; the attack clips are the role's again.
        private void HandleObjectCancelReadySkill()
        {
            PktObjectNotify pkt = new PktObjectNotify();
            pkt = (PktObjectNotify)MyCommon.BytesToStruct(netMessage.mBuffer, pkt.GetType());
            ActorController actor = GameGloble.FindActor(pkt.objID);
            if (actor != null)
            {
                actor.ResetAttackAction();
            }
        }

        // @4 objID, @8 state effect type: the state effect is over.
        private void HandleObjectRemoveEffect()
        {
            ActorController actor = GameGloble.FindActor(netMessage.GetInt32(4));
            if (actor != null)
            {
                ChangeStateEffect(actor, netMessage.GetInt8(8), false, 0);
            }
        }

        // @4 objID, @8 count, then 3-byte records: state effect type, value; each is put on.
        private void HandleObjectEffects()
        {
            ActorController actor = GameGloble.FindActor(netMessage.GetInt32(4));
            int count = netMessage.GetInt8(8);
            for (int i = 0, offset = 9; actor != null && i < count; i++, offset += 3)
            {
                ChangeStateEffect(actor, netMessage.GetInt8(offset), true, (ushort)netMessage.GetInt16(offset + 1));
            }
        }

        // @4 objID, @8 skill index, @9 keep time (f32), @13 clip (19): a skill the actor may walk in.
        private void HandleObjectKeepingSkill()
        {
            ActorController actor = GameGloble.FindActor(netMessage.GetInt32(4));
            if (actor != null)
            {
                float keepTime = netMessage.GetSingle(9);
                actor.DoSkill(netMessage.GetInt8(8), netMessage.GetDelphiStringByUTF8(13), keepTime, keepTime, TSkillMoveType.FreeMove, false);
            }
        }

        // @4 objID, @8 skill index, @9 channel time (f32), @13 clip (19): the actor stands and channels.
        private void HandleObjectChannelSkill()
        {
            ActorController actor = GameGloble.FindActor(netMessage.GetInt32(4));
            if (actor != null)
            {
                float channelTime = netMessage.GetSingle(9);
                actor.DoSkill(netMessage.GetInt8(8), netMessage.GetDelphiStringByUTF8(13), channelTime, channelTime, TSkillMoveType.CantMove, false);
            }
        }

        // No payload: the own skill was refused.
        private void HandleDoSkillFailed()
        {
            if (GameGloble.MainActor != null)
            {
                GameGloble.MainActor.CancelAction(true);
            }
            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(3100));
        }

        // No payload: the own attack was refused.
        private void HandleAttackFailed()
        {
            if (GameGloble.MainActor != null)
            {
                GameGloble.MainActor.CancelAction(true);
            }
            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(3101));
        }

        // @4 objID, @8 height, @12 time (f32): the actor is knocked up.
        private void HandleObjectHitFly()
        {
            ActorController actor = GameGloble.FindActor(netMessage.GetInt32(4));
            if (actor != null)
            {
                actor.HitFly(netMessage.GetSingle(8), netMessage.GetSingle(12));
            }
        }

        // @4 objID, @8 X, @12 Y, @16 speed (f32): the actor is pushed back to X, Y.
        private void HandleObjectBeatBack()
        {
            ActorController actor = GameGloble.FindActor(netMessage.GetInt32(4));
            if (actor != null)
            {
                actor.ForcePositionChange(new Vector3(netMessage.GetSingle(8), actor.Position.y, netMessage.GetSingle(12)), netMessage.GetSingle(16));
            }
        }

        // PktObjectNotify: the actor's channelling is over and it may act again.
        private void HandleObjectCanDoSkill()
        {
            PktObjectNotify pkt = new PktObjectNotify();
            pkt = (PktObjectNotify)MyCommon.BytesToStruct(netMessage.mBuffer, pkt.GetType());
            ActorController actor = GameGloble.FindActor(pkt.objID);
            if (actor != null)
            {
                actor.CancelAction(false);
            }
        }

        // @4 objID, @8 time (f32): the actor channels and can do nothing else for that time.
        private void HandleObjectCantDoSkill()
        {
            ActorController actor = GameGloble.FindActor(netMessage.GetInt32(4));
            if (actor != null)
            {
                float channelTime = netMessage.GetSingle(8);
                actor.DoSkill(0, string.Empty, channelTime, channelTime, TSkillMoveType.CantMove, false);
            }
        }

        // @4 objID, @8 level.
        private void HandleObjectLevelUp()
        {
            ActorController actor = GameGloble.FindActor(netMessage.GetInt32(4));
            if (actor != null)
            {
                actor.Level = netMessage.GetInt8(8);
            }
        }

        // @4 objID, @8 MaxHP (i32).
        private void HandleObjectMaxHealth()
        {
            ActorController actor = GameGloble.FindActor(netMessage.GetInt32(4));
            if (actor != null)
            {
                actor.MaxHP = netMessage.GetInt32(8);
            }
        }

        // Shows an actor, made at its first show, and raises OnObjectShow. The show record: @4 objID,
        // @8 role, @10 camp, @11 level, @12 X, @16 Y (f32), @20 HP, @24 MaxHP (i32), @28 speed,
        // @32 attack speed, @36 attack range (f32). Null for a role the table does not hold.
        private ActorController ShowActor(ActorController.ActorType type)
        {
            int objID = netMessage.GetInt32(4);
            ActorController actor = GameGloble.FindActor(objID);
            if (actor != null)
            {
                actor.Reset();
                actor.ShowRoleModel(true);
                actor.ShowHealthBar(true);
                actor.Selectable = true;
            }
            else
            {
                TyRole role = RoleList.FindRole((ushort)netMessage.GetInt16(8));
                if (role == null)
                {
                    return null;
                }
                GameObject actorObject = new GameObject("Actor" + objID);
                actorObject.transform.position = new Vector3(netMessage.GetSingle(12), 0, netMessage.GetSingle(16));
                GameObject model = ActorManager.NewRole(role.Model);
                model.name = "role";
                model.transform.parent = actorObject.transform;
                actor = actorObject.AddComponent<ActorController>();
                actor.ObjectID = objID;
                actor.role = role;
                actor.Type = type;
                if (objID == GameGloble.MainActorID)
                {
                    GameGloble.MainActor = actor;
                }
                GameObject healthBar = new GameObject("HealthBar");
                healthBar.transform.parent = actorObject.transform;
                actor.HealthBar = healthBar.AddComponent<UIHealthBar>();
                ActorManager.actorList.Add(actorObject);
            }
            actor.Camp = netMessage.GetInt8(10);
            actor.Level = netMessage.GetInt8(11);
            actor.SetHP(netMessage.GetInt32(20), netMessage.GetInt32(24));
            actor.speed = netMessage.GetSingle(28);
            actor.AttackSpeed = netMessage.GetSingle(32);
            actor.AttackRange = netMessage.GetSingle(36);
            actor.SetPosition(new Vector3(netMessage.GetSingle(12), actor.Position.y, netMessage.GetSingle(16)));
            if (OnObjectShow != null)
            {
                OnObjectShow(objID);
            }
            return actor;
        }

        // From x, y the actor walks distance along angle (degrees from +Z, clockwise).
        private void MoveActorByAngle(int objID, float x, float y, float angle, float distance)
        {
            ActorController actor = GameGloble.FindActor(objID);
            if (actor != null)
            {
                double radians = angle * Math.PI / 180.0;
                actor.SetPosition(new Vector3(x, actor.Position.y, y));
                actor.MoveToTarget(new Vector3(x + distance * (float)Math.Sin(radians), actor.Position.y, y + distance * (float)Math.Cos(radians)));
            }
        }

        // A state effect on an actor: type 1 makes it invisible, type 2 gives it the model of the
        // role value; off undoes it. Other types have no look on the actor.
        private static void ChangeStateEffect(ActorController actor, byte type, bool on, ushort value)
        {
            switch (type)
            {
                case 1:
                    if (on)
                    {
                        actor.EnterInvisibleState();
                    }
                    else
                    {
                        actor.LeaveInvisibleState();
                    }
                    break;
                case 2:
                    if (on)
                    {
                        actor.ReplaceModel(value);
                    }
                    else
                    {
                        actor.CancelTransform();
                    }
                    break;
            }
        }
        #endregion
    }
}
