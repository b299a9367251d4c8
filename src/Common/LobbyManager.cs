using System.Collections.Generic;
using ClientProto;
using Poker7Proto;
using UnityEngine;

/// <summary>
/// Hands the lines NetHelper received on to the screens, on the main thread, in Update: a
/// room-enter reply is stored and raises event 14, a game message raises event 9 as a LuaMessage,
/// a room-data update stores its roomInfo in the room-enter reply and raises event 6.
/// </summary>
public class LobbyManager : MonoBehaviour
{
    const int EVENT_ROOM_DATA = 6;
    const int EVENT_GAME_MESSAGE = 9;
    const int EVENT_ROOM_ELEMENT = 14;

    public string backReason;
    /// <summary>
    /// Received lines not yet handed on; NetHelper's reader thread adds to it under lock.
    /// </summary>
    public List<object> MessageCache = new List<object>();
    private SC_CMD_ROOM_ENTER_body mRoomEnterBody;

    public SC_CMD_ROOM_ENTER_body GetRoomEnterBody()
    {
        return mRoomEnterBody;
    }

    /// <summary>
    /// The point games' name for GetRoomEnterBody.
    /// </summary>
    public SC_CMD_ROOM_ENTER_body GetSCCMDRoomEnterBody()
    {
        return GetRoomEnterBody();
    }

    void Update()
    {
        NetHelper.CheckTimeOut();
        // One line at a time, so a handler that clears the cache drops the lines after its own.
        while (true)
        {
            string line;
            lock (MessageCache)
            {
                if (MessageCache.Count == 0)
                {
                    return;
                }
                line = (string)MessageCache[0];
                MessageCache.RemoveAt(0);
            }
            Dispatch(line);
        }
    }

    void Dispatch(string line)
    {
        GlobalEventNotify notify = LMMonoSingleton<GlobalEventNotify>.GetInstance();
        switch (JsonUtility.FromJson<CMD_HEAD>(line).cmd)
        {
            case NetCmd.CMD_ROOM_ENTER:
                mRoomEnterBody = JsonUtility.FromJson<SC_CMD_ROOM_ENTER_body>(line);
                notify.DispatchEvent(EVENT_ROOM_ELEMENT, mRoomEnterBody);
                break;
            case NetCmd.CMD_GAME_MESSAGE:
                notify.DispatchEvent(EVENT_GAME_MESSAGE, JsonUtility.FromJson<LuaMessage>(line));
                break;
            case NetCmd.CMD_ROOM_DATA:
                mRoomEnterBody.roomInfo = JsonUtility.FromJson<SC_CMD_ROOM_ENTER_body>(line).roomInfo;
                notify.DispatchEvent(EVENT_ROOM_DATA, line);
                break;
            default:
                Debug.Log("Unhandled line: " + line);
                break;
        }
    }
}
