using System;
using UnityEngine;

namespace GameEngine
{
    /// <summary>
    /// The visual effects of the battle.
    /// </summary>
    public static class EffectManager
    {
        // Creates the effects of a group on an actor.
        public static void CreateEffectByGroupID(int groupID, ActorController owner, ActorController target, Vector3 offset)
        {
            throw new NotImplementedException();
        }

        // Creates an effect object from its asset.
        public static GameObject InstanceEffect(string name)
        {
            throw new NotImplementedException();
        }

        // Creates the effects of a group from an owner towards a target, e.g. an attack.
        public static void CreateEffectByGroupID(int groupID, GameObject owner, GameObject target, Vector3 offset, float speed, bool flag, int hitSE, bool isMainActor, int count)
        {
            throw new NotImplementedException();
        }
    }
}
