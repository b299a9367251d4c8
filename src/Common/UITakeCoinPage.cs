using System;
using ClientProto;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The buy-in page before sitting down: shows the balance and the room's range, lets the player
/// step the amount by the room's minimum; OK sends the sit-down request with the amount for the
/// game, room and chair it was opened for.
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
    [SerializeField]
    private Button mAmountUpButton;
    [SerializeField]
    private Button mAmountDownButton;

    private long mAmount;
    private long mMin;
    private long mMax;
    private string mGameId;
    private string mRoomId;
    private int mChairId;

    void Awake()
    {
        mTakeCoinOkButton.onClick.AddListener(OnOkButton);
        mTakeCoinCancelButton.onClick.AddListener(Close);
        mAmountUpButton.onClick.AddListener(() => StepAmount(mMin));
        mAmountDownButton.onClick.AddListener(() => StepAmount(-mMin));
    }

    /// <summary>
    /// The amount starts at the one given, at least the room's minimum, and stays within the
    /// minimum and the lower of the maximum and the balance; type and flag change nothing here.
    /// </summary>
    public void ShowUITakeCoinPage(long total, long min, long max, string gameId, string roomId, int type, int chairId, bool flag, long amount)
    {
        mGameId = gameId;
        mRoomId = roomId;
        mChairId = chairId;
        mMin = min;
        mMax = Math.Min(max, total);
        mAmount = amount;
        mBalanceText.text = total.ToString();
        mRangeText.text = min + " - " + max;
        StepAmount(0);
    }

    void StepAmount(long step)
    {
        mAmount = Math.Max(mMin, Math.Min(mMax, mAmount + step));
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
