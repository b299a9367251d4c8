// The Game6 table, built by the start's own Screens.StartGame6 and driven by server lines.
using System;
using System.Text.Json;
using ClientProto;
using Poker7Proto;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using St = Game6.UIGame6Chips.enGameState;

/// <summary>
/// The tests share UnityHost's static world and static LoginManager flags, so the collection makes
/// xUnit run them one at a time.
/// </summary>
[Collection("Unity")]
public class Game6Tests : IDisposable
{
    /// <summary>
    /// Paths below the table root, read with Transform.Find; CARD and MAN end in a slash so a child
    /// name can be appended.
    /// </summary>
    const string FUL = "mGameChips/mFulText";
    const string CREDIT = "mGameChips/mCreditText";
    const string WIN = "mGameChips/mWinText";
    const string CASH = "mGameChips/mCashText";
    const string CARD = "mCardPokerRoot/mCardPoker/";
    const string MAN = "mSprotPokerRoot/mSprotPoker/";
    /// <summary>
    /// Each Table call disposes the previous server and starts a new one; Dispose closes the last.
    /// </summary>
    TestServer mSrv;
    UIGame6Root R;

    public Game6Tests()
    {
        // xUnit builds a new instance for each test, so this and Dispose put the static flag back
        // after Cashier_PagePerRuleAppIdAndPlatform sets it true.
        LoginManager.IsBankRequireRule = false;
    }

    public void Dispose()
    {
        LoginManager.IsBankRequireRule = false;
        mSrv?.Dispose();
    }

    /// <summary>
    /// Credit text is expected to show totalJetton 50 and cash text allPacketJetton 900; the first
    /// four hole cards 5, 21, 37 and 53 are the 5 of each suit.
    /// </summary>
    static ChairStatus Seat(string id) => new ChairStatus { playerid = id, playerNickName = "Ann", totalJetton = 50, allPacketJetton = 900, holeCards = new[] { 5, 21, 37, 53, 1, 61, 29 }, betLists = new[] { 1, 2, 0, 0 } };

    /// <summary>
    /// logicSeq 10 is the stored sequence the window tests count from; coinToCash 5 feeds the scale
    /// tip and gameUniqueId 77 the period text.
    /// </summary>
    static PveRoomPoker7Info Room(St st = St.waitBet_1, string id = "u1", int seq = 10) => new PveRoomPoker7Info
    {
        blind = 10,
        coinToCash = 5,
        callInCoin = 100,
        gameStatus = new SC_SUBS_GAME_STATUS { logicSeq = seq, gameStatus = st, gameUniqueId = 77, mWinGet = new[] { 9, 8, 7, 6 }, nowPlayer = Seat(id) }
    };

    /// <summary>
    /// ShowKeyCard holds the first two entries of cardList, so key marks are expected on the first
    /// two cards only; totalJetton 60 is the credit expected after a result.
    /// </summary>
    static SC_SUBS_COMP_CARDS_RES Res(int seq, int type, long win, long full = 0, long shadow = 0, long jp = 0) => new SC_SUBS_COMP_CARDS_RES
    {
        logicSeq = seq,
        cardList = new[] { 2, 18, 34, 50, 3, 19, 35 },
        ShowKeyCard = new[] { 2, 18 },
        cardType = type,
        jPCardType = 10,
        nowPlayer = new ChairStatus { totalJetton = 60, winJetton = win, fullWin = full, shadowWin = shadow, jpWin = jp }
    };

    /// <summary>
    /// Drops the opening brace of the serialized body with Substring(1) and puts a brace plus the
    /// cmd 31 field in front, so a body {"gameid":"6",...} becomes {"cmd":31,"gameid":"6",...}; the
    /// room info travels inside as a separately serialized JSON string.
    /// </summary>
    static string Enter(PveRoomPoker7Info room, bool re = false) => "{\"cmd\":31," + JsonUtility.ToJson(new SC_CMD_ROOM_ENTER_body
    {
        gameid = "6",
        roomid = "101",
        isReconnect = re,
        roomInfo = new FixRoomInfo { fixRoomPrivate = JsonUtility.ToJson(room) }
    }).Substring(1);

    // A fresh world: the start's account signed in, the room-enter reply in, then the start's table.
    UIGame6Root Table(PveRoomPoker7Info room, bool gartarel = false)
    {
        // Reset destroys every object of the previous call, so each Table starts from an empty
        // world and the earlier R is gone.
        UnityHost.Reset();
        mSrv?.Dispose();
        mSrv = new TestServer();
        NetHelper.Connect("127.0.0.1", mSrv.Port);
        Assert.True(mSrv.WaitConnect());
        Screens.SignIn();
        LMMonoSingleton<LoginManager>.GetInstance().useBankGartarel = gartarel;
        // The enter reply is processed in a frame before StartGame6 builds the table from it.
        Line(Enter(room));
        return R = Screens.StartGame6();
    }

