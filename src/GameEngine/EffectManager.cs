using UnityEngine;

namespace GameEngine
{
    /// <summary>
    /// The visual effects of the battle. No art exists: an effect is a GameObject named after it,
    /// placed in the scene and removed after its time.
    /// </summary>
    public static class EffectManager
    {
        // How long an effect stays, in seconds at time scale 1.
        public static float EffectLength = 1.0f;

        // Creates the effects of a group on an actor.
        public static void CreateEffectByGroupID(int groupID, ActorController owner, ActorController target, Vector3 offset)
        {
            GameObject effect = InstanceEffect("Effect" + groupID);
            effect.transform.position = owner.Position + offset;
            GameObject.Destroy(effect, EffectLength);
        }

        // Creates an effect object from its asset.
        public static GameObject InstanceEffect(string name)
        {
            return new GameObject(name);
        }

        // Creates the effects of a group from an owner towards a target, e.g. an attack; speed scales
        // its time, and the hit sound plays on the target.
        public static void CreateEffectByGroupID(int groupID, GameObject owner, GameObject target, Vector3 offset, float speed, bool flag, int hitSE, bool isMainActor, int count)
        {
            GameObject effect = InstanceEffect("Effect" + groupID);
            effect.transform.position = owner.transform.position + offset;
            GameObject.Destroy(effect, EffectLength * speed);
            if (hitSE > 0 && target != null)
            {
                AudioManager.PlaySE(isMainActor, hitSE, target);
            }
        }
    }
}
