using TyBase;

namespace GUIGlobal
{
    // The frame screen over the others.
    public class UIFm
    {
        public static IntEvent OnSetUIFmDepth;
        public void SetUIFmDepth(int depth)
        {
            if (OnSetUIFmDepth != null)
                OnSetUIFmDepth(depth);
        }
    }
}
