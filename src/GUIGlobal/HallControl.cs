/*
 * Each instance method forwards its arguments to a static callback that a screen assigns, and does
 * nothing while none is assigned. Because the callbacks are static, every instance reaches the
 * same handler.
 */
using System;

namespace GUIGlobal
{
    // The hall screen.
    public class HallControl
    {
        public static Action<bool> OnSetChatMessageActive;
        public void SetChatMessageActive(bool active)
        {
            if (OnSetChatMessageActive != null)
                OnSetChatMessageActive(active);
        }

        public static Action<byte, TalkInfo> OnUpdateHallShortCutChatInfo;
        public void UpdateHallShortCutChatInfo(byte channel, TalkInfo talk)
        {
            if (OnUpdateHallShortCutChatInfo != null)
                OnUpdateHallShortCutChatInfo(channel, talk);
        }
    }
}
