using System.Collections.Generic;

namespace Game
{
    /// <summary>
    /// A hero and the face IDs of its skins.
    /// </summary>
    public class TyHero
    {
        public ushort ID;
        public string Name;
        public List<ushort> Skins = new List<ushort>();     // skin N is Skins[N - 1]
    }
}
