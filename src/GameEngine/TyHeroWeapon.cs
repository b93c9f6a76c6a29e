using UnityEngine;

namespace GameEngine
{
    /// <summary>
    /// A hero weapon that attaches its parts to the actor named RootName.
    /// </summary>
    public class TyHeroWeapon : MonoBehaviour
    {
        public string RootName;

        // Each part goes onto the actor's bone that the part is named after.
        public void Initialize()
        {
            ActorController actor = transform.parent.GetComponent<ActorController>();
            for (int i = transform.childCount - 1; i >= 0; i--)
            {
                Transform part = transform.GetChild(i);
                part.parent = actor.GetBone(part.name);
                part.localPosition = Vector3.zero;
            }
        }
    }
}