    static void Line(string line)
    {
        // Adds the line to LobbyManager's MessageCache and runs one 0.02 s frame, which the tests
        // expect to be enough for it to be handled before the next assertion.
        LMMonoSingleton<LobbyManager>.GetInstance().MessageCache.Add(line);
        UnityHost.RunFrame();
    }

    /// <summary>
    /// mType picks the message and field names the property holding the body; Ful(12, 5), for
    /// example, sends mType 3 with mSet_full holding logicSeq 12 and card 5.
    /// </summary>
    static void Msg(int type, string field, object body) => Line("{\"cmd\":40,\"mType\":" + type + ",\"" + field + "\":" + JsonUtility.ToJson(body) + "}");

    static void Ful(int seq, int card) => Msg(3, "mSet_full", new SC_SUBS_SET_FULL { logicSeq = seq, card = card });

    /// <summary>
    /// The tests expect only replies whose levelPlayerId is this seat, u1, to act.
    /// </summary>
    static void Back(bool ok, string id, long jetton, string reason = "gone") => Msg(13, "mBack_lobby", new SC_SUBS_ROOM_BACKLOBBY { result = ok, levelPlayerId = id, jetton = jetton, reason = reason });

    // The msg of the next game line the client sent, which must be of this type.
    string Sent(int type)
    {
        // WaitLine takes lines in send order; msg comes back as raw JSON text for exact
        // comparison.
        JsonElement e = JsonDocument.Parse(mSrv.WaitLine()).RootElement;
        Assert.Equal(40, e.GetProperty("cmd").GetInt32());
        Assert.Equal(type, e.GetProperty("type").GetInt32());
        return e.GetProperty("msg").GetString();
    }

    // Nothing was sent before this marker line.
    void NoneSent()
    {
        // OnOptSaveBtn is expected to send a type 8 line; since Sent reads in order, any line sent
        // earlier would be read first and fail the type check.
        R.OnOptSaveBtn();
        Sent(8);
    }

    /// <summary>
    /// Find gives null for a missing path, so On and Txt then throw and fail the test rather than
    /// report false.
    /// </summary>
    Transform F(string path) => R.transform.Find(path);
    bool On(string path) => F(path).gameObject.activeSelf;
    string Txt(string path) => F(path).GetComponent<Text>().text;
    string Sprite(string path) => F(path).GetComponent<Image>().sprite?.name;

    static bool Open(string dialog)
    {
        // Dialogs hang under the common UI parent, not the table; a page never created counts as
        // closed, like a hidden one.
        Transform t = UIPrefabLoader.GetCommonUIParent().Find(dialog);
        return t != null && t.gameObject.activeSelf;
    }

    static string DialogText(string path) => UIPrefabLoader.GetCommonUIParent().Find(path).GetComponent<Text>().text;
    static SoundManager Snd => LMMonoSingleton<SoundManager>.GetInstance();
    /// <summary>
    /// The second AudioSource in the sound manager's tree is the one these tests check for game
    /// sounds.
    /// </summary>
    static string GameSound() => Snd.GetComponentsInChildren<AudioSource>()[1].clip.name;

    [Fact]
    public void Enter_ShowsRoomPlayerRoundBalancesCardViewScaleTipCashierBetButtons()
    {
        // waitBet_1 shows only bet button (1), and with no fullSet the ful text is expected at 1.
        Table(Room());
        Assert.Equal("Room 101", Txt("mRoomIdText"));
        Assert.Equal("Ann", Txt("mPlayerNameText"));
        Assert.Equal("Periode 77", Txt("mUniqueIdText"));
        Assert.True(On("mCardPokerRoot"));
        Assert.False(On("mSprotPokerRoot"));
        Assert.Equal("Scale: 1 chip = 5 cash", DialogText("UIGame6TipsPage/mTipsText"));
        Assert.True(On("mCashierButton"));
        Assert.False(On("mUserBar/mBetFoldButtons (0)"));
        Assert.True(On("mUserBar/mBetFoldButtons (1)"));
        Assert.True(On("mUserBar/mFulButton"));
        Assert.True(On(CASH));
        Assert.Equal("900", Txt(CASH));
        Assert.Equal("50", Txt(CREDIT));
        Assert.False(On("mViewModeText"));
        Assert.Equal("1", Txt(FUL));
    }

