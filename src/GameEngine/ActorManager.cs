using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameEngine
{
    /// <summary>
    /// The actors of the battle: their GameObjects and look-ups over them.
    /// </summary>
    public static class ActorManager
    {
        public static List<GameObject> actorList = new List<GameObject>();

        // Stops every actor's action and drops its target.
        public static void CanelAllActorAction()
        {
            for (int i = 0; i < actorList.Count; i++)
            {
                if (actorList[i] == null)
                {
                    continue;
                }
                ActorController actor = actorList[i].GetComponent<ActorController>();
                if (actor != null)
                {
                    actor.CancelAction(true);
                }
            }
        }

        // The first actor playing the given role, or null.
        public static ActorController FindActorByRoleID(int roleID)
        {
            for (int i = 0; i < actorList.Count; i++)
            {
                if (actorList[i] == null)
                {
                    continue;
                }
                ActorController actor = actorList[i].GetComponent<ActorController>();
                if (actor != null && actor.role != null && actor.role.ID == roleID)
                {
                    return actor;
                }
            }
            return null;
        }

        // Creates the model of a role from its asset.
        public static GameObject NewRole(string model)
        {
            throw new NotImplementedException();
        }

        // The nearest hero within range on XZ, or null.
        public static ActorController GetNearestHero(Vector3 pos, float range)
        {
            ActorController nearest = null;
            float nearestDistance = range;
            for (int i = 0; i < actorList.Count; i++)
            {
                if (actorList[i] == null)
                {
                    continue;
                }
                ActorController actor = actorList[i].GetComponent<ActorController>();
                if (actor == null || actor.Type != ActorController.ActorType.Hero)
                {
                    continue;
                }
                float distance = MyGeometry.PosDistanceXZ(pos, actor.Position);
                if (distance <= nearestDistance)
                {
                    nearest = actor;
                    nearestDistance = distance;
                }
            }
            return nearest;
        }
    }
}
