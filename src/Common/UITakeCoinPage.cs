using System;
using ClientProto;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The buy-in page before sitting down: shows the balance and the room's range; OK sends the
/// sit-down request with the amount for the game, room and chair it was opened for.
/// </summary>
public class UITakeCoinPage : MonoBehaviour
{
    [SerializeField]
    private Text mBalanceText;
    [SerializeField]
    private Text mRangeText;
    [SerializeField]
    private Text mAmountText;
    [SerializeField]
    private Button mTakeCoinOkButton;
    [SerializeField]
    private Button mTakeCoinCancelButton;

    private long mAmount;
    private string mGameId;
    private string mRoomId;
    private int mChairId;

    void Awake()
    {
        mTakeCoinOkButton.onClick.AddListener(OnOkButton);
        mTakeCoinCancelButton.onClick.AddListener(Close);
    }

    /// <summary>
    /// The amount starts at the one given, at least the room's minimum; type and flag change
    /// nothing here.
    /// </summary>
    public void ShowUITakeCoinPage(long total, long min, long max, string gameId, string roomId, int type, int chairId, bool flag, long amount)
    {
        mGameId = gameId;
        mRoomId = roomId;
        mChairId = chairId;
        mAmount = Math.Max(amount, min);
        mBalanceText.text = total.ToString();
        mRangeText.text = min + " - " + max;
        mAmountText.text = mAmount.ToString();
    }

    void OnOkButton()
    {
        CS_CMD_ROOM_SITDOWN sitdown = new CS_CMD_ROOM_SITDOWN();
        sitdown.cmd = NetCmd.CMD_ROOM_SITDOWN;
        sitdown.gameid = mGameId;
        sitdown.roomid = mRoomId;
        sitdown.chairId = mChairId;
        sitdown.amount = mAmount;
        NetHelper.SendCommand(JsonUtility.ToJson(sitdown), false);
        Close();
    }

    void Close()
    {
        gameObject.SetActive(false);
    }
}
