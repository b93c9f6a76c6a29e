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

        // Plain length in seconds of every clip of a model.
        public static float ClipLength = 1.0f;

        // Creates the model of a role from its asset. No art exists: the model is a blank GameObject
        // named after the asset, with an Animation holding "stand", "run" and "die" and the clips
        // its role names, each ClipLength long; stand, run and sleeping loop.
        public static GameObject NewRole(string model)
        {
            GameObject newObject = new GameObject(model);
            Animation animation = newObject.AddComponent<Animation>();
            Game.TyRole role = Game.RoleList.FindRoleByModel(model);
            List<string> clips = new List<string> { "stand", "run", "die" };
            if (role != null)
            {
                clips.AddRange(new string[] { role.Attack, role.Attack2, role.AttackAction, role.AttackAction2,
                    role.SleepingAction, role.BeginSleepAction, role.EndSleepAction, role.ThreatAction });
            }
            foreach (string clipName in clips)
            {
                if (clipName.Length == 0 || animation[clipName])
                {
                    continue;
                }
                AnimationClip clip = new AnimationClip();
                clip.length = ClipLength;
                if (clipName == "stand" || clipName == "run" || (role != null && clipName == role.SleepingAction))
                {
                    clip.wrapMode = WrapMode.Loop;
                }
                animation.AddClip(clip, clipName);
            }
            return newObject;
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
