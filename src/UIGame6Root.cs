/*
 * Drives the table screen of a seven-card poker game. Server game messages arrive through a global
 * event, pass a sequence check, and are routed to handlers that update balances, both card views,
 * chips and buttons. Room state is rebuilt from the lobby's cached room-enter body at start-up, on
 * room events and on reconnect. That rebuild fills shared properties such as LogicSeq,
 * CurBonusCount and CurPlayerInfo, which later handlers read. Player actions are sent as JSON game
 * messages, and bet sends advance LogicSeq locally. Win results play as staged animations in
 * coroutines whose handles are kept so they can be stopped together.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using ClientProto;
using System;
using Poker7Proto;
using Game6;
public class UIGame6Root : MonoBehaviour
{
    /// <summary>
    /// Viewing role, chosen by comparing the seat's player id with the logged-in account: Player
    /// when they are equal, NoPlayer when the seat's id is null, Watcher otherwise.
    /// </summary>
    public enum enCurState
    {
        NoPlayer,
        Player,
        Watcher    
    }

    /// <summary>
    /// Sub-message ids carried inside CMD_GAME_MESSAGE. The same value serves for the outgoing
    /// request and the incoming reply of that kind: MSG_SEND_BET is sent by OnBFBet, and a received
    /// MSG_SEND_BET is dispatched to ProcessOptBet.
    /// </summary>
    const int MSG_CALL_IN = 1;
    const int MSG_CALL_OUT = 2;
    const int MSG_SET_FULL = 3;
    const int MSG_SEND_BET = 4;
    const int MSG_SEND_BET_RES = 5;
    const int MSG_SEND_HAND_CARD = 6;
    const int MSG_COMP_CARDS_RES = 7;
    const int MSG_SAVE_WIN = 8;
    const int MSG_GAME_START = 9;
    const int MSG_WAIT_BET = 10;
    const int MSG_BACK_LOBBY = 13;
    const int MSG_STOP_WIN = 14;
    const int MSG_REFRESH_BALANCE = 15;
    /// <summary>
    /// Command id written into the back-lobby request. The EVENT_ constants below are listener keys
    /// for GlobalEventNotify and share no numbering with the MSG_ ids.
    /// </summary>
    const int CMD_ROOM_BACKLOBBY = 32;
    const int EVENT_ROOM_DATA = 6;
    const int EVENT_GAME_MESSAGE = 9;
    const int EVENT_ROOM_ELEMENT = 14;

    /// <summary>
    /// Last full value applied. SetFulValue keeps it at 1 or above, and OpenEidtFUL passes it to
    /// the edit page as the starting value.
    /// </summary>
    int CurFulVal = 1;
    /// <summary>
    /// While true, a call-in reply that leaves coins on the table shows the bet/fold button. Bet
    /// replies and results clear it; dealt cards and the wait-bet or playing states set it.
    /// </summary>
    bool IsStart = true;
    /// <summary>
    /// Placeholders replaced in the scale tip that InitGame shows.
    /// </summary>
    readonly string INFO_CASH = "{CASH}";
    readonly string INFO_CHIPS = "{CHIPS}";
    /// <summary>
    /// Which poker view is visible; OnSprotButton switches between the two roots.
    /// </summary>
    internal enum emGameType
    {
        CARD,
        SPROT
    }
    long mCurBonusCount;
    [SerializeField]
    private Button mRulerButton;
    [SerializeField]
    private Button mExitButton;
    [SerializeField]
    private Button mSprotButton;
    [SerializeField]
    private Button mWinEffectButton;
    [SerializeField]
    private Button mCashierButton;
    [SerializeField]
    private Button mStopWinButoon;
    [SerializeField]
    private Text mRoomIdText;
    [SerializeField]
    private Text mPlayerNameText;
    [SerializeField]
    private Text mUniqueIdText;
    [SerializeField]
    private Text mTishiText;
    [SerializeField]
    private Text mViewModeText;
    [SerializeField]
    private Animator mExitAni;
    [SerializeField]
    private UIGame6Poker mCardPoker;
    [SerializeField]
    private UIGame6Poker mSprotPoker;
    [SerializeField]
    private GameObject mCardPokerRoot;
    [SerializeField]
    private GameObject mSprotPokerRoot;
    [SerializeField]
    private UIGame6Chips mGameChips;
    [SerializeField]
    private UIGame6UserBar mUserBar;
    [SerializeField]
    private UIGame6ResultControl mGameResulet;
    /// <summary>
    /// Sprite tables indexed by UIGame6Config.GetSportModeImage in GetPokerManColor; an index
    /// outside a table leaves that output null.
    /// </summary>
    [SerializeField]
    private Sprite[] mLYMNumAry;
    [SerializeField]
    private Sprite[] mLYMManAry;
    [SerializeField]
    private Sprite mLYMBtnCardSpt;
    [SerializeField]
    private Sprite mLYMBtnManSpt;
    [SerializeField]
    private AudioSource mEffectAudioSource;
    [SerializeField]
    private AudioClip m4kAudioClip;
    [SerializeField]
    private AudioClip m5kAudioClip;
    [SerializeField]
    private AudioClip mRoyalFlushAudioClip;
    [SerializeField]
    private AudioClip mStrFlushAudioClip;
    [SerializeField]
    private Sprite mWinEffectBGPlaySprite;
    [SerializeField]
    private Sprite mWinEffectBGMuteSprite;
    [SerializeField]
    private Sprite[] mAllCardsSpt;
    /// <summary>
    /// Cards of the current hand. They are replaced when cards are dealt, when a compare result is
    /// restored and when the room is rebuilt.
    /// </summary>
    public int[] CurCard;
    private int mCurState;
    /// <summary>
    /// Seconds between frames of the waiting animation in ShowAllCardIE.
    /// </summary>
    float waitTime = 1f;
    /// <summary>
    /// Card counts shown on successive frames of the waiting animation: 1 through 7, then 0, which
    /// clears the views, then the cycle repeats.
    /// </summary>
    int[] waitCardCounts = new int[] { 1, 2, 3, 4, 5, 6, 7, 0 };
    /// <summary>
    /// Handles of running coroutines. HideAllWinResult and ShowAllStop use them to stop old
    /// animations before new ones start on the same views.
    /// </summary>
    Coroutine WaitAniCor;
    Coroutine ShowCardCor;
    Coroutine ShowCardCor2;
    Coroutine SelecCardCor;
    Coroutine SelecCardCor2;
    Coroutine EndWinCor;
    /// <summary>
    /// Set once a result has been counted; OnStopWinBtn sends its request only while this is true.
    /// </summary>
    bool IsCountWin = false;
    /// <summary>
    /// Seat data from the last room-enter body or game-start message. Its playerid decides between
    /// Player and Watcher.
    /// </summary>
    ChairStatus CurPlayerInfo;
    /// <summary>
    /// Whether win-effect clips are audible. When false, the effect source is muted and
    /// SoundRestart keeps the background music running.
    /// </summary>
    private bool IsPlayBGEffectSound = true;
    emGameType CurGameType;
    public enCurState mCurGameState = enCurState.Player;
    /// <summary>
    /// Plays the localized sound for each SoundKey from SevenPoker_GAME_IN up to
    /// SevenPoker_JIPPY_LOOP, five seconds apart. It steps the enum by one each time, so it relies
    /// on those keys being declared consecutively in that order.
    /// </summary>
    IEnumerator ISound()
    {
        SoundKey nSoundID = SoundKey.SevenPoker_GAME_IN;
        while (true)
        {
            string curSound = LMMonoSingleton<LocManager>.GetInstance().GetString(nSoundID);
            LMMonoSingleton<SoundManager>.GetInstance().PlayGameSound(curSound);
            Debug.Log("cur sound is " + curSound);
            yield return new WaitForSeconds(5f);
            if (nSoundID == SoundKey.SevenPoker_JIPPY_LOOP)
            {
                break;
            }
            nSoundID++;
        }
        Debug.LogError("sound end");
    }

    /// <summary>
    /// Entry point for server game messages, registered on EVENT_GAME_MESSAGE. The context is a
    /// LuaMessage whose mType selects both the sequence check and the handler.
    /// </summary>
    void HandleSCMessage(int msgID, object msgContext)
    {
        LuaMessage msg = (LuaMessage)msgContext;

        //收到之前序号的消息的时候，强制重连。广播消息除外 
        bool needRevertGame = false;
        // Only these types carry a logicSeq that is checked. MSG_CALL_OUT, MSG_SEND_BET_RES and
        // MSG_BACK_LOBBY go straight to dispatch.
        switch (msg.mType)
        {
            case MSG_CALL_IN:
                needRevertGame = ProcessNeedRevertGame(msg.mCall_in.logicSeq);
                break;
            case MSG_SET_FULL:
                needRevertGame = ProcessNeedRevertGame(msg.mSet_full.logicSeq);
                break;
            case MSG_SEND_BET:
                needRevertGame = ProcessNeedRevertGame(msg.mSend_bet.logicSeq);
                break;
            case MSG_SEND_HAND_CARD:
                needRevertGame = ProcessNeedRevertGame(msg.mSend_hand_card.logicSeq);
                break;
            case MSG_COMP_CARDS_RES:
                needRevertGame = ProcessNeedRevertGame(msg.mSend_comp_cards_res.logicSeq);
                break;
            case MSG_GAME_START:
                needRevertGame = ProcessNeedRevertGame(msg.mStart.logicSeq);
                break;
            case MSG_WAIT_BET:
                needRevertGame = ProcessNeedRevertGame(msg.mWait_bet.logicSeq);
                break;
            case MSG_SAVE_WIN:
                needRevertGame = ProcessNeedRevertGame(msg.mSave_comp_cards_res.logicSeq);
                break;
            case MSG_REFRESH_BALANCE:
                needRevertGame = ProcessNeedRevertGame(msg.mRefresh_balance.logicSeq);
                break;
        }
        // A failed check has already requested a reconnect, so the message is dropped without
        // touching the UI.
        if (needRevertGame)
        {
            return;
        }

        switch (msg.mType)
        {
            case MSG_CALL_IN:
                ProcessCallIn(msg.mCall_in);
                break;
            case MSG_CALL_OUT:
                ProcessCallIn(msg.mCall_in);
                break;
            case MSG_SET_FULL:
                ProcessSetFull(msg.mSet_full);
                break;
            case MSG_SEND_BET:
                ProcessOptBet(msg.mSend_bet);
                break;
            case MSG_SEND_BET_RES:
                ProcessOptBet(msg.mSend_bet);
                break;
            case MSG_SEND_HAND_CARD:
                ProcessDealerSendCard(msg.mSend_hand_card);
                break;
            case MSG_COMP_CARDS_RES:
                ShowCardResult(msg.mSend_comp_cards_res, false);
                break;
            case MSG_GAME_START:
                ProcessGameStatus(msg.mStart);
                break;
            case MSG_BACK_LOBBY:
                ProcessBackLobby(msg.mBack_lobby);
                break;
            case MSG_SAVE_WIN:
                ProcessDealerCompRes(msg.mSave_comp_cards_res);
                break;
            case MSG_REFRESH_BALANCE:
                ProcessRefreshCash(msg.mRefresh_balance);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Accepts a message whose sequence equals LogicSeq or is up to two ahead, and adopts that
    /// sequence. For example, with LogicSeq 10, a message with 10, 11 or 12 passes and LogicSeq
    /// becomes that value. A message with 9 or 13 instead sets LogicSeq to -1, arms a timeout two
    /// seconds ahead, requests a socket reconnect and returns true.
    /// </summary>
    bool ProcessNeedRevertGame(int currentSeq)
    {
        Debug.LogError("ISEQ:" + currentSeq + ":" + LogicSeq);
        // After a reset to -1, only sequences -1, 0 or 1 pass. Later messages therefore keep
        // failing until ExecRoomEnterBody reloads LogicSeq from room data.
        if (LogicSeq != currentSeq && LogicSeq != currentSeq - 1 && LogicSeq != currentSeq - 2)
        {
            Debug.LogError("ProcessNeedRevertGame:" + currentSeq + ":" + LogicSeq);
            LogicSeq = -1;
            NetHelper.SetCheckTimeOut(Time.realtimeSinceStartup + 2f);
            NetHelper.RequsetScoketReConnect();
            return true;
        }
        // The accepted sequence becomes the baseline against which the next message is checked.
        LogicSeq = currentSeq;

        return false;
    }

    /// <summary>
    /// Runs right after a bet is sent. It hides the bet button so a second send can't be made,
    /// advances LogicSeq by one and sets the check timeout to the current time. For example,
    /// LogicSeq 10 becomes 11, so replies numbered 11, 12 or 13 are accepted.
    /// </summary>
    void AfterSendBet()
    {
        mUserBar.HideBFButton();
        LogicSeq = LogicSeq + 1;
        NetHelper.SetCheckTimeOut(Time.realtimeSinceStartup);
    }


    /// <summary>
    /// Reply to RequestRefreshBalance: it closes the waiting dialog that request opened and shows
    /// the new wallet balance.
    /// </summary>
    void ProcessRefreshCash(SC_SUBS_REFRESH_BALANCE msg)
    {
        UIHelper.HideDialog(UIHelper.S_WAITING_PAGE);
        CurCashCount = msg.allPacketJetton;
        mGameChips.SetCash(msg.allPacketJetton, false);
    }

    /// <summary>
    /// Handles call-in and call-out replies alike. nowCoin is the table credit after the move, and
    /// allPacketJetton is the wallet.
    /// </summary>
    void ProcessCallIn(SC_SUBS_CALL_IN msg)
    {
        // When no credit is left on the table, the take-out sound plays. Otherwise the bet/fold
        // button comes back, but only while IsStart marks a round as open.
        if (msg.nowCoin == 0)
        {
            LMMonoSingleton<SoundManager>.GetInstance().PlayGameSound(LMMonoSingleton<LocManager>.GetInstance().GetString(SoundKey.SevenPoker_CHIPS_TAKEOUT));
        }
        else
        {
            if (IsStart)
            {
                mUserBar.ShowBFButton();
            }
        }
        UIHelper.HideDialog(UIHelper.S_LOADING_PAGE);
        CurBonusCount = msg.nowCoin;
        CurCashCount = msg.allPacketJetton;
        mGameChips.SetTFCrditValue(msg.nowCoin, true, true, false, 0, -1, false);
        mGameChips.SetCash(msg.allPacketJetton, true);
    }

    /// <summary>
    /// Sends a bet only when the table credit covers the blind. With Blind 10, a CurBonusCount of 9
    /// returns false and sends nothing, while 10 sends the bet and returns true.
    /// </summary>
    public bool OnBFBet(int betType)
    {
        if (CurBonusCount < Blind)
        {
            return false;
        }
        print(System.DateTime.Now.Second + ":" + System.DateTime.Now.Millisecond + ":-----------------------send bet----------------------------------");
        CS_SUBS_SEND_BET bet = new CS_SUBS_SEND_BET();
        bet.betType = betType;
        string msg = JsonUtility.ToJson(bet);
        UIHelper.SendGameMessage(NetCmd.CMD_GAME_MESSAGE, GameId, MSG_SEND_BET, msg);
        AfterSendBet();
        return true;
    }

    /// <summary>
    /// Same send as OnBFBet, but without the blind check, and it returns true in every case.
    /// </summary>
    public bool OnSendBet(int betType)
    {
        CS_SUBS_SEND_BET bet = new CS_SUBS_SEND_BET();
        bet.betType = betType;
        string msg = JsonUtility.ToJson(bet);
        UIHelper.SendGameMessage(NetCmd.CMD_GAME_MESSAGE, GameId, MSG_SEND_BET, msg);
        AfterSendBet();
        return true;
    }

    /// <summary>
    /// Back-lobby reply. A failure closes loading and shows the server's reason. A success acts
    /// only when the leaving player id matches the logged-in account, so another player's exit
    /// changes nothing here.
    /// </summary>
    void ProcessBackLobby(SC_SUBS_ROOM_BACKLOBBY msg)
    {
        if (!msg.result)
        {
            UIHelper.HideDialog(UIHelper.S_LOADING_PAGE);
            GameManager.ShowErrTips(msg.reason, GameManager.enTipsType.enType_Tip, string.Empty);
        }
        else
        {
            if (LMMonoSingleton<LoginManager>.GetInstance().mAccountBaseInfo.id.CompareTo(msg.levelPlayerId) == 0)
            {

                // Only a jetton value above -999999999 updates the account coin.
                if (msg.jetton > -999999999L)
                {
                    LMMonoSingleton<LoginManager>.GetInstance().UpdateCoin(msg.jetton);
                }
                // The state switch runs only while the game state is current. After the first
                // switch the state name differs, so a second successful reply does not switch
                // again.
                if (StateHelper.GetCurStateName() == "CStateGame")
                {
                    StateHelper.ChangeState("CStateHome", false);
                    LMMonoSingleton<LobbyManager>.GetInstance().backReason = string.Empty;
                    LMMonoSingleton<LobbyManager>.GetInstance().backReason = GameManager.GetBackReason_LY(msg.reason);
                    Debug.LogError("backReason444:" + LMMonoSingleton<LobbyManager>.GetInstance().backReason + ":");
                    // In vertical mode the screen orientation is restored to match the in-game
                    // layout. A horizontal layout forces landscape-left unless the device is held
                    // in portrait; any other layout forces portrait.
                    if (LoginManager.IsVerticalMode)
                    {
                        if (LMMonoSingleton<Game6.UIGame6PositionChange>.GetInstance().CurPositionType == Game6.UIGame6PositionChange.enPositionType.HorizontalScreen)
                        {
                            if(Input.deviceOrientation != DeviceOrientation.Portrait && Input.deviceOrientation != DeviceOrientation.PortraitUpsideDown)
                            {
                                Screen.orientation = ScreenOrientation.LandscapeLeft;
                            }
                        }
                        else
                        {
                            Screen.orientation = ScreenOrientation.Portrait;
                        }
                    }
                }
                LMMonoSingleton<SoundManager>.GetInstance().PlayGameSound(LMMonoSingleton<LocManager>.GetInstance().GetString(SoundKey.SevenPoker_GAME_OUT));
            }
        }
    }

    /// <summary>
    /// Bet reply: copies the server's bet list into CurBetPamaters, clears result animations and
    /// chip state, and ends the round flag. Balances and chip counts are refreshed only when
    /// betType is 5.
    /// </summary>
    void ProcessOptBet(SC_SUBS_SEND_BET msg)
    {
        CurBetPamaters = new int[msg.betLists.Length];
        for (int i = 0; i < CurBetPamaters.Length; i++)
        {
            CurBetPamaters[i] = msg.betLists[i];
        }
        HideAllWinResult();
        mCardPoker.StopCardAnimator();
        mSprotPoker.StopCardAnimator();
        mGameChips.Init(false);
        IsStart = false;
        UIHelper.HideDialog(UIHelper.S_LOADING_PAGE);
        if (msg.betType == 5)
        {
            CurBonusCount = msg.totalJetton;
            CurCashCount = msg.allPacketJetton;
            mGameChips.SetTFCrditValue(msg.totalJetton, true, true, false, 0, -1, false);
            mGameChips.SetCash(msg.allPacketJetton, false);
            mGameChips.SetChipsCount((UIGame6Chips.enGameState)msg.mGameState, true, msg.betLists);
            mGameChips.SetChipsPrize(msg.murniWinGet);
        }
    }


    /// <summary>
    /// Deal message: stops earlier result and card animations, then plays the deal over at most 6.5
    /// seconds. The role is recomputed from CurPlayerInfo, which must already hold a non-null
    /// playerid.
    /// </summary>
    void ProcessDealerSendCard(SC_SUBS_SEND_HAND_CARD msg)//收到手机牌以后
    {
        HideAllWinResult();
        mCardPoker.StopCardAnimator();
        mSprotPoker.StopCardAnimator();
        HideAllPanel();
        IsCountWin = false;
        mTishiText.gameObject.SetActive(false);
        CurCard = msg.cardList;
        if (CurPlayerInfo.playerid.CompareTo(LMMonoSingleton<LoginManager>.GetInstance().mAccountBaseInfo.id) == 0)
        {
            mCurGameState = enCurState.Player;
        }
        else
        {
            mCurGameState = enCurState.Watcher;
        }
        IsStart = true;
        ShowAllCard(6.5f, msg.cardList);
        mUserBar.ShowFulButton(false);
    }


    /// <summary>
    /// Shows a compared result. The credit is taken from the server's total rather than added to
    /// the old value. The staged win display is handed to mGameResulet, which calls back into
    /// ShowMurinWin, ShowJappyWin and the other delegates set in InitGame. fromrevert is true when
    /// this runs while the room is being rebuilt.
    /// </summary>
    void ShowCardResult(SC_SUBS_COMP_CARDS_RES result, bool fromrevert = false)
    {
        HideAllWinResult();
        HideAllPanel();
        mUserBar.ShowFulButton(false);

        IsStart = false;

        // Sum of every win component. For example, jpWin 0, murniWin 20, winJetton 30, fullWin 0
        // and shadowWin 0 give 50.
        long totalWin =
            result.nowPlayer.jpWin +
            result.nowPlayer.murniWin +
            result.nowPlayer.winJetton +
            result.nowPlayer.fullWin +
            result.nowPlayer.shadowWin;

        CurBonusCount = result.nowPlayer.totalJetton;

        IsCountWin = false;
        mCardPoker.Init(CurCard, false);
        mSprotPoker.Init(CurCard, false);
        mGameChips.Init(false);
        mUserBar.ShowBetFoldButton(false, false, false, false);
        // A total of zero or less marks the result as counted immediately, which lets the stop-win
        // request be sent.
        if (totalWin > 0)
        {
        }
        else {
            IsCountWin = true;
            mUserBar.ShowBetFoldButton(false, false, false, false);
        }
        mGameResulet.SetResultData(result, this, fromrevert);
    }


    /// <summary>
    /// Sends a stop-win request with an empty set-full body. It sends only after a result is
    /// counted, and only for the seated player.
    /// </summary>
    void OnStopWinBtn()
    {
        if (IsCountWin == true)
        {
            if (mCurGameState == enCurState.Player)
            {
                CS_SUBS_SET_FULL full = new CS_SUBS_SET_FULL();
                string msg = JsonUtility.ToJson(full);
                UIHelper.SendGameMessage(NetCmd.CMD_GAME_MESSAGE, GameId, MSG_STOP_WIN, msg);
            }
        }
    }



    /// <summary>
    /// Closes the tips, full-edit, chips and loading dialogs so a state change starts with no stale
    /// overlay.
    /// </summary>
    void HideAllPanel()
    {
        UIHelper.HideDialog(Game6.UIGame6Config.S_GAME6_TIPSPAGE);
        UIHelper.HideDialog(Game6.UIGame6Config.S_GAME6_EDITFULPAGE);
        UIHelper.HideDialog(Game6.UIGame6Config.S_GAME6_CHIPSPAGE);
        UIHelper.HideDialog(UIHelper.S_LOADING_PAGE);
    }

    /// <summary>
    /// Replays dealing on both poker views. A hand of other than seven cards shows the bet/fold
    /// buttons at once. A seven-card hand is set, with its last three cards revealed, when each
    /// view's animation completes.
    /// </summary>
    public void ShowAllCard(float maxTime, params int[] cardShow)
    {
        if (cardShow.Length != 7)
        {
            mUserBar.ShowBetFoldButtonAfterSendCard();
        }
        CurCard = cardShow;
        // Earlier deal coroutines are stopped first so two animations never drive the same view.
        if (ShowCardCor != null)
        {
            StopCoroutine(ShowCardCor);
        }
        ShowCardCor = null;
        if (ShowCardCor2 != null)
        {
            StopCoroutine(ShowCardCor2);
        }
        ShowCardCor2 = null;
        ShowCardCor = StartCoroutine(mCardPoker.ShowCardAni2(cardShow, maxTime, () =>
        {
            if (cardShow.Length != 7)
            {
                return;
            }
            mCardPoker.SetHandCard(cardShow);
            mCardPoker.ShowLastThreeCard(true);
        }));
        ShowCardCor2 = StartCoroutine(mSprotPoker.ShowCardAni2(cardShow, maxTime, () =>
        {
            if (cardShow.Length != 7)
            {
                return;
            }
            mSprotPoker.SetHandCard(cardShow);
            mSprotPoker.ShowLastThreeCard(true);
        }));
    }


    /// <summary>
    /// Endless waiting animation. After one initial wait it shows the first 1, 2 and so on up to 7
    /// cards, then none, one frame every waitTime seconds, until WaitAniCor is stopped. cardShow
    /// needs at least seven entries because one frame copies seven.
    /// </summary>
    IEnumerator ShowAllCardIE(params int[] cardShow)
    {
        int[] tempArray = null;
        int curIndex = 0;
        int curCount;
        yield return new WaitForSeconds(waitTime);
        while (true)
        {
            // The index wraps after it is used. Reading index 7 gives a count of 0 and sets the
            // index back to 0, so the next frame shows one card.
            curCount = waitCardCounts[curIndex++];
            curIndex = curIndex % waitCardCounts.Length;
            tempArray = new int[curCount];
            Array.Copy(cardShow, tempArray, curCount);
            mCardPoker.ShowPokerAni(tempArray);
            mSprotPoker.ShowPokerAni(tempArray);

            yield return new WaitForSeconds(waitTime);

        }

    }

    /// <summary>
    /// An empty argument is replaced by the fixed seven-card list, so ShowAllCardIE always has
    /// seven entries to copy.
    /// </summary>
    void ShowWaitAni(params int[] cardShow)
    {
        if (cardShow.Length == 0)
        {
            cardShow = new int[] { 66, 1, 65, 2, 13, 61, 45 };
        }
        WaitAniCor = StartCoroutine(ShowAllCardIE(cardShow));
    }

    /// <summary>
    /// Sends the save request under MSG_SAVE_WIN with an empty bet body; a received message of that
    /// type runs ProcessDealerCompRes.
    /// </summary>
    public void OnOptSaveBtn()
    {
        print("----------------------------send save-----------------------------");
        CS_SUBS_SEND_BET bet = new CS_SUBS_SEND_BET();
        string msg = JsonUtility.ToJson(bet);
        UIHelper.SendGameMessage(NetCmd.CMD_GAME_MESSAGE, GameId, MSG_SAVE_WIN, msg);
    }

    #region Optbet
    public void OnOptEditFULBtn()
    {
        OpenEidtFUL();
    }

    /// <summary>
    /// Moves coins onto the table. The request carries the current table credit and the count, and
    /// a reply of type MSG_CALL_IN is handled by ProcessCallIn.
    /// </summary>
    public void OnCallInBet(int val)
    {
        CS_SUBS_CALL_IN bet = new CS_SUBS_CALL_IN();
        bet.nowCoin = CurBonusCount;
        bet.callCoinCount = val;
        string msg = JsonUtility.ToJson(bet);
        UIHelper.SendGameMessage(NetCmd.CMD_GAME_MESSAGE, GameId, MSG_CALL_IN, msg);
        print("call in + " + msg);
    }

    /// <summary>
    /// Same body as OnCallInBet but sent as MSG_CALL_OUT. A received MSG_CALL_OUT is also
    /// dispatched to ProcessCallIn.
    /// </summary>
    public void OnCallOutBet(int val)
    {
        CS_SUBS_CALL_IN bet = new CS_SUBS_CALL_IN();
        bet.nowCoin = CurBonusCount;
        bet.callCoinCount = val;
        string msg = JsonUtility.ToJson(bet);
        UIHelper.SendGameMessage(NetCmd.CMD_GAME_MESSAGE, GameId, MSG_CALL_OUT, msg);
        print("call out + " + msg);
    }

    /// <summary>
    /// Type 2 is a call-out and passes the table credit; any other type is a call-in and passes the
    /// wallet.
    /// </summary>
    public void OnCallCoin(int type)
    {
        if (type == 2)
        {
            CallCoin(CoinToCash, CallInCoin, CurBonusCount, type);
        }
        else
        {
            CallCoin(CoinToCash, CallInCoin, CurCashCount, type);
        }
    }

    /// <summary>
    /// Picks the message from the type alone and sends a count of 1 in both branches.
    /// </summary>
    void CallCoin(int coinToCash, int callInCoin, long coin, int type)
    {
        if (type == 2)
        {
            OnCallOutBet(1);
        }
        else
        {
            OnCallInBet(1);
        }
    }

    /// <summary>
    /// Opens the waiting dialog, which ProcessRefreshCash closes when the balance reply arrives.
    /// </summary>
    public void RequestRefreshBalance()
    {
        UIHelper.ShowDialog(UIHelper.S_WAITING_PAGE, false);
        SC_SUBS_REFRESH_BALANCE balance = new SC_SUBS_REFRESH_BALANCE();
        string msg = JsonUtility.ToJson(balance);
        UIHelper.SendGameMessage(NetCmd.CMD_GAME_MESSAGE, GameId, MSG_REFRESH_BALANCE, msg);
    }

    public void OnShowSaveButton()
    {
        mUserBar.ShowSaveButton();
    }

    void ShowAllBetButton()
    {
        mUserBar.ShowBetFoldButton(false, true, true, true);
    }

    /// <summary>
    /// Callback for the call-out confirmation box: closes the box and, on OK, sends a call-out of
    /// 1.
    /// </summary>
    void HandleCallOutBoxResult(MessageResult result)
    {
        UIHelper.HideDialog(Game6.UIGame6Config.S_GAME6_TISHIPAGE);
        if (result == MessageResult.enMessageResult_OK)
        {
            OnCallOutBet(1);
        }
    }

    #endregion

    #region CreateAllCard

    /// <summary>
    /// Maps a card code to its sprite. Codes 1–13, 17–29, 33–45 and 49–61 give numbers 1 to 13 with
    /// the letters D, H, C and S. For example, 50 becomes 2 with S and loads Poker/2S from
    /// Resources. Codes outside these ranges return null without loading.
    /// </summary>
    public static Sprite GetCardSprt(int card)
    {
        int num = 0;
        string shape = string.Empty;
        if (card >= 1 && card <= 13)
        {
            num = card;
            shape = "D";
        }
        else if (card >= 17 && card <= 29)
        {
            num = card - 16;
            shape = "H";
        }
        else if (card >= 33 && card <= 45)
        {
            num = card - 32;
            shape = "C";
        }
        else if (card >= 49 && card <= 61)
        {
            num = card - 48;
            shape = "S";
        }
        if (num == 0 || shape.Length == 0)
        {
            return null;
        }
        return Resources.Load("Poker/" + num + shape, typeof(Sprite)) as Sprite;
    }


    public Sprite[] AllCardsSpt
    {
        get
        {
            return mAllCardsSpt;
        }
    }

    #endregion

    /// <summary>
    /// Exit button and Escape-key handler: records this room for reconnection and asks for
    /// confirmation. Nothing is sent until HandleTipsBoxResult receives OK.
    /// </summary>
    void OnClickExitButton()
    {
        LMMonoSingleton<SoundManager>.GetInstance().PlayGameSound(LMMonoSingleton<LocManager>.GetInstance().GetString(SoundKey.SevenPoker_CLICK));
        LMMonoSingleton<GameManager>.GetInstance().SelectCanReConnectFuntion = ReConnectFunc.enFunc_SevenPage;
        LMMonoSingleton<GameManager>.GetInstance().CurRoomElm = GameId;
        ShowMessageBox(MessageBoxType.enMessageBoxType_OK_CACNEL, LMMonoSingleton<LocManager>.GetInstance().GetString(LocKey.KEY_NOTICE_TITLE), LMMonoSingleton<LocManager>.GetInstance().GetString(LocKey.KEY_ESCAPE_TABLE), new MessageBoxCallback(HandleTipsBoxResult));
    }


    /// <summary>
    /// On OK, records the room for reconnection again, shows the loading page and sends the
    /// back-lobby command as a raw command rather than a game message.
    /// </summary>
    void HandleTipsBoxResult(MessageResult result)
    {
        UIHelper.HideDialog(Game6.UIGame6Config.S_GAME6_TISHIPAGE);
        if (result == MessageResult.enMessageResult_OK)
        {
            LMMonoSingleton<GameManager>.GetInstance().SelectCanReConnectFuntion = ReConnectFunc.enFunc_SevenPage;
            LMMonoSingleton<GameManager>.GetInstance().CurRoomElm = GameId;
            UIHelper.ShowDialog(UIHelper.S_LOADING_PAGE, false);
            ClientProto.CS_CMD_ROOM_BACKLOBBY backLobby = new CS_CMD_ROOM_BACKLOBBY();
            backLobby.cmd = CMD_ROOM_BACKLOBBY;
            string arg = JsonUtility.ToJson(backLobby);
            NetHelper.SendCommand(arg, false);
        }
    }
    /// <summary>
    /// Shows the shared message-box page and opens it with the given callback, but only when the
    /// page has its component.
    /// </summary>
    void ShowMessageBox(MessageBoxType type, string title, string context, MessageBoxCallback cb)
    {
        GameObject obj = UIHelper.ShowDialog(Game6.UIGame6Config.S_GAME6_TISHIPAGE, false);
        Game6.UIGame6TishiPage tipage = obj.GetComponent<Game6.UIGame6TishiPage>();
        if (tipage != null)
        {
            tipage.OpenMessageBox(type, title, context, cb);
        }
    }

    /// <summary>
    /// Stops the result player (unless quit is false), stops every tracked animation coroutine and
    /// clears the shadow bonus. It runs before each new display so old coroutines can't overwrite
    /// it.
    /// </summary>
    void HideAllWinResult(bool quit = true)
    {
        if (mGameResulet != null && quit)
        {
            mGameResulet.Stop();
        }
        // Each handle is cleared after it is stopped, so a later call or ShowAllStop skips it.
        if (WaitAniCor != null)
        {
            StopCoroutine(WaitAniCor);
            WaitAniCor = null;
        }
        if (ShowCardCor != null)
        {
            StopCoroutine(ShowCardCor);
            ShowCardCor = null;
        }
        if (ShowCardCor2 != null)
        {
            StopCoroutine(ShowCardCor2);
            ShowCardCor2 = null;
        }
        if (SelecCardCor != null)
        {
            StopCoroutine(SelecCardCor);
            SelecCardCor = null;
        }
        if (SelecCardCor2 != null)
        {
            StopCoroutine(SelecCardCor2);
            SelecCardCor2 = null;
        }
        if (EndWinCor != null)
        {
            StopCoroutine(EndWinCor);
            EndWinCor = null;
        }
        if (mGameChips != null)
        {
            mGameChips.SetShadowBonusValue(0);
        }
    }

    /// <summary>
    /// Highlights the key cards on both views. The handles let HideAllWinResult stop the highlight.
    /// </summary>
    void SelWinPai(params int[] cards)
    {
        SelecCardCor = StartCoroutine(mCardPoker.SelectWinCard(cards));
        SelecCardCor2 = StartCoroutine(mSprotPoker.SelectWinCard(cards));
    }



    #region RevertGame

    /// <summary>
    /// Game-start message: stores the seat, credit and game id. waitStart shows the waiting
    /// animation with the credit shown as 0. waitBet_1 shows the betting controls. Any other status
    /// rebuilds the whole room from lobby data.
    /// </summary>
    void ProcessGameStatus(SC_SUBS_GAME_START msg)
    {
        CurPlayerInfo = msg.nowPlayer;
        CurBonusCount = msg.nowPlayer.totalJetton;
        GameUniqueId = msg.gameUniqueId;
        mGameChips.SetChipsPrize(msg.murniWinGet);
        if (msg.gameStatus == UIGame6Chips.enGameState.waitStart)
        {
            ShowWaitStart();
            mGameChips.SetTFCrditValue(0, false, true, false, 0, -1, false);
        }
        else if (msg.gameStatus == UIGame6Chips.enGameState.waitBet_1)
        {
            IsStart = true;
            ShowWaitBet();
        }
        else
        {
            IsStart = true;
            CurPlayerInfo = msg.nowPlayer;
            RefreshRoom();
        }
    }

    /// <summary>
    /// Plays win stages one after another in this order: jackpot, full, murni, shadow, then plain
    /// win. Before each next stage it waits for the duration returned by that stage's chip
    /// animation. A stage with a zero amount is skipped.
    /// </summary>
    IEnumerator IepPlayResult(SC_SUBS_COMP_CARDS_RES result)
    {
        float nowTime;
        float endTime;
        // The jackpot stage folds winJetton into its amount and zeroes winJetton on the message,
        // so the plain-win stage is skipped afterwards. A card type of 0 is treated as 1, and each
        // type maps to 10 minus itself; type 3, for example, gives 7.
        if (result.nowPlayer.jpWin > 0)
        {
            print("jppy win");
            result.cardType = result.cardType == 0 ? 1 : result.cardType;
            UIGame6Chips.enJoppyType curend = (UIGame6Chips.enJoppyType)(10 - result.cardType);
            UIGame6Chips.enJoppyType curstart = (UIGame6Chips.enJoppyType)(10 - result.jPCardType);
            nowTime = mGameChips.EndJappyWin(curend, curstart, result.nowPlayer.jpWin + result.nowPlayer.winJetton);
            result.nowPlayer.winJetton = 0;
            yield return new WaitForSeconds(nowTime);
        }
        if (result.nowPlayer.fullWin > 0)
        {
            mCardPoker.ShowFulWin();
            mSprotPoker.ShowFulWin();
            endTime = mGameChips.EndFullWIn(result.nowPlayer.fullWin);
            yield return new WaitForSeconds(endTime);
        }
        if (result.nowPlayer.murniWin > 0)
        {
            mCardPoker.ShowWinImg();
            mSprotPoker.ShowWinImg();
            endTime = mGameChips.EndMurinWin(result.nowPlayer.murniWin, result.cardType, result.nowPlayer.winJetton);
            yield return new WaitForSeconds(endTime);
        }
        if (result.nowPlayer.shadowWin > 0)
        {
            endTime = mGameChips.EndShadowWin(result.nowPlayer.shadowWin);
            yield return new WaitForSeconds(endTime);
        }
        if (result.nowPlayer.winJetton > 0)
        {
            endTime = mGameChips.EndOnlyWin(result.nowPlayer.winJetton, result.cardType);
            yield return new WaitForSeconds(endTime);
        }
        yield return null;
    }

    /// <summary>
    /// Every frame, Escape opens the exit confirmation. Off Windows, an accelerometer x beyond ±0.8
    /// switches to the vertical layout and a y beyond ±0.8 to the horizontal one; when both hold,
    /// horizontal is applied last. The frame ends by syncing background music with effect audio.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnClickExitButton();
        }
        if (Application.platform != RuntimePlatform.WindowsPlayer && Application.platform != RuntimePlatform.WindowsEditor)
        {
            if (Input.acceleration.x >= 0.8f || Input.acceleration.x <= -0.8f)
            {
                LMMonoSingleton<Game6.UIGame6PositionChange>.GetInstance().UIPositionChange(Game6.UIGame6PositionChange.enPositionType.VerticalScreen);
            }

            if (Input.acceleration.y >= 0.8f || Input.acceleration.y <= -0.8f)
            {
                LMMonoSingleton<Game6.UIGame6PositionChange>.GetInstance().UIPositionChange(Game6.UIGame6PositionChange.enPositionType.HorizontalScreen);
            }
        }

        SoundRestart();
    }

    #endregion



    /// <summary>
    /// Room data event: rebuilds everything from the lobby's room-enter body.
    /// </summary>
    void HandleUpdateRoomDataEvent(int key, object param)
    {
        UnityEngine.Debug.Log("==========HandleUpdateRoomDataEvent=========");
        RefreshRoom();
    }

    /// <summary>
    /// Room element event. On a reconnect whose stored sequence is non-zero and equals LogicSeq,
    /// that data has already been applied, so the rebuild is skipped. In every other case the room
    /// is rebuilt.
    /// </summary>
    void HandleUpdateRoomElementDataEvent(int key, object param)
    {
        SC_CMD_ROOM_ENTER_body entctx = LMMonoSingleton<LobbyManager>.GetInstance().GetRoomEnterBody();
        if (entctx == null) return;
        if (entctx.isReconnect)
        {
            FixRoomInfo info = entctx.roomInfo;

            PveRoomPoker7Info elemInfo = JsonUtility.FromJson<PveRoomPoker7Info>(info.fixRoomPrivate);

            if (elemInfo.gameStatus.logicSeq != 0 && elemInfo.gameStatus.logicSeq == LogicSeq)
            {
                //已初始化过数据
                return;
            }
        }
        RefreshRoom();
    }


    /// <summary>
    /// Sets the static instance that GetInstance returns. A device not held in portrait is locked
    /// to landscape-left. A portrait device gets auto-rotation limited to the two landscape
    /// orientations.
    /// </summary>
    private void Awake()
    {
        instance = this;
        if (Input.deviceOrientation != DeviceOrientation.Portrait && Input.deviceOrientation != DeviceOrientation.PortraitUpsideDown)
        {
            Screen.orientation = ScreenOrientation.LandscapeLeft;
        }
        else
        {
            Screen.orientation = ScreenOrientation.AutoRotation;
            Screen.autorotateToPortrait = false;
            Screen.autorotateToLandscapeLeft = true;
            Screen.autorotateToLandscapeRight = true;
            Screen.autorotateToPortraitUpsideDown = false;
        }
    }

    /// <summary>
    /// Full rebuild: stops result display, closes dialogs, then reapplies the room-enter body.
    /// </summary>
    void RefreshRoom()
    {
        HideAllWinResult();
        HideAllPanel();
        ExecRoomEnterBody();
    }

    /// <summary>
    /// Rebuilds state from the cached room-enter body and returns quietly when none is cached. The
    /// private room JSON supplies the blind, rates, LogicSeq and the seat, and its game status
    /// decides which controls appear.
    /// </summary>
    void ExecRoomEnterBody()
    {
        SC_CMD_ROOM_ENTER_body entctx = LMMonoSingleton<LobbyManager>.GetInstance().GetRoomEnterBody();
        if (entctx == null)
        {
            return;
        }
        FixRoomInfo info = entctx.roomInfo;
        if (info == null)
        {
            Debug.LogError("RoomInfo is null !!");
        }
        string privateInfo = info.fixRoomPrivate;
        if (privateInfo == null)
        {
            Debug.LogError("fixRoomPrivate is null !!");
        }
        PveRoomPoker7Info roomInfo = JsonUtility.FromJson<PveRoomPoker7Info>(privateInfo);
        Blind = roomInfo.blind;
        CoinToCash = roomInfo.coinToCash;
        CallInCoin = roomInfo.callInCoin;
        LogicSeq = roomInfo.gameStatus.logicSeq;
        CurPlayerInfo = roomInfo.gameStatus.nowPlayer;
        GameUniqueId = roomInfo.gameStatus.gameUniqueId;
        GameId = entctx.gameid;
        RoomId = entctx.roomid;
        CurCard = CurPlayerInfo.holeCards;
        CurBonusCount = CurPlayerInfo.totalJetton;
        // A zero wallet in the seat data falls back to the account coin. For example,
        // allPacketJetton 0 with an account coin of 300 gives a cash count of 300.
        if (CurPlayerInfo.allPacketJetton == 0)
        {
            CurCashCount = LMMonoSingleton<LoginManager>.GetInstance().mAccountBaseInfo.coin;
        }
        else
        {
            CurCashCount = CurPlayerInfo.allPacketJetton;
        }
        // The jackpot list is copied here and later passed to SetJappyValue by ProcessRefreshUI.
        WinGetList = new int[roomInfo.gameStatus.mWinGet.Length];
        for (int i = 0; i < roomInfo.gameStatus.mWinGet.Length; i++)
        {
            WinGetList[i] = roomInfo.gameStatus.mWinGet[i];
        }
        // The bet list is copied only when present; otherwise the previous CurBetPamaters is kept.
        if (roomInfo.gameStatus.nowPlayer.betLists != null)
        {
            CurBetPamaters = new int[roomInfo.gameStatus.nowPlayer.betLists.Length];
            for (int i = 0; i < CurBetPamaters.Length; i++)
            {
                CurBetPamaters[i] = roomInfo.gameStatus.nowPlayer.betLists[i];
            }
        }
        mStopWinButoon.gameObject.SetActive(false);
        mTishiText.gameObject.SetActive(false);
        mViewModeText.gameObject.SetActive(false);
        mRoomIdText.text = LMMonoSingleton<LocManager>.GetInstance().GetString(Game6LocKey.KEY_GAME6_INFO_ROOM) + " " + RoomId;
        mPlayerNameText.text = CurPlayerInfo.playerNickName;
        mUniqueIdText.text = Game6.UIGame6Config.GetPeriodeStr(GameUniqueId);
        // The seated player sees the wallet. An empty seat hides it and shows the hint text.
        // Another player's seat hides it, shows the view-mode text and a playing tip.
        if (CurPlayerInfo.playerid != null && CurPlayerInfo.playerid.CompareTo(LMMonoSingleton<LoginManager>.GetInstance().mAccountBaseInfo.id) == 0)
        {
            mCurGameState = enCurState.Player;
            mGameChips.ShowCash();
        }
        else if (CurPlayerInfo.playerid == null)
        {
            mCurGameState = enCurState.NoPlayer;
            mTishiText.gameObject.SetActive(true);
            mGameChips.HideCash();
        }
        else
        {
            mGameChips.HideCash();
            mCurGameState = enCurState.Watcher;
            mViewModeText.gameObject.SetActive(true);
            ShowTips(LMMonoSingleton<LocManager>.GetInstance().GetString(Game6LocKey.KEY_GAME6_INFO_PALYING));
        }
        mCardPoker.Init(CurPlayerInfo.holeCards, false);
        mSprotPoker.Init(CurPlayerInfo.holeCards, false);
        mGameChips.Init(true);
        mGameChips.SetChipsInfo(roomInfo.gameStatus);
        mGameChips.SetTFBetValue(CoinToCash.ToString());
        mUserBar.Init(mCurGameState, true);
        // Each game status sets button and logo visibility. The two compare states also take cards
        // and credit from gameResult and replay the result: CompareCard through the result player,
        // CompareCard_2 through ProcessDealerCompRes.
        if (roomInfo.gameStatus.gameStatus == UIGame6Chips.enGameState.waitStart)
        {
            IsStart = false;
            ShowWaitAni(new int[0]);
            mGameChips.HideCash();
            mUserBar.ShowCoinButton(false, false, 1);
            mUserBar.ShowBetFoldButton(true, false, false, false);
            mUserBar.ShowFulButton(false);
        }
        else if (roomInfo.gameStatus.gameStatus == UIGame6Chips.enGameState.waitBet_1)
        {
            IsStart = true;
            mUserBar.ShowCoinButton(false, true, 2);
            mUserBar.ShowBetFoldButton(false, true, true, false);
            mUserBar.ShowFulButton(true);
            mCardPoker.ShowLogo(true);
            mSprotPoker.ShowLogo(true);
        }
        else if (roomInfo.gameStatus.gameStatus == UIGame6Chips.enGameState.CompareCard)
        {
            CurCard = roomInfo.gameStatus.gameResult.cardList;
            CurBonusCount = roomInfo.gameStatus.gameResult.nowPlayer.totalJetton;
            mUserBar.ShowCoinButton(false, false, 3);
            SC_SUBS_GAME_STATUS status = roomInfo.gameStatus;
            mGameChips.SetChipsCount(UIGame6Chips.enGameState.waitBet_3, false, status.nowPlayer.betLists);
            mGameChips.SetTFCrditValue(status.gameResult.nowPlayer.totalJetton, false, true, false, 0, -1, false);
            ShowCardResult(status.gameResult, true);
        }
        else if (roomInfo.gameStatus.gameStatus == UIGame6Chips.enGameState.CompareCard_2)
        {
            CurCard = roomInfo.gameStatus.gameResult.cardList;
            CurBonusCount = roomInfo.gameStatus.gameResult.nowPlayer.totalJetton;
            mUserBar.ShowCoinButton(false, false, 3);
            SC_SUBS_GAME_STATUS status = roomInfo.gameStatus;
            mGameChips.SetChipsCount(UIGame6Chips.enGameState.waitBet_3, false, status.nowPlayer.betLists);
            mGameChips.SetTFCrditValue(status.gameResult.nowPlayer.totalJetton, false, true, false, 0, -1, false);
            ProcessDealerCompRes(status.gameResult);
        }
        else
        {
            IsStart = true;
            mUserBar.ShowCoinButton(false, false, 3);
            mUserBar.ShowBFButton();
            mUserBar.ShowFulButton(false);
        }
        // The reconnect flag is cleared after the tip, so later room element events rebuild
        // normally instead of being compared by sequence.
        if (entctx.isReconnect)
        {
            ShowTips(LMMonoSingleton<LocManager>.GetInstance().GetString(Game6LocKey.KEY_GAME6_REVERT_OVER));
            entctx.isReconnect = false;
        }
        // An empty seat takes the full value from the game status; an occupied one takes it from
        // the seat.
        if (CurPlayerInfo.playerid == null)
        {
            SetFulValue(roomInfo.gameStatus.fullSet);
        }
        else
        {
            SetFulValue(CurPlayerInfo.fullSet);
        }
    }

    /// <summary>
    /// Any open tips page is closed first, so the new text replaces it rather than stacking.
    /// </summary>
    public void ShowTips(string tips)
    {
        UIHelper.HideDialog(Game6.UIGame6Config.S_GAME6_TIPSPAGE);
        GameObject obj = UIHelper.ShowDialog(Game6.UIGame6Config.S_GAME6_TIPSPAGE, false);
        if (obj != null)
        {
            Game6.UIGame6TipsPage tipsPage = obj.GetComponent<Game6.UIGame6TipsPage>();
            if (tipsPage != null)
            {
                tipsPage.OpenTipsPage(tips);
            }
        }
    }

    /// <summary>
    /// Puts server-given cards on both views, then sets the bet/fold buttons with the first flag
    /// off and the other three on.
    /// </summary>
    void ShowPokerFromServer(params int[] cardList)
    {
        HideAllWinResult();
        mCardPoker.GetPokerFromServer(cardList, true);
        mSprotPoker.GetPokerFromServer(cardList, true);
        mUserBar.ShowBetFoldButton(false, true, true, true);
        mUserBar.ShowFulButton(false);
    }

    /// <summary>
    /// Full-set reply: closes the loading and edit dialogs and stores the accepted value.
    /// </summary>
    void ProcessSetFull(SC_SUBS_SET_FULL result)
    {
        UIHelper.HideDialog(UIHelper.S_LOADING_PAGE);
        UIHelper.HideDialog(Game6.UIGame6Config.S_GAME6_EDITFULPAGE);
        SetFulValue(result.card);
    }

    /// <summary>
    /// Waiting-for-start layout: silences game sounds, resets the UI from CurPlayerInfo and starts
    /// the waiting animation with the fixed list.
    /// </summary>
    void ShowWaitStart()
    {
        LMMonoSingleton<SoundManager>.GetInstance().StopGameSound();
        ProcessRefreshUI();
        ShowWaitAni(new int[0]);
        mUserBar.ShowCoinButton(false, false, 1);
        mUserBar.ShowBetFoldButton(true, false, false, false);
        mUserBar.ShowFulButton(false);
    }
    /// <summary>
    /// Waiting-for-bet layout: shows the credit from CurBonusCount, enables the betting and full
    /// buttons, shows both logos and clears the shadow bonus.
    /// </summary>
    void ShowWaitBet()
    {
        LMMonoSingleton<SoundManager>.GetInstance().StopGameSound();
        ProcessRefreshUI();
        mGameChips.SetTFCrditValue(CurBonusCount, false, true, false, 0, -1, false);
        mUserBar.SetGameStart();
        mUserBar.ShowCoinButton(false, true, 2);
        mUserBar.ShowBetFoldButton(false, true, true, false);
        mUserBar.ShowFulButton(true);
        mCardPoker.ShowLogo(true);
        mSprotPoker.ShowLogo(true);
        mGameChips.SetShadowBonusValue(0);
    }

    /// <summary>
    /// Resets the shared UI from CurPlayerInfo, GameUniqueId, RoomId and WinGetList. The role check
    /// expects CurPlayerInfo.playerid to be non-null.
    /// </summary>
    void ProcessRefreshUI()
    {
        HideAllWinResult();
        HideAllPanel();
        mStopWinButoon.gameObject.SetActive(false);
        IsCountWin = false;
        mTishiText.gameObject.SetActive(false);
        CurCard = CurPlayerInfo.holeCards;
        mRoomIdText.text = LMMonoSingleton<LocManager>.GetInstance().GetString(Game6LocKey.KEY_GAME6_INFO_ROOM) + " " + RoomId;
        mPlayerNameText.text = CurPlayerInfo.playerNickName;
        mUniqueIdText.text = Game6.UIGame6Config.GetPeriodeStr(GameUniqueId);
        if (CurPlayerInfo.playerid.CompareTo(LMMonoSingleton<LoginManager>.GetInstance().mAccountBaseInfo.id) == 0)
        {
            mCurGameState = enCurState.Player;
            mViewModeText.gameObject.SetActive(false);
        }
        else
        {
            mCurGameState = enCurState.Watcher;
            mViewModeText.gameObject.SetActive(true);
        }
        mGameChips.SetJappyValue(WinGetList);
        mCardPoker.Init(CurPlayerInfo.holeCards, false);
        mSprotPoker.Init(CurPlayerInfo.holeCards, false);
        mGameChips.Init(true);
        mUserBar.Init(mCurGameState, true);
        SetFulValue(CurPlayerInfo.fullSet);
    }


    /// <summary>
    /// Dealer compare result. Unlike ShowCardResult, it adds the win total to the current credit.
    /// It marks the result counted, draws the final state at once and then plays the staged
    /// animation in IepPlayResult. The stop-win button appears only for the seated player.
    /// </summary>
    void ProcessDealerCompRes(SC_SUBS_COMP_CARDS_RES msg)
    {
        if (mCurGameState == enCurState.Player)
        {
            mStopWinButoon.gameObject.SetActive(true);
        }

        HideAllWinResult();
        HideAllPanel();
        LMMonoSingleton<SoundManager>.GetInstance().StopGameSound();
        mUserBar.ShowFulButton(false);

        IsStart = false;

        long totalWin =
            msg.nowPlayer.jpWin +
            msg.nowPlayer.murniWin +
            msg.nowPlayer.winJetton +
            msg.nowPlayer.fullWin +
            msg.nowPlayer.shadowWin;

        // For example, a credit of 500 with a win total of 50 becomes 550.
        CurBonusCount = CurBonusCount + totalWin;

        IsCountWin = true;
        mGameChips.Init(false);
        mGameChips.SetChipsCount(UIGame6Chips.enGameState.sendCard_4, false, CurBetPamaters);
        mUserBar.Init(enCurState.Watcher, false);
        mCardPoker.StopCardAnimator();
        mSprotPoker.StopCardAnimator();
        mCardPoker.ShowLastThreeCard(false);
        mSprotPoker.ShowLastThreeCard(false);
        SelWinPai(msg.ShowKeyCard);
        mUserBar.ShowBetFoldButton(false, false, false, false);
        if (msg.nowPlayer.jpWin > 0)
        {
            // The jackpot and red-value highlights use 10 minus cardType, the same mapping as
            // IepPlayResult.
            mGameChips.SetJappyValue(10 - msg.cardType);
        }
        if (msg.nowPlayer.shadowWin > 0)
        {
            mGameChips.SetShadowBonusValue(msg.nowPlayer.shadowWin);
        }
        if (msg.nowPlayer.murniWin > 0)
        {
            mGameChips.SetMurinWin(msg.nowPlayer.murniWin, msg.cardType, msg.nowPlayer.winJetton);
        }
        if (msg.nowPlayer.winJetton > 0)
        {
            mGameChips.SetValueRed(10 - msg.cardType, msg.nowPlayer.winJetton);
        }
        LMMonoSingleton<SoundManager>.GetInstance().StopGameSound();
        // Game sounds are stopped again right before the win sound, so the win sound doesn't mix
        // with earlier sounds.
        ShowPaiFullType(totalWin);
        EndWinCor = StartCoroutine(IepPlayResult(msg));
    }


    void OnBankWinJetton()
    {

    }

    void ShowChips(params int[] chips)
    {

    }

    //点击我的银行
    void OnOptBankInGameBtn()
    {
        LMMonoSingleton<SoundManager>.GetInstance().PlayGameSound(LMMonoSingleton<LocManager>.GetInstance().GetString(SoundKey.SevenPoker_CLICK));
        print("cashier button click");


        // Builds other than the live app id, and all Windows players, open the regular bank page;
        // only the live app on other platforms opens the Gartaro page.
        if (Application.identifier != LoginManager.NORMAL_APP_LIVE_ID || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            GameObject bankPageObj = UIHelper.ShowDialog(UIHelper.GetBankPageName(), false);
            if (bankPageObj != null)
            {

                // With IsBankRequireRule set, the vertical bank page component is used and
                // receives an extra false argument; otherwise the standard bank page is opened.
                if (LoginManager.IsBankRequireRule)
                {
                    UIBankPageForVertical bankPage = bankPageObj.GetComponent<UIBankPageForVertical>();
                    if (bankPage != null)
                    {
                        bankPage.OpenBankPage(true, false, RoomId, false);
                    }

                }
                else
                {
                    UIBankPage bankPage = bankPageObj.GetComponent<UIBankPage>();
                    if (bankPage != null)
                    {
                        bankPage.OpenBankPage(true, false, RoomId);
                    }
                }
            }
        }
        else
        {
            GameObject bankPageObj = UIHelper.ShowDialog(UIHelper.GetBankGartaroPageName(), false);
            if (bankPageObj != null)
            {
                UIBankGartaroPage gartarelpage = bankPageObj.GetComponent<UIBankGartaroPage>();

                if (gartarelpage != null)
                {
                    gartarelpage.OpenBankPage(true, false, RoomId);
                }
            }
        }
    }
    /// <summary>
    /// Maps jackpot code strings to types. "ROYAL", "STR" and "4K" also match with an m prefix, and
    /// these three and "5K" also match with an f suffix. For example, "m4Kf" gives FourOfKind; an
    /// unmatched or empty string does nothing.
    /// </summary>
    internal void SetJappyBonus(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return;
        }
        if (str.CompareTo("mROYAL") == 0 || str.CompareTo("mROYALf") == 0 || str.CompareTo("ROYAL") == 0 || str.CompareTo("ROYALf") == 0)
        {
            SetJappyBonus(UIGame6Chips.enJoppyType.RoyalFlush);
        }
        else if (str.CompareTo("5K") == 0 || str.CompareTo("5Kf") == 0)
        {
            SetJappyBonus(UIGame6Chips.enJoppyType.FiveOfKind);
        }
        else if (str.CompareTo("mSTR") == 0 || str.CompareTo("mSTRf") == 0 || str.CompareTo("STR") == 0 || str.CompareTo("STRf") == 0)
        {
            SetJappyBonus(UIGame6Chips.enJoppyType.StraightFlush);
        }
        else if (str.CompareTo("m4K") == 0 || str.CompareTo("m4Kf") == 0 || str.CompareTo("4K") == 0 || str.CompareTo("4Kf") == 0)
        {
            SetJappyBonus(UIGame6Chips.enJoppyType.FourOfKind);
        }
    }

    /// <summary>
    /// Turns 0 into 1 before storing and displaying: 0 shows as 1, and 5 stays 5.
    /// </summary>
    void SetFulValue(int ful)
    {
        ful = ful == 0 ? 1 : ful;
        CurFulVal = ful;
        mGameChips.SetFulShow(ful);
    }

    /// <summary>
    /// Full-win callback from the result player: plays the gold sound, marks both views and sets
    /// the chip display.
    /// </summary>
    void ShowFull(long win)
    {
        LMMonoSingleton<SoundManager>.GetInstance().PlayGameSound(LMMonoSingleton<LocManager>.GetInstance().GetString(SoundKey.SevenPoker_FUL_GOLD));
        mCardPoker.ShowFulWin();
        mSprotPoker.ShowFulWin();
        mGameChips.SetFullWin(win);
    }

    void ShowShadow(long win)
    {
        mGameChips.SetShadowWin(win);
    }
    void ShowMurinWin(long murniWin, int cardType, long win)
    {
        mCardPoker.ShowWinImg();
        mSprotPoker.ShowWinImg();
        mGameChips.SetMurinWin(murniWin, cardType, win);
    }
    /// <summary>
    /// Jackpot callback. Types map to 10 minus their value, with 0 treated as 1. The effect clip
    /// for the starting type plays when the chip jackpot animation calls back.
    /// </summary>
    void ShowJappyWin(int cardType, int jpCardType, long win)
    {
        mCardPoker.ShowWinImg();
        mSprotPoker.ShowWinImg();
        print("jppy win");
        cardType = cardType == 0 ? 1 : cardType;
        UIGame6Chips.enJoppyType curend = (UIGame6Chips.enJoppyType)(10 - cardType);
        UIGame6Chips.enJoppyType curstart = (UIGame6Chips.enJoppyType)(10 - jpCardType);
        mGameChips.PlayJappyBonus(curend, curstart, win, () =>
        {
            SetJappyBonus(curstart);
        }
        );
    }
    /// <summary>
    /// Plain-win callback. realWinPai 10 plays the ROYALFLUSH card-type sound, 9 the 5OFKIND one, 8
    /// STRAIGHTFLUSH and 7 4OFKIND; other values play none. The same 10 - realWinPai value then
    /// selects the effect clip and the chip display.
    /// </summary>
    void ShowWin(long win, int realWinPai)
    {
        if (10 - realWinPai == 0)
        {
            LMMonoSingleton<SoundManager>.GetInstance().PlayGameSound(LMMonoSingleton<LocManager>.GetInstance().GetString(SoundKey.SevenPoker_CARDTYPE_ROYALFLUSH));
        }
        else if (10 - realWinPai == 1)
        {
            LMMonoSingleton<SoundManager>.GetInstance().PlayGameSound(LMMonoSingleton<LocManager>.GetInstance().GetString(SoundKey.SevenPoker_CARDTYPE_5OFKIND));
        }
        else if (10 - realWinPai == 2)
        {
            LMMonoSingleton<SoundManager>.GetInstance().PlayGameSound(LMMonoSingleton<LocManager>.GetInstance().GetString(SoundKey.SevenPoker_CARDTYPE_STRAIGHTFLUSH));
        }
        else if (10 - realWinPai == 3)
        {
            LMMonoSingleton<SoundManager>.GetInstance().PlayGameSound(LMMonoSingleton<LocManager>.GetInstance().GetString(SoundKey.SevenPoker_CARDTYPE_4OFKIND));
        }
        SetJappyBonus((UIGame6Chips.enJoppyType)(10 - realWinPai));
        mGameChips.SetOnlyWin(win, realWinPai);
    }
    /// <summary>
    /// Totals above 100000 get the big-win sound; 100000 or less gets the normal one.
    /// </summary>
    void ShowPaiFullType(long allRes)
    {
        if (allRes > 100000)
        {
            LMMonoSingleton<SoundManager>.GetInstance().PlayGameSound(LMMonoSingleton<LocManager>.GetInstance().GetString(SoundKey.SevenPoker_GAME_WIN_BIG));
        }
        else
        {
            LMMonoSingleton<SoundManager>.GetInstance().PlayGameSound(LMMonoSingleton<LocManager>.GetInstance().GetString(SoundKey.SevenPoker_GAME_WIN));
        }
    }


    /// <summary>
    /// Opens the full editor with the current value. Opt2 sends a chosen value as MSG_SET_FULL, and
    /// ProcessSetFull stores the reply.
    /// </summary>
    void OpenEidtFUL()
    {
        GameObject editPageObj = UIHelper.ShowDialog(Game6.UIGame6Config.S_GAME6_EDITFULPAGE, false);
        if (editPageObj != null)
        {
            Game6.UIGame6EditFULPage editPage = editPageObj.GetComponent<Game6.UIGame6EditFULPage>();
            if (editPage != null)
            {
                editPage.OpenEidtFULPage(CurFulVal);
            }
        }
    }

    /// <summary>
    /// Requests a new full value. The display changes only when the MSG_SET_FULL reply reaches
    /// ProcessSetFull.
    /// </summary>
    public void Opt2(int ful)
    {
        CS_SUBS_SET_FULL full = new CS_SUBS_SET_FULL();
        full.card = ful;
        string msg = JsonUtility.ToJson(full);
        UIHelper.SendGameMessage(NetCmd.CMD_GAME_MESSAGE, GameId, MSG_SET_FULL, msg);
    }


    #region Sound

    /// <summary>
    /// Runs every frame. With effects on, background music is paused while an effect clip plays and
    /// resumed when it ends. With effects off, music is resumed whenever it has stopped.
    /// </summary>
    void SoundRestart()
    {
        if (mEffectAudioSource == null)
        {
            return;
        }
        if (IsPlayBGEffectSound)
        {
            if (mEffectAudioSource.isPlaying)
            {
                if (LMMonoSingleton<SoundManager>.GetInstance().IsMusicPlaying() == true)
                {
                    LMMonoSingleton<SoundManager>.GetInstance().PauseMusic();
                }
            }
            else
            {
                if (LMMonoSingleton<SoundManager>.GetInstance().IsMusicPlaying() == false)
                {
                    LMMonoSingleton<SoundManager>.GetInstance().ResumeMusic();
                }
            }
        }
        else
        {
            if (LMMonoSingleton<SoundManager>.GetInstance().IsMusicPlaying() == false)
            {
                LMMonoSingleton<SoundManager>.GetInstance().ResumeMusic();
            }
        }
    }

    /// <summary>
    /// Stops and clears the effect clip and resumes background music.
    /// </summary>
    void StopSound()
    {
        LMMonoSingleton<SoundManager>.GetInstance().ResumeMusic();
        mEffectAudioSource.Stop();
        mEffectAudioSource.clip = null;
    }

    /// <summary>
    /// Assigns and plays an effect clip. Music pauses only when effects are on, because with
    /// effects off the source is muted and pausing would leave silence.
    /// </summary>
    void PlayAudio(AudioClip clip)
    {
        if (IsPlayBGEffectSound)
        {
            LMMonoSingleton<SoundManager>.GetInstance().PauseMusic();
        }
        mEffectAudioSource.clip = clip;
        mEffectAudioSource.Play();
    }

    /// <summary>
    /// Plays a clip for each of the four jackpot types; any other type plays nothing.
    /// </summary>
    void SetJappyBonus(UIGame6Chips.enJoppyType jappyType)
    {
        if (jappyType == UIGame6Chips.enJoppyType.RoyalFlush)
        {
            PlayAudio(mRoyalFlushAudioClip);
        }
        else if (jappyType == UIGame6Chips.enJoppyType.FiveOfKind)
        {
            PlayAudio(m5kAudioClip);
        }
        else if (jappyType == UIGame6Chips.enJoppyType.StraightFlush)
        {
            PlayAudio(mStrFlushAudioClip);
        }
        else if (jappyType == UIGame6Chips.enJoppyType.FourOfKind)
        {
            PlayAudio(m4kAudioClip);
        }        
    }

    #endregion

    void OnRulerButton()
    {
        UIHelper.ShowDialog(Game6.UIGame6Config.S_GAME6_RULERPAGE, false);
    }
    /// <summary>
    /// Switches between the two poker roots and sets the sprite of the button's second Image to the
    /// one for the mode now shown.
    /// </summary>
    void OnSprotButton()
    {
        if (CurGameType == emGameType.CARD)
        {
            mSprotPokerRoot.SetActive(true);
            mCardPokerRoot.SetActive(false);
            mSprotButton.transform.GetComponentsInChildren<Image>()[1].sprite = mLYMBtnCardSpt;
            CurGameType = emGameType.SPROT;

        }
        else if (CurGameType == emGameType.SPROT)
        {
            mSprotPokerRoot.SetActive(false);
            mCardPokerRoot.SetActive(true);
            mSprotButton.transform.GetComponentsInChildren<Image>()[1].sprite = mLYMBtnManSpt;
            CurGameType = emGameType.CARD;
        }
    }

    /// <summary>
    /// Toggles effect audio. Muting swaps the icon and resumes music if a clip is playing; unmuting
    /// swaps the icon back and pauses music over a playing clip.
    /// </summary>
    void OnWinEffectButton()
    {
        if (IsPlayBGEffectSound)
        {
            IsPlayBGEffectSound = false;
            mWinEffectButton.GetComponentsInChildren<Image>()[1].sprite = mWinEffectBGMuteSprite;
            mEffectAudioSource.mute = true;
            if (mEffectAudioSource.isPlaying)
            {
                LMMonoSingleton<SoundManager>.GetInstance().ResumeMusic();
            }
        }
        else {
            IsPlayBGEffectSound = true;
            mWinEffectButton.GetComponentsInChildren<Image>()[1].sprite = mWinEffectBGPlaySprite;
            mEffectAudioSource.mute = false;
            if (mEffectAudioSource.isPlaying)
            {
                LMMonoSingleton<SoundManager>.GetInstance().PauseMusic();
            }
        }
    }
    /// <summary>
    /// Fills the sprites for a card in the alternate view from the index tables. An out-of-range
    /// index leaves that output null, while textcolor comes straight from the config.
    /// </summary>
    public void GetPokerManColor(int card, out Sprite slot, out Sprite num, out Color textcolor)
    {
        slot = null;
        num = null;
        int numIndex, manIndex;
        Game6.UIGame6Config.GetSportModeImage(card, out numIndex, out manIndex, out textcolor);
        if (0 <= numIndex && numIndex < mLYMNumAry.Length)
        {
            num = mLYMNumAry[numIndex];
        }
        if (0 <= manIndex && manIndex < mLYMManAry.Length)
        {
            slot = mLYMManAry[manIndex];
        }
    }


    #region Cycle



    /// <summary>
    /// Start-up: allows landscape auto-rotation, starts music, registers the three global event
    /// listeners and the button listeners, wires the result player's callbacks, then builds the
    /// room. OnDestroy removes the same listeners.
    /// </summary>
    public void InitGame()
    {
        IsPlayBGEffectSound = true;
        Screen.orientation = ScreenOrientation.AutoRotation;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortraitUpsideDown = false;
        LMMonoSingleton<SoundManager>.GetInstance().PlayMusic(LMMonoSingleton<LocManager>.GetInstance().GetString(SoundKey.SevenPoker_BG), true);
        LMMonoSingleton<SoundManager>.GetInstance().PlayGameSound(LMMonoSingleton<LocManager>.GetInstance().GetString(SoundKey.SevenPoker_GAME_IN));

        LMMonoSingleton<GlobalEventNotify>.GetInstance().AddEventListener(EVENT_ROOM_DATA, HandleUpdateRoomDataEvent);
        LMMonoSingleton<GlobalEventNotify>.GetInstance().AddEventListener(EVENT_GAME_MESSAGE, HandleSCMessage);
        LMMonoSingleton<GlobalEventNotify>.GetInstance().AddEventListener(EVENT_ROOM_ELEMENT, HandleUpdateRoomElementDataEvent);

        AddAllListener();

        mGameResulet.mMurniWin = new UIGame6ResultControl.MurniDelegate(ShowMurinWin);
        mGameResulet.mJpWin = new UIGame6ResultControl.JappyDelegate(ShowJappyWin);
        mGameResulet.mFullWin = new UIGame6ResultControl.WinDelegate(ShowFull);
        mGameResulet.mOnlyWin = new UIGame6ResultControl.OnlyWDelegate(ShowWin);
        mGameResulet.OnShowCard = new UIGame6ResultControl.ShowDelegate(HandleShowCard);
        mGameResulet.mShadowWin = new UIGame6ResultControl.WinDelegate(ShowShadow);
        mCashierButton.gameObject.SetActive(LMMonoSingleton<LoginManager>.GetInstance().useBank);
        // The cashier button is also hidden when the Gartarel bank is in use, whatever useBank
        // says.
        if (LMMonoSingleton<LoginManager>.GetInstance().useBankGartarel)
        {
            mCashierButton.gameObject.SetActive(false);
        }
        // The room is built before the message cache is cleared and the scale tip is shown, since
        // the tip needs CoinToCash. For example, CoinToCash 1000 replaces {CASH} with 1000 and
        // {CHIPS} with 1.
        ExecRoomEnterBody();
        LMMonoSingleton<LobbyManager>.GetInstance().MessageCache.Clear();
        ShowTips(LMMonoSingleton<LocManager>.GetInstance().GetString(Game6LocKey.KEY_GAME6_INFO_SCALE).Replace(INFO_CASH, CoinToCash.ToString()).Replace(INFO_CHIPS, "1"));
        // Set to SPROT so the toggle that follows switches to CARD, showing the card root and the
        // man-mode button sprite.
        CurGameType = emGameType.SPROT;
        OnSprotButton();
    }

    #region InitUI

    /// <summary>
    /// Set in Awake; GetInstance returns null before Awake has run.
    /// </summary>
    static UIGame6Root instance;

    public static UIGame6Root GetInstance()
    {
        return instance;
    }

    public long CurCashCount
    {
        get;
        set;
    }

    /// <summary>
    /// Table credit. Bets need it to reach Blind, and call-in and call-out requests send it.
    /// </summary>
    public long CurBonusCount
    {
        get;
        set;
    }

    public int Blind
    {
        get;
        private set;
    }

    public int CoinToCash
    {
        get;
        private set;
    }

    public int CallInCoin
    {
        get;
        private set;
    }

    /// <summary>
    /// Last accepted server sequence. It is set from room data, adopted from accepted messages,
    /// advanced by AfterSendBet, and set to -1 after a failed check.
    /// </summary>
    public int LogicSeq
    {
        get;
        private set;
    }

    public int GameUniqueId
    {
        get;
        private set;
    }

    public int[] WinGetList
    {
        get;
        private set;
    }

    public int[] CurBetPamaters
    {
        get;
        private set;
    }

    public int[] CurShowCards
    {
        get;
        private set;
    }

    public string GameId
    {
        get;
        private set;
    }

    public string RoomId
    {
        get;
        private set;
    }

    public int GetLogicSeq()
    {
        return LogicSeq;
    }

    /// <summary>
    /// Resumes music and removes the global listeners only when GetInstanceWithoutCreate finds
    /// those singletons. It then removes the button listeners, drops text references and stops
    /// every tracked coroutine.
    /// </summary>
    void OnDestroy()
    {
        if (LMMonoSingleton<SoundManager>.GetInstanceWithoutCreate() != null)
        {
            LMMonoSingleton<SoundManager>.GetInstance().ResumeMusic();
        }

        if (LMMonoSingleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
        {
            LMMonoSingleton<GlobalEventNotify>.GetInstance().RemoveEventListener(EVENT_ROOM_DATA, HandleUpdateRoomDataEvent);
            LMMonoSingleton<GlobalEventNotify>.GetInstance().RemoveEventListener(EVENT_GAME_MESSAGE, HandleSCMessage);
            LMMonoSingleton<GlobalEventNotify>.GetInstance().RemoveEventListener(EVENT_ROOM_ELEMENT, HandleUpdateRoomElementDataEvent);
        }

        HideAllListener();
        ClearTextRefs();
        ShowAllStop();
    }

    /// <summary>
    /// Pairs with HideAllListener, which removes the same six listeners and then nulls each button
    /// field.
    /// </summary>
    void AddAllListener()
    {
        mRulerButton.onClick.AddListener(OnRulerButton);
        mSprotButton.onClick.AddListener(OnSprotButton);
        mWinEffectButton.onClick.AddListener(OnWinEffectButton);
        mExitButton.onClick.AddListener(OnClickExitButton);
        mCashierButton.onClick.AddListener(OnOptBankInGameBtn);
        mStopWinButoon.onClick.AddListener(OnStopWinBtn);
    }

    void HideAllListener()
    {
        mRulerButton.onClick.RemoveListener(OnRulerButton);
        mRulerButton = null;
        mSprotButton.onClick.RemoveListener(OnSprotButton);
        mSprotButton = null;
        mWinEffectButton.onClick.RemoveListener(OnWinEffectButton);
        mWinEffectButton = null;
        mExitButton.onClick.RemoveListener(OnClickExitButton);
        mExitButton = null;
        mCashierButton.onClick.RemoveListener(OnOptBankInGameBtn);
        mCashierButton = null;
        mStopWinButoon.onClick.RemoveListener(OnStopWinBtn);
        mStopWinButoon = null;
    }
    /// <summary>
    /// Stops every tracked coroutine and clears each handle, including those already stopped
    /// elsewhere.
    /// </summary>
    void ShowAllStop()
    {
        mExitAni = null;
        if (WaitAniCor != null)
        {
            StopCoroutine(WaitAniCor);
        }
        WaitAniCor = null;
        if (ShowCardCor != null)
        {
            StopCoroutine(ShowCardCor);
        }
        ShowCardCor = null;
        if (ShowCardCor2 != null)
        {
            StopCoroutine(ShowCardCor2);
        }
        ShowCardCor2 = null;
        if (SelecCardCor != null)
        {
            StopCoroutine(SelecCardCor);
        }
        SelecCardCor = null;
        if (SelecCardCor2 != null)
        {
            StopCoroutine(SelecCardCor2);
        }
        SelecCardCor2 = null;
        if (EndWinCor != null)
        {
            StopCoroutine(EndWinCor);
        }
        EndWinCor = null;
    }
    #endregion


    #endregion

    private void ClearTextRefs()
    {
        mRoomIdText = null;
        mPlayerNameText = null;
        mUniqueIdText = null;
    }

    private void ShowAllNUll()
    {
        mCardPoker = null;
        mSprotPoker = null;
        mGameChips = null;
    }

    /// <summary>
    /// Card-show callback from the result player. It stops animations but leaves the result player
    /// running, since that player is the caller. It then shows the cards, reveals the last three
    /// and highlights the key cards.
    /// </summary>
    void HandleShowCard(int[] cardList, int[] keyCards)
    {
        HideAllWinResult(false);
        mCardPoker.GetPokerFromServer(cardList, false);
        mSprotPoker.GetPokerFromServer(cardList, false);
        mCardPoker.ShowLastThreeCard(true);
        mSprotPoker.ShowLastThreeCard(true);
        SelWinPai(keyCards);
    }
}