    [Fact]
    public void ServerMessages_InWindowHandled_OtherReconnectsAndDrops_RoomDataStoredAndRebuilds()
    {
        Table(Room());
        // With stored seq 10 the accepted window runs from 10 to 12: 12 is applied, while 15 is
        // dropped and expected to make the client reconnect.
        Ful(12, 5);
        Assert.Equal("5", Txt(FUL));
        Ful(15, 6);
        Assert.Equal("5", Txt(FUL));
        Assert.True(mSrv.WaitConnect());
        PveRoomPoker7Info room = Room(seq: 20);
        room.gameStatus.nowPlayer.playerNickName = "Bob";
        room.gameStatus.nowPlayer.fullSet = 3;
        // The same enter body sent as cmd 41 is expected to rebuild the table and store seq 20, so
        // 21 then falls in the window.
        Line(Enter(room).Replace("\"cmd\":31", "\"cmd\":41"));
        Assert.Equal("Bob", Txt("mPlayerNameText"));
        Assert.Equal("3", Txt(FUL));
        Ful(21, 8);
        Assert.Equal("8", Txt(FUL));
    }

    [Fact]
    public void Coins_InWhileWaitingStartOutWhileWaitingBet_OneUnitWithBonus_ReplySetsBalances_EmptyPlaysTakeout()
    {
        // In waitStart only coin-in is offered; the request carries nowCoin 50, matching the
        // seat's totalJetton, and one unit as callCoinCount.
        Table(Room(St.waitStart));
        Assert.False(On("mUserBar/mCoinOutButton"));
        Assert.True(UnityHost.Click("mCoinInButton"));
        Assert.Equal("{\"nowCoin\":50,\"callCoinCount\":1}", Sent(1));
        Msg(1, "mCall_in", new SC_SUBS_CALL_IN { logicSeq = 10, nowCoin = 70, allPacketJetton = 880 });
        Assert.Equal("70", Txt(CREDIT));
        Assert.Equal("880", Txt(CASH));
        // The start moves the state to waitBet_1, which swaps coin-in for coin-out.
        Msg(9, "mStart", new SC_SUBS_GAME_START { logicSeq = 11, gameStatus = St.waitBet_1, nowPlayer = Seat("u1") });
        Assert.False(On("mUserBar/mCoinInButton"));
        Assert.True(UnityHost.Click("mCoinOutButton"));
        Assert.Equal("{\"nowCoin\":50,\"callCoinCount\":1}", Sent(2));
        // A reply leaving nowCoin 0 is expected to play the takeout sound.
        Msg(2, "mCall_in", new SC_SUBS_CALL_IN { logicSeq = 11, nowCoin = 0, allPacketJetton = 950 });
        Assert.Equal("Sound/SevenPoker/chips_takeout", GameSound());
    }

    [Fact]
    public void Bet_SendsAndMovesSeq_RefusedBelowBlind_SendBetAlways_ReplyType5ShowsBalances()
    {
        Table(Room());
        // Bet button (1) sends betType 2, hides itself and moves the stored sequence from 10 to
        // 11.
        Assert.True(UnityHost.Click("mBetFoldButtons (1)"));
        Assert.Equal("{\"betType\":2}", Sent(4));
        Assert.False(On("mUserBar/mBetFoldButtons (1)"));
        Ful(13, 6); // stored 11 now, so 13 is in the window
        Assert.Equal("6", Txt(FUL));
        // Credit 5 is below the room's blind of 10, so OnBFBet(2) is expected to refuse and send
        // nothing, while OnSendBet sends regardless.
        Msg(1, "mCall_in", new SC_SUBS_CALL_IN { logicSeq = 13, nowCoin = 5 });
        Assert.False(R.OnBFBet(2));
        NoneSent();
        Assert.True(R.OnSendBet(3));
        Assert.Equal("{\"betType\":3}", Sent(4));
        // A type 5 reply sets credit and cash, shows betLists entry 1, value 4, in chips text (1)
        // and murniWinGet in the prize text.
        Msg(5, "mSend_bet", new SC_SUBS_SEND_BET { betType = 5, betLists = new[] { 3, 4, 0, 0 }, mGameState = 3, totalJetton = 40, allPacketJetton = 700, murniWinGet = 123 });
        Assert.Equal("40", Txt(CREDIT));
        Assert.Equal("700", Txt(CASH));
        Assert.Equal("4", Txt("mGameChips/mChipsTexts (1)"));
        Assert.Equal("123", Txt("mGameChips/mPrizeText"));
    }

