using System;

namespace GUIGlobal
{
    // Resources the screens share.
    public class PublicUI
    {
        public void GetHeroHeadResource()
        {
            throw new NotImplementedException();
        }
    }
}
