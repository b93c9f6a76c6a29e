using System.Collections.Generic;

namespace GUIGlobal
{
    // Resources the screens share.
    public class PublicUI
    {
        // The heads of the battle's heroes, by face ID in screen order, for the fight screens.
        public List<ushort> HeroHeads = new List<ushort>();

        public void GetHeroHeadResource()
        {
            HeroHeads.Clear();
            foreach (AllPlayersInfo player in UIGlobal.allPlayerInfoUI)
            {
                if (player != null)
                {
                    HeroHeads.Add(player.FaceID);
                }
            }
        }
    }
}