    [Fact]
    public void GameStartAndDeal_WaitStartWaitBetOtherRebuilds_HandDealsBothViews()
    {
        Table(Room());
        Msg(9, "mStart", new SC_SUBS_GAME_START { logicSeq = 11, gameStatus = St.waitStart, gameUniqueId = 78, murniWinGet = 5, nowPlayer = Seat("u1") });
        Assert.Equal("Periode 78", Txt("mUniqueIdText"));
        Assert.Equal("5", Txt("mGameChips/mPrizeText"));
        Assert.True(On("mUserBar/mBetFoldButtons (0)"));
        UnityHost.Run(1.05f, 0.05f);
        Assert.False(On(CARD + "mCardImages (1)")); // the wait animation shows one card
        Msg(9, "mStart", new SC_SUBS_GAME_START { logicSeq = 12, gameStatus = St.waitBet_1, nowPlayer = Seat("u1") });
        Assert.True(On("mUserBar/mBetFoldButtons (1)"));
        Assert.True(On("mUserBar/mFulButton"));
        Assert.True(On(CARD + "mLogo"));
        Assert.True(UnityHost.Click("mBetFoldButtons (1)"));
        Sent(4);
        // Forcing Watcher shows that the seven-card hand message switches the table back to Player
        // on its own.
        R.mCurGameState = UIGame6Root.enCurState.Watcher;
        Msg(6, "mSend_hand_card", new SC_SUBS_SEND_HAND_CARD { logicSeq = 14, cardList = new[] { 2, 18, 34, 50, 3, 19, 35 } });
        Assert.Equal(UIGame6Root.enCurState.Player, R.mCurGameState);
        Assert.False(On("mUserBar/mFulButton"));
        Assert.False(On("mUserBar/mBetFoldButtons (1)")); // a full hand brings no bet buttons
        // Seven seconds lets the dealing finish in both views, ending with card (6), value 35, as
        // 3C.
        UnityHost.Run(7f, 0.05f);
        Assert.Equal("Poker/3C", Sprite(CARD + "mCardImages (6)"));
        Assert.Equal("Poker/3C", Sprite(MAN + "mCardImages (6)"));
        Assert.True(On(CARD + "mLastThreeCard"));
        Msg(6, "mSend_hand_card", new SC_SUBS_SEND_HAND_CARD { logicSeq = 15, cardList = new[] { 4, 20, 36 } });
        Assert.True(On("mUserBar/mBetFoldButtons (1)")); // a short one does
        // A start in another state is expected to rebuild the table from the stored room, so the
        // period stays 77 instead of the message's 79.
        Msg(9, "mStart", new SC_SUBS_GAME_START { logicSeq = 16, gameStatus = St.sendCard_4, gameUniqueId = 79, nowPlayer = Seat("u1") });
        Assert.Equal("Periode 77", Txt("mUniqueIdText"));
    }

    [Fact]
    public void ResultAndWin_PartsPlayedThenSave_SaveWinCountsInOrderWithStopButton()
    {
        Table(Room());
        // The full part of 20 is expected first, about two seconds in with the ful sound, then the
        // whole win of 30 two seconds later; saving afterwards sends betType 0.
        Msg(7, "mSend_comp_cards_res", Res(11, 7, 30, full: 20));
        Assert.Equal("Poker/2D", Sprite(CARD + "mCardImages (0)"));
        Assert.True(On(CARD + "mKeyMarks (1)"));
        Assert.False(On(CARD + "mKeyMarks (2)"));
        UnityHost.Run(2.1f, 0.05f);
        Assert.Equal("Sound/SevenPoker/ful_gold", GameSound());
        Assert.True(On(CARD + "mFulWinImg"));
        Assert.Equal("20", Txt(WIN));
        UnityHost.Run(2f, 0.05f);
        Assert.Equal("30", Txt(WIN));
        UnityHost.Run(2f, 0.05f);
        Assert.True(UnityHost.Click("mSaveButton"));
        Assert.Equal("{\"betType\":0}", Sent(8));

        // The save result counts full 20, shadow 5 and win 30 in that order, about 1.6 s apart,
        // with the stop button shown while it counts.
        Msg(8, "mSave_comp_cards_res", Res(12, 7, 30, full: 20, shadow: 5));
        Assert.True(On("mStopWinButoon"));
        Assert.Equal("Sound/SevenPoker/game_win", GameSound());
        Assert.Equal("20", Txt(WIN));
        UnityHost.Run(1.6f, 0.05f);
        Assert.Equal("5", Txt(WIN));
        UnityHost.Run(1.6f, 0.05f);
        Assert.Equal("30", Txt(WIN));
        UnityHost.Run(1.6f, 0.05f);
        Assert.Equal("105", Txt(CREDIT));
    }

    [Fact]
    public void Ful_EditorOpensOnCurrentValue_OkSends_ReplyShowsAndCloses()
    {
        Table(Room());
        Ful(11, 3);
        // The editor opens on the current 3; one press of mAddButton makes it 4, which OK sends as
        // card 4.
        Assert.True(UnityHost.Click("mFulButton"));
        Assert.Equal("3", DialogText("UIGame6EditFULPage/mFulText"));
        UnityHost.Click("mAddButton");
        UnityHost.Click("mOkButton");
        Assert.Equal("{\"card\":4}", Sent(3));
        Ful(12, 4);
        Assert.Equal("4", Txt(FUL));
        Assert.False(Open("UIGame6EditFULPage"));
    }

