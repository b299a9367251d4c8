// The program's small shared types: keys of the strings table, dialog answers, callbacks and the
// network command numbers.

/// <summary>
/// Sound keys of the domino/point games; the strings table holds the sound name of each.
/// </summary>
public enum AudioKEY
{
    DOMINO_CLICK
}

/// <summary>
/// Text keys of the point games' strings.
/// </summary>
public enum LocKEY
{
    KEY_GAME5_SITDOWN_MONEY_NOT_ENOUGH
}

/// <summary>
/// Text keys of the common strings.
/// </summary>
public enum LocKey
{
    KEY_NOTICE_TITLE,
    KEY_ESCAPE_TABLE
}

/// <summary>
/// Sound keys of the seven-card game, GAME_IN first and JIPPY_LOOP last (UIGame6Root steps
/// through them in that order).
/// </summary>
public enum SoundKey
{
    SevenPoker_GAME_IN,
    SevenPoker_CHIPS_TAKEOUT,
    SevenPoker_GAME_OUT,
    SevenPoker_CLICK,
    SevenPoker_FUL_GOLD,
    SevenPoker_CARDTYPE_ROYALFLUSH,
    SevenPoker_CARDTYPE_5OFKIND,
    SevenPoker_CARDTYPE_STRAIGHTFLUSH,
    SevenPoker_CARDTYPE_4OFKIND,
    SevenPoker_GAME_WIN_BIG,
    SevenPoker_GAME_WIN,
    SevenPoker_BG,
    SevenPoker_JIPPY_LOOP
}

/// <summary>
/// Which screen sends its room back in after a reconnect; None sends nothing.
/// </summary>
public enum ReConnectFunc
{
    enFunc_None,
    enFunc_SevenPage
}

public enum MessageBoxType
{
    enMessageBoxType_OK_CACNEL
}

public enum MessageResult
{
    enMessageResult_OK,
    enMessageResult_Cancel
}

public delegate void MessageBoxCallback(MessageResult result);

public delegate void EventListenerCallback(int eventId, object param);

/// <summary>
/// The `cmd` of each network line.
/// </summary>
public static class NetCmd
{
    public const int CMD_ROOM_ENTER = 31;
    public const int CMD_ROOM_SITDOWN = 33;
    public const int CMD_GAME_MESSAGE = 40;
    public const int CMD_ROOM_DATA = 41;
}
