/*
 * SetExpSliderActive passes its flag to the static OnSetExpSliderActive callback, and does nothing
 * while none is assigned.
 */
using System;

namespace GUIGlobal
{
    // The health bars over the actors.
    public class HealthBarManager
    {
        public static Action<bool> OnSetExpSliderActive;
        public void SetExpSliderActive(bool active)
        {
            if (OnSetExpSliderActive != null)
                OnSetExpSliderActive(active);
        }
    }
}