    [Fact]
    public void StopWin_SentOnlyWhileCountingAndOnlyForThePlayer()
    {
        Table(Room());
        // Taken while hidden: Click only searches active objects, so the test invokes onClick
        // directly to press it.
        Button stop = F("mStopWinButoon").GetComponent<Button>();
        stop.onClick.Invoke();
        NoneSent();
        // A stop is sent, as type 14 with card 0, only while a save result is counting and only
        // for the player.
        Msg(8, "mSave_comp_cards_res", Res(11, 7, 30));
        Assert.True(UnityHost.Click("mStopWinButoon"));
        Assert.Equal("{\"card\":0}", Sent(14));
        R.mCurGameState = UIGame6Root.enCurState.Watcher;
        stop.onClick.Invoke();
        NoneSent();
    }

    [Fact]
    public void Balance_RequestShowsWaitingAndSends_ReplyHidesAndShowsCash()
    {
        Table(Room());
        // The request opens the waiting page and sends type 15; the reply closes it and shows its
        // allPacketJetton as cash.
        R.RequestRefreshBalance();
        Assert.True(Open(UIHelper.S_WAITING_PAGE));
        Sent(15);
        Msg(15, "mRefresh_balance", new SC_SUBS_REFRESH_BALANCE { logicSeq = 10, allPacketJetton = 777 });
        Assert.False(Open(UIHelper.S_WAITING_PAGE));
        Assert.Equal("777", Txt(CASH));
    }

    [Fact]
    public void Leave_ExitAndEscapeConfirm_OkSendsBackLobby_ReplyGoesHome()
    {
        Table(Room());
        Assert.True(UnityHost.Click("mExitButton"));
        Assert.Equal("Sound/SevenPoker/click", GameSound());
        Assert.Equal("Leave the table and go back to the lobby?", DialogText("UIGame6TishiPage/mContentText"));
        Assert.True(UnityHost.Click("mOkButton"));
        Assert.False(Open("UIGame6TishiPage"));
        Assert.True(Open(UIHelper.S_LOADING_PAGE));
        // Leaving is a plain cmd 32 line, not a game line, so it is read with WaitLine instead of
        // Sent.
        Assert.Equal("{\"cmd\":32}", mSrv.WaitLine());
        // RunFrame clears keys at its end, so Escape counts for one frame; it is expected to open
        // the same confirm page, whose cancel sends nothing.
        UnityHost.SetKeyDown(KeyCode.Escape);
        UnityHost.RunFrame();
        Assert.True(UnityHost.Click("mCancelButton"));
        Assert.False(Open("UIGame6TishiPage"));
        NoneSent();
        // This seat's successful reply sets the account coin, goes home, keeps the reason and
        // plays the leaving sound.
        Back(true, "u1", 1234);
        Assert.Equal(1234, LMMonoSingleton<LoginManager>.GetInstance().mAccountBaseInfo.coin);
        Assert.Equal("CStateHome", StateHelper.GetCurStateName());
        Assert.Equal("gone", LMMonoSingleton<LobbyManager>.GetInstance().backReason);
        Assert.Equal("Sound/SevenPoker/game_out", GameSound());
    }

    [Fact]
    public void BankAndRules_CashierOpensBankPageForRoom_RulesOpensRulesPage_EachClosesOnItsButton()
    {
        Table(Room());
        Assert.True(UnityHost.Click("mCashierButton"));
        Assert.Equal("101", DialogText("UIBankPage/mRoomText"));
        // Click presses the first enabled button with that name in any active tree, so
        // mCloseButton reaches whichever page is open.
        Assert.True(UnityHost.Click("mCloseButton"));
        Assert.False(Open("UIBankPage"));
        Assert.True(UnityHost.Click("mRulerButton"));
        Assert.True(Open(Game6.UIGame6Config.S_GAME6_RULERPAGE));
        Assert.True(UnityHost.Click("mCloseButton"));
        Assert.False(Open(Game6.UIGame6Config.S_GAME6_RULERPAGE));
    }

