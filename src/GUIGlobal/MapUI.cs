using System;

namespace GUIGlobal
{
    // The small map of the fight screen.
    public class MapUI
    {
        public static Action<bool> OnMoveMap;
        public void MoveMap(bool moveAway)
        {
            if (OnMoveMap != null)
                OnMoveMap(moveAway);
        }
    }
}
