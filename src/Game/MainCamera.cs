using System;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// The battle camera: follows the main actor, or holds on a target.
    /// </summary>
    public class MainCamera
    {
        public Vector3 viewTarget;
        public float SavedMoveSpeed;

        public void ReleaseAllFinger()
        {
            throw new NotImplementedException();
        }

        public void CancelFollow()
        {
            throw new NotImplementedException();
        }

        public void MoveToTargetAndKeep(Vector3 target)
        {
            throw new NotImplementedException();
        }
    }
}
