/*
 * A plain field holder with no behaviour; UIRoomGlobal creates one per seat in its static
 * constructor.
 */
namespace GUIGlobal
{
    // One seat of the room.
    public class RoomPlayer
    {
        public bool Active;
        public bool IsAI;
        public string Name;
        public byte HeroID;
        public byte SkinID;
        public byte State;
        public byte Skill1;
        public byte Skill2;
    }
}