    [Fact]
    public void ViewsAndSound_ViewSwap_EffectPausesMusic_MuteKeepsMusic()
    {
        Table(Room());
        Image icon = F("mSprotButton/Icon").GetComponent<Image>();
        Assert.Equal("mLYMBtnManSpt", icon.sprite.name);
        // The man-view button swaps the two views, and its icon then shows the other view's
        // sprite.
        Assert.True(UnityHost.Click("mSprotButton"));
        Assert.True(On("mSprotPokerRoot"));
        Assert.False(On("mCardPokerRoot"));
        Assert.Equal("mLYMBtnCardSpt", icon.sprite.name);
        UnityHost.Click("mSprotButton");
        Assert.True(On("mCardPokerRoot"));

        AudioSource fx = F("mEffectAudioSource").GetComponent<AudioSource>();
        // cardType 10 plays a win effect about two seconds in, pausing the music until it ends
        // about a second later.
        Msg(7, "mSend_comp_cards_res", Res(11, 10, 30));
        UnityHost.Run(2.1f, 0.05f);
        Assert.True(fx.isPlaying);
        Assert.False(Snd.IsMusicPlaying());
        UnityHost.Run(1.1f, 0.05f);
        Assert.True(Snd.IsMusicPlaying());

        // Muted, the effect still plays but leaves the music running; unmuting while it plays
        // pauses the music again.
        Assert.True(UnityHost.Click("mWinEffectButton"));
        Assert.Equal("mWinEffectBGMuteSprite", F("mWinEffectButton/Icon").GetComponent<Image>().sprite.name);
        Assert.True(fx.mute);
        Msg(7, "mSend_comp_cards_res", Res(12, 10, 30));
        UnityHost.Run(2.1f, 0.05f);
        Assert.True(fx.isPlaying);
        Assert.True(Snd.IsMusicPlaying());
        UnityHost.Click("mWinEffectButton");
        Assert.False(fx.mute);
        Assert.False(Snd.IsMusicPlaying());
    }

    [Fact]
    public void Tilt_XGivesVertical_YGivesHorizontal_WeakOrWindowsKeeps()
    {
        Table(Room());
        var pc = LMMonoSingleton<Game6.UIGame6PositionChange>.GetInstance();
        (float x, float y, RuntimePlatform p, bool vertical)[] steps =
        {
            (-0.8f, 0, RuntimePlatform.LinuxPlayer, true),
            (0.79f, 0.8f, RuntimePlatform.LinuxPlayer, false),
            (0.8f, -0.79f, RuntimePlatform.Android, true),
            (0.79f, 0.79f, RuntimePlatform.Android, true),
            (0, -1, RuntimePlatform.WindowsPlayer, true),
            (0, 1, RuntimePlatform.WindowsEditor, true),
        };
        // Each row starts from the layout the row before left: x of magnitude 0.8 gives vertical,
        // y of 0.8 horizontal, 0.79 on both keeps the last layout, and on Windows player or editor
        // the tilt is ignored.
        foreach (var s in steps)
        {
            UnityHost.SetPlatform(s.p);
            UnityHost.SetAcceleration(new Vector3(s.x, s.y));
            UnityHost.RunFrame();
            Assert.Equal(s.vertical, pc.CurPositionType == Game6.UIGame6PositionChange.enPositionType.VerticalScreen);
            Assert.Equal(s.vertical, pc.transform.Find("mVerticalLayout").gameObject.activeSelf);
        }
    }

    [Fact]
    public void Cards_HandDrawnPerSuitInCardAndManView()
    {
        Table(Room());
        for (int i = 0; i < 4; i++)
        {
            // Card values 16 apart give one suit each: 5D, 5H, 5C, 5S; the man view shows slot i,
            // number sprite (4) for rank 5, red for the first two suits and black for the others.
            Assert.Equal("Poker/5" + "DHCS"[i], Sprite(CARD + "mCardImages (" + i + ")"));
            Assert.Equal("mLYMManAry (" + i + ")", Sprite(MAN + "mSlotImages (" + i + ")"));
            Assert.Equal("mLYMNumAry (4)", Sprite(MAN + "mNumImages (" + i + ")"));
            Assert.Equal(i < 2 ? Color.red : Color.black, F(MAN + "mNumImages (" + i + ")").GetComponent<Image>().color);
        }
    }

    [Fact]
    public void Destroy_ResumesMusic_RemovesListeners_StopsCoroutines()
    {
        Table(Room());
        Text ful = F(FUL).GetComponent<Text>();
        Image card = F(CARD + "mCardImages (6)").GetComponent<Image>();
        Msg(6, "mSend_hand_card", new SC_SUBS_SEND_HAND_CARD { logicSeq = 11, cardList = new[] { 2, 18, 34, 50, 3, 19, 35 } });
        F("mEffectAudioSource").GetComponent<AudioSource>().Play(); // the effect pauses the music
        // Destroy only queues the object; the RunFrame after it destroys the tree, which is
        // expected to resume the paused music.
        UnityEngine.Object.Destroy(R.gameObject);
        UnityHost.RunFrame();
        Assert.True(Snd.IsMusicPlaying());
        // The old Text keeps 1 and card (6) keeps its back sprite, so no message listener or
        // dealing coroutine outlived the table.
        Ful(11, 9);
        Assert.Equal("1", ful.text);
        UnityHost.Run(7f, 0.05f);
        Assert.Equal("mCardBackSprite", card.sprite.name);
    }

