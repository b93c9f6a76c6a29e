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
        #region Tasks

        // @4 u8 count, then count records of u16 task id, u16 progress and u8 1 when locked.
        private void HandleTaskList()
        {
            int offset = GameCommon.commMsgSize;
            byte count = netMessage.GetInt8(offset++);
            UIPlayerGlobal.Tasks.Clear();
            UIPlayerGlobal.LockedTasks.Clear();
            for (int i = 0; i < count; i++)
            {
                ushort taskID = (ushort)netMessage.GetInt16(offset);
                UIPlayerGlobal.Tasks[taskID] = (ushort)netMessage.GetInt16(offset + 2);
                if (netMessage.GetInt8(offset + 4) != 0)
                    UIPlayerGlobal.LockedTasks.Add(taskID);
                offset += 5;
            }
            UIPlayerGlobal.UpdateTasks();
        }

        // @4 u16 task whose reward was taken: it leaves the list; the notice takes its text and reward from the task table.
        private void HandleTaskReward()
        {
            ushort taskID = (ushort)netMessage.GetInt16(GameCommon.commMsgSize);
            TyTask task = TaskDesList.FindTask(taskID);
            UIPlayerGlobal.Tasks.Remove(taskID);
            UIPlayerGlobal.LockedTasks.Remove(taskID);
            UIPlayerGlobal.UpdateTasks();
            if (task != null)
                UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, string.Format(UIGlobal.GetMessageStr(3252), task.TaskDes, task.TaskReward), null);
        }

        // @4 u16 task the player locked.
        private void HandleTaskLock()
        {
            UIPlayerGlobal.LockedTasks.Add((ushort)netMessage.GetInt16(GameCommon.commMsgSize));
            UIPlayerGlobal.UpdateTasks();
        }

        // @4 u16 task the player unlocked.
        private void HandleCancelTaskLock()
        {
            UIPlayerGlobal.LockedTasks.Remove((ushort)netMessage.GetInt16(GameCommon.commMsgSize));
            UIPlayerGlobal.UpdateTasks();
        }
        #endregion
    }
}
