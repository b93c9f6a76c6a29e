/*
 * Two forwarders for the judge's view, each doing nothing while no callback is set. Here the
 * method is OnUpdateKill and the callback field is OnUpdateKillEvent, the reverse of the pattern
 * the other forwarders use.
 */
using System;
using TyBase;

namespace GUIGlobal
{
    // The screen of a judge watching a battle.
    public static class UIWatchGlobal
    {
        public static NormalEvent OnUpdateKillEvent;
        public static void OnUpdateKill()
        {
            if (OnUpdateKillEvent != null)
                OnUpdateKillEvent();
        }

        public static Action<bool> OnUpdatePauseOrStartIcon;
        /// <summary>
        /// paused is forwarded unchanged.
        /// </summary>
        public static void UpdatePauseOrStartIcon(bool paused)
        {
            if (OnUpdatePauseOrStartIcon != null)
                OnUpdatePauseOrStartIcon(paused);
        }
    }
}
