using TyBase;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// The battle camera, on its own object: it looks down on the main actor and follows it, or
    /// moves to a target at SavedMoveSpeed and holds on it.
    /// </summary>
    public class MainCamera : MonoBehaviour
    {
        // Where the camera stands from the point it looks at.
        private static readonly Vector3 offset = new Vector3(0, 20, -12);

        // The point the camera looks at now, and the point a move goes to.
        public Vector3 viewTarget;
        private Vector3 moveTarget;
        // Speed of a move to a target, in units a second.
        public float SavedMoveSpeed = 30f;
        public bool follow = true;

        // The fight screen's touch input lets go of every finger on the view.
        public static NormalEvent OnReleaseAllFinger;
        public void ReleaseAllFinger()
        {
            if (OnReleaseAllFinger != null)
                OnReleaseAllFinger();
        }

        public void CancelFollow()
        {
            follow = false;
            moveTarget = viewTarget;
        }

        public void MoveToTargetAndKeep(Vector3 target)
        {
            follow = false;
            moveTarget = target;
        }

        private void Update()
        {
            if (follow)
            {
                if (GameGloble.MainActor != null)
                {
                    viewTarget = GameGloble.MainActor.Position;
                }
            }
            else
            {
                viewTarget = Vector3.MoveTowards(viewTarget, moveTarget, SavedMoveSpeed * Time.deltaTime);
            }
            transform.position = viewTarget + offset;
            transform.rotation = Quaternion.LookRotation(viewTarget - transform.position, new Vector3(0, 1, 0));
        }
    }
}
