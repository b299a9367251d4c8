using System;

namespace Game7
{
/// <summary>
/// One record of the history page; both lists get a row for it.
/// </summary>
[Serializable]
public class HistoryData
{
    public string game;
    public string periode;
    public string type;
    public long amount;
    public long balance;
    public int roomId;
    public bool isAdd;
}

/// <summary>
/// The room's private data (roomInfo.fixRoomPrivate of the room-enter reply): the status, the
/// texts of the payout, statistic and limit pages and a history record, each one optional.
/// </summary>
[Serializable]
public class Game7RoomInfo
{
    public Game7Def.Game7Status status;
    public string payout;
    public string statistic;
    public string limit;
    public HistoryData history;
}

/// <summary>
/// Request for the detail of one round.
/// </summary>
[Serializable]
public class CS_SUBS_HISTORY_DETAIL
{
    public int periode;
    public string type;
    public int roomId;
}

}
