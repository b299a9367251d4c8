using ClientProto;
using UnityEngine;

/// <summary>
/// Tips to the user and what a screen needs after a reconnect.
/// </summary>
public class GameManager : MonoBehaviour
{
    public enum enTipsType
    {
        enType_Tip
    }

    /// <summary>
    /// Which screen sends its room back in after a reconnect (set by the screen).
    /// </summary>
    public ReConnectFunc SelectCanReConnectFuntion;
    /// <summary>
    /// The room sent back in after a reconnect.
    /// </summary>
    public string CurRoomElm;

    /// <summary>
    /// Shows the text in the tips page.
    /// </summary>
    public static void ShowErrTips(string tips, enTipsType type, string title)
    {
        GameObject obj = UIHelper.ShowDialog(UIHelper.S_TIPS_PAGE, false);
        obj.GetComponent<UITipsPage>().OpenTips(title, tips);
    }

    /// <summary>
    /// The text to show for a back-lobby reason: the strings table's text of that key, or the
    /// reason itself; no reason gives an empty text.
    /// </summary>
    public static string GetBackReason_LY(string reason)
    {
        if (string.IsNullOrEmpty(reason))
        {
            return string.Empty;
        }
        return LMMonoSingleton<LocManager>.GetInstance().GetString(reason);
    }

    /// <summary>
    /// Called by NetHelper once the connection is open again: the seven-card table sends its room
    /// back in with a room-enter request.
    /// </summary>
    public void OnReConnected()
    {
        if (SelectCanReConnectFuntion == ReConnectFunc.enFunc_SevenPage && !string.IsNullOrEmpty(CurRoomElm))
        {
            CS_CMD_ROOM_ENTER enter = new CS_CMD_ROOM_ENTER();
            enter.cmd = NetCmd.CMD_ROOM_ENTER;
            enter.roomElm = CurRoomElm;
            NetHelper.SendCommand(JsonUtility.ToJson(enter), false);
        }
    }
}
