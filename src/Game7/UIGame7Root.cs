using ClientProto;
using UnityEngine;
using UnityEngine.UI;

namespace Game7
{
/// <summary>
/// Root of the Game7 screen: starts the data pages, switches them from its page buttons, and keeps
/// the room's status from the room data, handing the pages their data from it.
/// </summary>
public class UIGame7Root : MonoBehaviour
{
    const int EVENT_ROOM_DATA = 6;
    const int EVENT_ROOM_ELEMENT = 14;
    const int MSG_HISTORY_DETAIL = 1;

    public static UIGame7Root Instance;

    [SerializeField] private UIGame7DataBase mDataBase;
    [SerializeField] private Button mPayoutButton;
    [SerializeField] private Button mStatisticButton;
    [SerializeField] private Button mHistoryButton;
    [SerializeField] private Button mLimitButton;
    private Game7RoomInfo mRoomInfo = new Game7RoomInfo();
    private string GameId;

    private void Awake()
    {
        Instance = this;
        // A tap on the page already showing closes it.
        mPayoutButton.onClick.AddListener(() => mDataBase.SwitchDataPage(UIGame7DataBase.enDataPageType.Payout, true));
        mStatisticButton.onClick.AddListener(() => mDataBase.SwitchDataPage(UIGame7DataBase.enDataPageType.Statistic, true));
        mHistoryButton.onClick.AddListener(() => mDataBase.SwitchDataPage(UIGame7DataBase.enDataPageType.History, true));
        mLimitButton.onClick.AddListener(() => mDataBase.SwitchDataPage(UIGame7DataBase.enDataPageType.Limit, true));
    }

    private void Start()
    {
        LMMonoSingleton<GlobalEventNotify>.GetInstance().AddEventListener(EVENT_ROOM_DATA, HandleUpdateRoomElementDataEvent);
        LMMonoSingleton<GlobalEventNotify>.GetInstance().AddEventListener(EVENT_ROOM_ELEMENT, HandleUpdateRoomElementDataEvent);
        // The pages are found before the room data is handed to them.
        mDataBase.MyStart();
        ExecRoomEnterBody();
    }

    private void OnDestroy()
    {
        if (LMMonoSingleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
        {
            LMMonoSingleton<GlobalEventNotify>.GetInstance().RemoveEventListener(EVENT_ROOM_DATA, HandleUpdateRoomElementDataEvent);
            LMMonoSingleton<GlobalEventNotify>.GetInstance().RemoveEventListener(EVENT_ROOM_ELEMENT, HandleUpdateRoomElementDataEvent);
        }
    }

    // Events 14 and 6 both leave the room data in the stored room-enter reply.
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
        mDataBase.ShowDefaultPage();
        SetPageData(UIGame7DataBase.enDataPageType.Payout, mRoomInfo.payout);
        SetPageData(UIGame7DataBase.enDataPageType.Statistic, mRoomInfo.statistic);
        SetPageData(UIGame7DataBase.enDataPageType.Limit, mRoomInfo.limit);
        // History rows are only written while the history page shows.
        if (mDataBase.CurIsHistoryPageOpen())
        {
            SetPageData(UIGame7DataBase.enDataPageType.History, mRoomInfo.history);
        }
    }

    /// <summary>
    /// Data the room data does not carry leaves the page as it is.
    /// </summary>
    void SetPageData(UIGame7DataBase.enDataPageType pageType, object data)
    {
        if (data != null)
        {
            mDataBase.SetPageData(pageType, data);
        }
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
