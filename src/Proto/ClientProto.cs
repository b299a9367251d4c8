// The lobby/room protocol: JSON lines with an int cmd (NetCmd), read and written with JsonUtility.
using System;

namespace ClientProto
{
    /// <summary>
    /// The part every line has: its command.
    /// </summary>
    [Serializable]
    public class CMD_HEAD
    {
        public int cmd;
    }

    [Serializable]
    public class RoomMember
    {
        public string id;
        public string name;
    }

    [Serializable]
    public class CS_CMD_GAME_MESSAGE
    {
        public int cmd;
        public string gameid;
        public int type;
        public string msg;
    }

    [Serializable]
    public class CS_CMD_ROOM_ENTER
    {
        public int cmd;
        public string roomElm;
    }

    [Serializable]
    public class CS_CMD_ROOM_BACKLOBBY
    {
        public int cmd;
    }

    [Serializable]
    public class CS_CMD_ROOM_SITDOWN
    {
        public int cmd;
        public string gameid;
        public string roomid;
        public int chairId;
        public long amount;
    }

    [Serializable]
    public class SC_CMD_ROOM_ENTER_body
    {
        public string gameid;
        public string roomid;
        public bool isReconnect;
        public FixRoomInfo roomInfo;
    }

    /// <summary>
    /// The room's own settings, as the JSON text of the game's room class.
    /// </summary>
    [Serializable]
    public class FixRoomInfo
    {
        public string fixRoomPrivate;
    }
}
