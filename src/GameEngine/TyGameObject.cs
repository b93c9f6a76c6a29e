using UnityEngine;

namespace GameEngine
{
    /// <summary>
    /// Base script of the game's objects in the scene.
    /// </summary>
    public class TyGameObject : MonoBehaviour
    {
    }
}
