using ClientProto;
using UnityEngine;
using UnityEngine.UI;

namespace Game7
{
/// <summary>
/// Root of the Game7 screen: starts the data pages and keeps the room's status from the room data.
/// </summary>
public class UIGame7Root : MonoBehaviour
{
    const int EVENT_ROOM_ELEMENT = 14;
    const int MSG_HISTORY_DETAIL = 1;

    public static UIGame7Root Instance;

    [SerializeField] private UIGame7DataBase mDataBase;
    private Game7RoomInfo mRoomInfo = new Game7RoomInfo();
    private string GameId;

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        LMMonoSingleton<GlobalEventNotify>.GetInstance().AddEventListener(EVENT_ROOM_ELEMENT, HandleUpdateRoomElementDataEvent);
        ExecRoomEnterBody();
        mDataBase.MyStart();
    }

    private void OnDestroy()
    {
        if (LMMonoSingleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
        {
            LMMonoSingleton<GlobalEventNotify>.GetInstance().RemoveEventListener(EVENT_ROOM_ELEMENT, HandleUpdateRoomElementDataEvent);
        }
    }

    void HandleUpdateRoomElementDataEvent(int key, object param)
    {
        ExecRoomEnterBody();
    }

    void ExecRoomEnterBody()
    {
        SC_CMD_ROOM_ENTER_body entctx = LMMonoSingleton<LobbyManager>.GetInstance().GetRoomEnterBody();
        if (entctx == null)
        {
            return;
        }
        GameId = entctx.gameid;
        mRoomInfo = JsonUtility.FromJson<Game7RoomInfo>(entctx.roomInfo.fixRoomPrivate);
    }

    public Game7Def.Game7Status GetCurScenceStatus()
    {
        return mRoomInfo.status;
    }

    /// <summary>
    /// A UI Text has no underline style, so a line in the text's colour is added under it.
    /// </summary>
    public void AddXiahuaxian(Text text)
    {
        GameObject line = new GameObject("xiahuaxian");
        line.AddComponent<Image>().color = text.color;
        line.transform.SetParent(text.transform, false);
    }

    public void SendHistoryDetail(int periode, string type, int roomId)
    {
        CS_SUBS_HISTORY_DETAIL detail = new CS_SUBS_HISTORY_DETAIL();
        detail.periode = periode;
        detail.type = type;
        detail.roomId = roomId;
        UIHelper.SendGameMessage(NetCmd.CMD_GAME_MESSAGE, GameId, MSG_HISTORY_DETAIL, JsonUtility.ToJson(detail));
    }
}

}