    [Fact]
    public void EnterPerStatusAndSeat()
    {
        // Each Table call resets the world, so every block below is a separate entry into a room
        // in the given state.
        Table(Room(St.waitStart));
        Assert.True(On("mUserBar/mBetFoldButtons (0)"));
        Assert.False(On(CASH));
        UnityHost.Run(1.05f, 0.05f);
        Assert.False(On(CARD + "mCardImages (1)"));
        UnityHost.Run(1f, 0.05f);
        Assert.Equal("Poker/1D", Sprite(CARD + "mCardImages (1)"));

        PveRoomPoker7Info room = Room(St.CompareCard);
        room.gameStatus.gameResult = Res(10, 7, 30);
        room.gameStatus.nowPlayer.allPacketJetton = 0;
        Table(room);
        Assert.Equal("100000", Txt(CASH)); // no cash in the room: the account's coin
        Assert.Equal("Poker/2D", Sprite(CARD + "mCardImages (0)"));
        Assert.True(On(CARD + "mKeyMarks (1)"));
        Assert.Equal("60", Txt(CREDIT));
        // The stop button is expected for CompareCard_2 but not CompareCard; the same room object
        // is changed and entered again.
        Assert.False(On("mStopWinButoon"));
        room.gameStatus.gameStatus = St.CompareCard_2;
        Table(room);
        Assert.True(On("mStopWinButoon"));

        Table(Room(St.waitBet_3));
        Assert.True(On("mUserBar/mBetFoldButtons (3)"));
        Assert.False(On("mUserBar/mFulButton"));

        // Another player's seat with useBankGartarel set is expected to be view-only: no cash, ful
        // or cashier.
        Table(Room(St.waitBet_1, "u2"), gartarel: true);
        Assert.True(On("mViewModeText"));
        Assert.False(On(CASH));
        Assert.False(On("mUserBar/mFulButton"));
        Assert.False(On("mCashierButton"));

        // A seat with no player id shows the tishi text, and the game status' fullSet 4 fills the
        // ful text.
        room = Room(St.waitBet_1, null);
        room.gameStatus.fullSet = 4;
        Table(room);
        Assert.True(On("mTishiText"));
        Assert.Equal("4", Txt(FUL));
    }

    [Fact]
    public void LogicSeqWindow_AndReconnectReplySkippedOnlyOnMatchingNonZeroSeq()
    {
        Table(Room());
        // With stored 10, sequences 9 and 13 are dropped and trigger a reconnect seen within 5 s,
        // while 10 and 12 apply and cause none within 300 ms.
        foreach ((int seq, bool ok) in new[] { (9, false), (10, true), (12, true), (13, false) })
        {
            Line(Enter(Room())); // stored 10 again
            Ful(seq, seq);
            Assert.Equal(ok ? seq.ToString() : "1", Txt(FUL));
            Assert.Equal(!ok, mSrv.WaitConnect(ok ? 300 : 5000));
        }
        Line(Enter(Room()));
        Ful(10, 5);
        // A reconnect reply with the same non-zero seq as stored is skipped, so 5 stays; seq 11
        // rebuilds the table to 1 with the reconnect tip; when both are 0 it is not skipped.
        Line(Enter(Room(), true));
        Assert.Equal("5", Txt(FUL));
        Line(Enter(Room(seq: 11), true));
        Assert.Equal("1", Txt(FUL));
        Assert.Equal("Reconnected: the table is restored.", DialogText("UIGame6TipsPage/mTipsText"));
        Line(Enter(Room(seq: 0)));
        Ful(0, 5);
        Line(Enter(Room(seq: 0), true));
        Assert.Equal("1", Txt(FUL));
    }

    [Fact]
    public void GetCardSprt_RangeEdges_AndManColorOutOfRange()
    {
        Table(Room());
        // Each suit is a block of 16 values holding ranks 1 to 13: D from 1, H from 17, C from 33,
        // S from 49; 29 is 16 + 13, so 13H.
        int[] cards = { 1, 13, 17, 29, 33, 45, 49, 61 };
        string[] names = { "1D", "13D", "1H", "13H", "1C", "13C", "1S", "13S" };
        for (int i = 0; i < cards.Length; i++)
        {
            Assert.Equal("Poker/" + names[i], UIGame6Root.GetCardSprt(cards[i]).name);
        }
        // Values between blocks and outside 1 to 61 give no sprite.
        foreach (int c in new[] { -1, 0, 14, 16, 30, 32, 46, 48, 62 })
        {
            Assert.Null(UIGame6Root.GetCardSprt(c));
        }
        // Value 14 is outside every suit, so the man view gets neither slot nor number sprite.
        R.GetPokerManColor(14, out UnityEngine.Sprite slot, out UnityEngine.Sprite num, out Color color);
        Assert.Null(slot);
        Assert.Null(num);
    }

