using UnityEngine;

namespace GameEngine
{
    /// <summary>
    /// Follows the animation state of the actor that holds the weapon.
    /// </summary>
    public class WeaponController : MonoBehaviour
    {
        // The actor's current clip and its speed.
        public string AnimationName = string.Empty;
        public float AnimationSpeed = 1.0f;

        public void ProcessStateChange(string animationName, float animationSpeed)
        {
            AnimationName = animationName;
            AnimationSpeed = animationSpeed;
        }

        public void ResetWeaponState()
        {
            AnimationName = string.Empty;
            AnimationSpeed = 1.0f;
        }
    }
}
