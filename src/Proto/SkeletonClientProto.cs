// Temporary placeholders so the build compiles; each is replaced by the real class in its own file.
namespace ClientProto
{
    [System.Serializable]
    public class RoomMember
    {
        public string id;
        public string name;
    }

    [System.Serializable]
    public class CS_CMD_ROOM_BACKLOBBY
    {
        public int cmd;
    }

    [System.Serializable]
    public class SC_CMD_ROOM_ENTER_body
    {
        public string gameid;
        public bool isReconnect;
        public string roomid;
        public FixRoomInfo roomInfo;
    }

    [System.Serializable]
    public class FixRoomInfo
    {
        public string fixRoomPrivate;
    }
}