    [Fact]
    public void BackLobby_OtherPlayerFailedFloorAndNotInGame()
    {
        Table(Room());
        UserInfo me = LMMonoSingleton<LoginManager>.GetInstance().mAccountBaseInfo;
        Back(true, "u2", 1);
        Assert.Equal(100000, me.coin);
        Assert.Equal("CStateGame", StateHelper.GetCurStateName());
        UnityHost.Click("mExitButton");
        UnityHost.Click("mOkButton");
        // A failed reply for this seat hides the loading page, shows its reason and keeps the
        // coin.
        Back(false, "u1", 1, "no room");
        Assert.False(Open(UIHelper.S_LOADING_PAGE));
        Assert.Equal("no room", DialogText("UITipsPage/mTipsText"));
        Assert.Equal(100000, me.coin);
        // -999999999 is not stored while -999999998 below is, so the floor lies between them;
        // outside the game state the reply keeps the state.
        Back(true, "u1", -999999999);
        Assert.Equal(100000, me.coin);
        Assert.Equal("CStateHome", StateHelper.GetCurStateName());
        StateHelper.ChangeState("CStateOther", false);
        Back(true, "u1", -999999998);
        Assert.Equal(-999999998, me.coin);
        Assert.Equal("CStateOther", StateHelper.GetCurStateName());
    }

    [Fact]
    public void Cashier_PagePerRuleAppIdAndPlatform()
    {
        Table(Room());
        // The steps build on each other: the rule flag picks the vertical page; with it off, the
        // live app id picks the Gartaro page; Windows player then gives the plain page though the
        // id is still set.
        LoginManager.IsBankRequireRule = true;
        UnityHost.Click("mCashierButton");
        Assert.Equal("101", DialogText("UIBankPageForVertical/mRoomText"));
        LoginManager.IsBankRequireRule = false;
        UnityHost.SetIdentifier(LoginManager.NORMAL_APP_LIVE_ID);
        UnityHost.Click("mCashierButton");
        Assert.Equal("101", DialogText("UIBankGartaroPage/mRoomText"));
        Assert.False(Open("UIBankPage"));
        UnityHost.SetPlatform(RuntimePlatform.WindowsPlayer);
        UnityHost.Click("mCashierButton");
        Assert.Equal("101", DialogText("UIBankPage/mRoomText"));
    }

    [Fact]
    public void WinSoundsPerCardType_JackpotClipByJpCardType_BigWinAbove100000()
    {
        Table(Room());
        AudioSource fx = F("mEffectAudioSource").GetComponent<AudioSource>();
        int seq = 11;
        foreach ((int type, string sound, string clip) in new[] { (6, "game_in", (string)null), (10, "cardtype_royalflush", "mRoyalFlushAudioClip"), (9, "cardtype_5ofkind", "m5kAudioClip"), (8, "cardtype_straightflush", "mStrFlushAudioClip"), (7, "cardtype_4ofkind", "m4kAudioClip") })
        {
            Msg(7, "mSend_comp_cards_res", Res(seq++, type, 30));
            UnityHost.Run(2.1f, 0.05f);
            Assert.Equal("Sound/SevenPoker/" + sound, GameSound());
            Assert.Equal(clip, fx.clip?.name);
        }
        // A jackpot of 100 adds to the win of 30, giving 130, marks jackpot text (1) red and later
        // plays the clip for jPCardType 10 rather than cardType 9.
        Msg(7, "mSend_comp_cards_res", Res(seq++, 9, 30, jp: 100));
        UnityHost.Run(2.1f, 0.05f);
        Assert.Equal("130", Txt(WIN));
        Assert.Equal(Color.red, F("mGameChips/mJappyTexts (1)").GetComponent<Text>().color);
        UnityHost.Run(2.1f, 0.05f);
        Assert.Equal("mRoyalFlushAudioClip", fx.clip.name);
        Msg(8, "mSave_comp_cards_res", Res(seq++, 7, 100000));
        Assert.Equal("Sound/SevenPoker/game_win", GameSound());
        // The big-win sound starts above 100000; exactly 100000 plays the ordinary win sound.
        Msg(8, "mSave_comp_cards_res", Res(seq++, 7, 100001));
        Assert.Equal("Sound/SevenPoker/game_win_big", GameSound());
    }
}
