/*
 * Checks the point game's seat component UIPointPlayer, and the table root RootForPointGame,
 * through the Unity test host. The constructor resets the host for each test. Root queues a
 * room-enter reply and runs a frame before building the table, so the seats are made after that
 * room data is handled. Seat creates a lone seat under its scene name and sets its mode. Each seat
 * holds a game view (GAME) and a watch view (WATCH). The tests check that calls reach the view
 * that matches the mode, and which empty-chair panel shows when no member sits.
 */
using System.Linq;
using System.Reflection;
using System.Text.Json;
using ClientProto;
using DominoProto;
using PointGame;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[Collection("Unity")]
public class PointGameTests
{
    /// <summary>
    /// Names of the seat's two view children. GAME is also the name of the seat's private field
    /// that holds the game view, which one test clears by reflection.
    /// </summary>
    const string GAME = "mUIGame4PlayerPokerGame", WATCH = "mUIGame4PlayerPokerWatch";
    const PlayerMode PLAY = PlayerMode.enPlayerMode_Game, VIEW = PlayerMode.enPlayerMode_Watch;
    static readonly RoomMember ANN = new RoomMember { id = "u7", name = "Ann" };

    public PointGameTests()
    {
        UnityHost.Reset();
    }

    // The start's table and seats, once the room-enter reply of a room (buy-in 100 - 2000) is in.
    static RootForPointGame Root(int seats = 7)
    {
        // The seat count is spliced into escaped JSON inside the fixRoomPrivate string. The buy-in
        // bounds 100 and 2000 are what the take-coin page shows and clamps to.
        LMMonoSingleton<LobbyManager>.GetInstance().MessageCache.Add("{\"cmd\":31,\"gameid\":\"5\",\"roomid\":\"101\",\"isReconnect\":false,"
            + "\"roomInfo\":{\"fixRoomPrivate\":\"{\\\"minGold\\\":100,\\\"maxGold\\\":2000,\\\"playerCount\\\":" + seats + "}\"}}");
        UnityHost.RunFrame();
        return Screens.StartPoint();
    }

    static UIPointPlayer Seat(int n, PlayerMode mode)
    {
        // The "PlayerInfo_n (n)" name carries the seat number. Seat 0 is the only one that shows
        // the efficacy object.
        UIPointPlayer seat = UnityHost.Create<UIPointPlayer>("PlayerInfo_" + n + " (" + n + ")");
        seat.setPlayerView(mode, true);
        return seat;
    }

    static bool On(Component c, string path) => c.transform.Find(path).gameObject.activeSelf;

    static string Txt(Component c, string path) => c.transform.Find(path).GetComponent<Text>().text;

    /// <summary>
    /// Reads the clip of the sound manager's second AudioSource. It is null while nothing has
    /// played there.
    /// </summary>
    static string Sound() => LMMonoSingleton<SoundManager>.GetInstance().GetComponentsInChildren<AudioSource>()[1].clip?.name;

    [Fact]
    public void Seat_ShowsTheMemberInTheModeView_OrTheModeEmptyChairPanel()
    {
        Root();
        UIPointPlayer seat = Seat(1, PLAY);
        seat.showPlayerInfo();
        seat.setPlayerInfo(ANN, 1, "101");
        // With a member in play mode, the poker root and the game view show and both empty-chair
        // panels stay hidden.
        Assert.Equal(new[] { true, false, false, true, false },
            new[] { "mPokerRootObj", "mInviteRootObj", "mSitdownRootObj", GAME, WATCH }.Select(p => On(seat, p)));
        Assert.Equal("Ann", Txt(seat, GAME + "/mNameText"));
        Assert.False(seat.isFold());

        // After a switch to watch mode, new member info goes to the watch view only.
        seat.setUserPlayerView(VIEW, true);
        seat.SendPlayerInfo(new RoomMember { id = "u8", name = "Bob" }, 1, "101");
        Assert.False(On(seat, GAME));
        Assert.True(On(seat, WATCH));
        Assert.Equal("Bob", Txt(seat, WATCH + "/mNameText"));

        // With no member, watch mode shows the sit-down panel. Play mode shows the invite panel
        // instead.
        seat.SendPlayerInfo(null, 1, "101");
        Assert.Equal(new[] { false, false, true, false, false },
            new[] { "mPokerRootObj", "mInviteRootObj", "mSitdownRootObj", GAME, WATCH }.Select(p => On(seat, p)));
        seat.setPlayerView(PLAY, true);
        seat.setPlayerInfo(null, 1, "101");
        Assert.True(On(seat, "mInviteRootObj"));
        Assert.False(On(seat, "mSitdownRootObj"));

        seat.setPlayerInfo(ANN, 1, "101");
        // Turning the seat off hides its object and clears the stored name.
        seat.setPlayerView(PLAY, false);
        Assert.False(seat.gameObject.activeSelf);
        Assert.Equal("", seat.getPlayerName());
    }

    [Fact]
    public void Place_PutsTheSeatOnItsAnchorOrTheRoomSpot_ForFiveOrSevenSeats()
    {
        RootForPointGame root = Root();
        UIPointPlayer seat = Seat(2, PLAY);
        Transform five = seat.transform.Find("playerFivePosition"), seven = seat.transform.Find("playerSevenPosition");
        // Each anchor gets a distinct position so every assertion shows which one the seat took.
        five.position = new Vector3(5, 0);
        seven.position = new Vector3(7, 0);
        root.getPlayerGameObject(3).transform.position = new Vector3(0, 3);
        root.getPlayerPosition(4).transform.position = new Vector3(0, 4);

        // With no arguments, the seat takes the seven-seat anchor of the room's 7 seats. An index
        // of -1 picks the anchor for the given count.
        seat.setSeatNumber();
        Assert.Equal(new Vector3(7, 0), seat.transform.position);
        Vector3 anchor = five.position;
        seat.setPlayerPosition(-1, 5);
        Assert.Equal(anchor, seat.transform.position);
        // A real index moves the seat onto the root's object for that seat. setSeatNumber(4, 7)
        // instead uses getPlayerPosition(4).
        seat.setPlayerPosition(3, 5);
        Assert.Equal(new Vector3(0, 3), seat.transform.position);
        seat.setSeatNumber(4, 7);
        Assert.Equal(new Vector3(0, 4), seat.transform.position);

        // Count 6 has no anchor: the seat stays where it was and an error is logged.
        seat.setSeatNumber(-1, 6);
        Assert.Equal(new Vector3(0, 4), seat.transform.position);
        Assert.Contains("error player postion count :6", UnityHost.Errors);

        // A frame is run so the destroyed anchor is really gone. With no anchor left, the seat
        // hides itself.
        Object.Destroy(seven.gameObject);
        UnityHost.RunFrame();
        seat.setSeatNumber(-1, 7);
        Assert.False(seat.gameObject.activeSelf);
    }

    [Fact]
    public void SitDown_OnTheRoomsSeats_NeedsTheRoomMinimum_ThenSendsTheChosenAmount()
    {
        LoginManager login = LMMonoSingleton<LoginManager>.GetInstance();
        // A balance of 99 is below the room minimum of 100.
        login.SetAccount("u1", 99);
        RootForPointGame root = Root(5);
        // Seat 5 is not found, because the 5-seat room's seats run from 0 to 4.
        Assert.False(UnityHost.Click("mInviteButton"));
        Assert.False(UnityHost.Click("PlayerInfo_5 (5)/mSitdownButton"));
        Assert.True(UnityHost.Click("PlayerInfo_3 (3)/mSitdownButton"));
        // A seat below the minimum shows only the message: no take-coin page opens and no click
        // sound plays.
        Assert.Equal("Not enough coins to sit down at this table.", Txt(root, "mMessageLabel"));
        Assert.Null(UIPrefabLoader.GetCommonUIParent().Find("UITakeCoinPage"));
        Assert.Null(Sound());

        login.SetAccount("u1", 250);
        using var srv = new TestServer();
        NetHelper.Connect("127.0.0.1", srv.Port);
        Assert.True(UnityHost.Click("PlayerInfo_3 (3)/mSitdownButton"));
        Assert.Single(UnityHost.Logs, l => l.StartsWith("坐下"));
        Assert.Equal("Sound/Domino/click", Sound());
        Assert.Equal(3, root.mCurSitNum);
        Transform page = UIPrefabLoader.GetCommonUIParent().Find("UITakeCoinPage");
        Assert.Equal("250", Txt(page, "mBalanceText"));
        // The chosen amount starts at the room minimum.
        Assert.Equal("100 - 2000", Txt(page, "mRangeText"));
        Assert.Equal("100", Txt(page, "mAmountText"));
        // Up adds 100 up to the balance and Down takes 100 down to the minimum, e.g. 100 → 200 →
        // 250 (capped) → 150 → 100 → 100 (floored) → 200.
        foreach (var (step, amount) in new[] { ("Up", "200"), ("Up", "250"), ("Down", "150"), ("Down", "100"), ("Down", "100"), ("Up", "200") })
        {
            Assert.True(UnityHost.Click("mAmount" + step + "Button"));
            Assert.Equal(amount, Txt(page, "mAmountText"));
        }
        // Confirming hides the page and sends the sit-down with the seat as chairId and the chosen
        // 200.
        Assert.True(UnityHost.Click("mTakeCoinOkButton"));
        Assert.False(page.gameObject.activeSelf);
        JsonElement sent = JsonDocument.Parse(srv.WaitLine()).RootElement;
        Assert.Equal(NetCmd.CMD_ROOM_SITDOWN, sent.GetProperty("cmd").GetInt32());
        Assert.Equal("5", sent.GetProperty("gameid").GetString());
        Assert.Equal("101", sent.GetProperty("roomid").GetString());
        Assert.Equal(3, sent.GetProperty("chairId").GetInt32());
        Assert.Equal(200, sent.GetProperty("amount").GetInt64());

        // Once a member occupies seat 3, its sit-down button can no longer be clicked.
        root.getPlayerGameObject(3).GetComponentInChildren<UIPointPlayer>().setPlayerInfo(ANN, 3, "101");
        Assert.False(UnityHost.Click("PlayerInfo_3 (3)/mSitdownButton"));
    }

    [Fact]
    public void EmptyChairPanels_SwapOnlyWhenThePanelToHideShows()
    {
        Root();
        UIPointPlayer seat = Seat(1, PLAY);
        seat.setPlayerInfo(null, 1, "101");
        seat.ShowInvitationOrSit(false);
        Assert.True(On(seat, "mInviteRootObj"));
        // The swap to the sit-down panel happens only while the invite panel shows, so a repeat
        // leaves it as is. ShowInvitationOrSit(false) swaps back.
        seat.playerEmptyInDistribution(true);
        Assert.False(On(seat, "mInviteRootObj"));
        Assert.True(On(seat, "mSitdownRootObj"));
        seat.playerEmptyInDistribution(true);
        Assert.True(On(seat, "mSitdownRootObj"));
        seat.ShowInvitationOrSit(false);
        Assert.True(On(seat, "mInviteRootObj"));
        Assert.False(On(seat, "mSitdownRootObj"));
    }

    [Fact]
    public void Invite_PlaysTheClickSound()
    {
        // Without a room or Root call, the invite button still plays the click sound.
        UIPointPlayer seat = Seat(1, PLAY);
        seat.setPlayerInfo(null, 1, "101");
        Assert.True(UnityHost.Click("mInviteButton"));
        Assert.Equal("Sound/Domino/click", Sound());
    }

    [Fact]
    public void TurnChips_AddUpInTheSeat_AndReachTheModeView()
    {
        UIPointPlayer seat = Seat(1, PLAY);
        seat.setPlayerInfo(ANN, 1, "101");
        // 100 then 50 added shows 150. After updateTurnChip(10), a further 5 shows 15.
        seat.setPlayerTurnChip(default, 100);
        seat.addPlayerTurnChip(default, 50);
        Assert.Equal("150", Txt(seat, GAME + "/mTurnChipText"));
        seat.updateTurnChip(10);
        seat.setPlayerTurnChip(default, 5);
        Assert.Equal("15", Txt(seat, GAME + "/mTurnChipText"));
        // moveChip shows 999 but leaves the total cleared, so adding 5 afterwards shows 5.
        seat.clearTurnChip();
        seat.moveChip(999);
        Assert.Equal("999", Txt(seat, GAME + "/mTurnChipText"));
        seat.addPlayerTurnChip(default, 5);
        Assert.Equal("5", Txt(seat, GAME + "/mTurnChipText"));
        seat.clearPlayerTurnChipInfo();
        Assert.False(On(seat, GAME + "/mTurnChipText"));

        // The game-mode state (2) stays in the game view after the switch. The later state (1)
        // reaches the watch view alone.
        seat.setPlayerChipState(2, 1);
        seat.setUserPlayerView(VIEW, true);
        seat.setChipState(1, 1);
        Assert.True(On(seat, GAME + "/mChipStates (2)"));
        Assert.False(On(seat, GAME + "/mChipStates (1)"));
        Assert.True(On(seat, WATCH + "/mChipStates (1)"));
        Assert.False(On(seat, WATCH + "/mChipStates (2)"));
    }

    [Fact]
    public void CoinsAndCards_ShowInTheModeView_AndClearInBoth()
    {
        UIPointPlayer seat = Seat(1, PLAY);
        seat.setPlayerInfo(ANN, 1, "101");
        seat.updatePlayerCoin(500);
        Assert.Equal("500", Txt(seat, GAME + "/mCoinText"));
        Assert.Equal(500, seat.getCoin());
        // Two card values light only the first two of the four card slots.
        seat.showPokerInfo(new CmpPlayer { point = 8 }, new[] { 3, 5 });
        seat.showCardInfo(new PotCmpRes { winGold = 300 });
        Assert.Equal(new[] { true, true, false, false }, Enumerable.Range(0, 4).Select(i => On(seat, GAME + "/mCards (" + i + ")")));
        Assert.Equal("8", Txt(seat, GAME + "/mPointText"));
        Assert.Equal("300", Txt(seat, GAME + "/mResultText"));
        Assert.False(On(seat, WATCH + "/mPointText"));

        seat.setPlayerView(VIEW, true);
        seat.showPlayerPokerInfo(new CmpPlayer { point = 2 }, new[] { 1 });
        Assert.True(On(seat, WATCH + "/mCards (0)"));
        seat.clearCardInfo();
        Assert.False(On(seat, GAME + "/mCards (0)"));
        Assert.False(On(seat, WATCH + "/mCards (0)"));
        Assert.False(On(seat, GAME + "/mResultText"));
        // A mode that is neither play nor watch reads a coin of 0.
        seat.setPlayerView((PlayerMode)2, true);
        Assert.Equal(0, seat.getPlayerCoin());
    }

    [Fact]
    public void Tip_ShowsInGameModeOnly_AndHidesAfterItsTime()
    {
        UIPointPlayer seat = Seat(1, VIEW);
        seat.setPlayerInfo(ANN, 1, "101");
        // In watch mode the tip never reaches the game view.
        seat.showTip("Call", 1f);
        Assert.False(On(seat, GAME + "/mTipText"));
        seat.setPlayerView(PLAY, true);
        seat.setPlayerInfo(ANN, 1, "101");
        seat.showPlayerTip("Call", 1f);
        Assert.Equal("Call", Txt(seat, GAME + "/mTipText"));
        // A 1-second tip is still shown at 0.9 s and hidden by 1.1 s. A tip with no time given is
        // still shown after 3 s.
        UnityHost.Run(0.9f);
        Assert.True(On(seat, GAME + "/mTipText"));
        UnityHost.Run(0.2f);
        Assert.False(On(seat, GAME + "/mTipText"));
        seat.showPlayerTip("Wait");
        UnityHost.Run(3f);
        Assert.True(On(seat, GAME + "/mTipText"));
    }

    [Fact]
    public void Efficacy_ShowsOnlyForTheSelfSeat()
    {
        UIPointPlayer self = Seat(0, PLAY), other = Seat(1, PLAY);
        foreach (UIPointPlayer seat in new[] { self, other })
        {
            seat.setPlayerInfo(ANN, 1, "101");
            seat.ShowSelfCardInfo();
        }
        Assert.True(On(self, GAME + "/mEfficacyObj"));
        Assert.False(On(other, GAME + "/mEfficacyObj"));
    }

    [Fact]
    public void SendCard_PlaysAndStops_SendViewOpensAtTheStartAndClosesOnBothViews()
    {
        UIPointPlayer seat = Seat(1, PLAY);
        seat.setPlayerInfo(ANN, 1, "101");
        string anim = GAME + "/mSendCard/mSendCardAnim";
        seat.stopSendCardAnimation();
        Assert.False(On(seat, anim));
        seat.playSendCardAnimation();
        Assert.True(On(seat, anim));

        Transform start = new GameObject("start").transform;
        start.position = new Vector3(0, 100);
        // The send view is placed at the start transform's position.
        Assert.NotNull(seat.showSendView(true, start));
        Assert.Equal(new Vector3(0, 100), seat.transform.Find(GAME + "/mSendView").position);
        seat.setPlayerView(VIEW, true);
        seat.timeViewsSend(true, start);
        // Closing returns null and hides the send view in both views, whatever the mode.
        Assert.Null(seat.timeViewsSend(false, null));
        Assert.False(On(seat, GAME + "/mSendView"));
        Assert.False(On(seat, WATCH + "/mSendView"));
    }

    [Fact]
    public void Leave_EmptiesTheSeatForItsMode_AndHidesTheWatchView()
    {
        Root();
        UIPointPlayer seat = Seat(1, PLAY);
        seat.setPlayerInfo(ANN, 1, "101");
        seat.showPokerInfo(new CmpPlayer { point = 8 }, new[] { 3 });
        // Leaving in play mode empties the seat: invite panel on, poker root and cards off, name
        // cleared.
        seat.playerLeave(0);
        Assert.True(On(seat, "mInviteRootObj"));
        Assert.False(On(seat, "mPokerRootObj"));
        Assert.False(On(seat, GAME + "/mCards (0)"));
        Assert.Equal("", Txt(seat, GAME + "/mNameText"));
        Assert.Equal("", seat.getPlayerName());

        seat.setPlayerView(VIEW, true);
        seat.setPlayerInfo(ANN, 1, "101");
        // In watch mode a result echo leaves the sit-down panel showing and hides the watch view.
        seat.echoPlayerResult(0L);
        Assert.True(On(seat, "mSitdownRootObj"));
        Assert.False(On(seat, "mInviteRootObj"));
        Assert.False(On(seat, WATCH));

        // A seat whose scene left the game view unassigned: a tip shows nowhere, leaving still hides
        // the watch view.
        UIPointPlayer watchOnly = Seat(2, PLAY);
        // Clears the private game-view field, leaving the seat with only a watch view.
        typeof(UIPointPlayer).GetField(GAME, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(watchOnly, null);
        watchOnly.showTip("Call");
        watchOnly.showPlayerTip("Call");
        // Both leave paths hide the watch view even with no game view present.
        foreach (System.Action<long> leave in new System.Action<long>[] { watchOnly.playerLeave, watchOnly.echoPlayerResult })
        {
            watchOnly.setPlayerView(VIEW, true);
            leave(0);
            Assert.False(On(watchOnly, WATCH));
        }
    }

    [Fact]
    public void History_ShowsASetSeatInTheGameView_AndAnUnsetOneAsInvite()
    {
        UIPointPlayer seat = Seat(1, VIEW);
        // A set history member shows in the game view with its coins, even on a seat in watch
        // mode.
        seat.SendPlayerInfo(new hisMemberInfo { bIsSet = true, name = "Cy", coin = 70 }, false);
        Assert.True(On(seat, GAME));
        Assert.False(On(seat, WATCH));
        Assert.True(On(seat, "mPokerRootObj"));
        Assert.Equal("Cy", Txt(seat, GAME + "/mNameText"));
        Assert.Equal("70", Txt(seat, GAME + "/mCoinText"));

        // An unset history member empties the seat to the invite panel and clears the name.
        seat.setHistoryPlayerInfo(new hisMemberInfo(), false);
        Assert.True(On(seat, "mInviteRootObj"));
        Assert.False(On(seat, "mPokerRootObj"));
        Assert.Equal("", Txt(seat, GAME + "/mNameText"));
    }

    [Fact]
    public void TalkAndFold_OpenTheBubble_AndBeginningMarksTheSeatFolded()
    {
        UIPointPlayer seat = Seat(1, PLAY);
        Sprite[] faces = { Resources.Load("Talk/0", typeof(Sprite)) as Sprite, Resources.Load("Talk/1", typeof(Sprite)) as Sprite };
        // The face index "1" picks faces[1] for the bubble. Passing false to showUserResult hides
        // the bubble again.
        seat.sendStartTalk(true, "1", faces);
        Assert.True(On(seat, "mTalk/mTalkImage"));
        Assert.Same(faces[1], seat.transform.Find("mTalk/mTalkImage").GetComponent<Image>().sprite);
        seat.showUserResult(false, "0", faces);
        Assert.False(On(seat, "mTalk/mTalkImage"));

        seat.setPlayerInfo(ANN, 1, "101");
        // Beginning marks the seat folded and shows the fold object in the game view.
        seat.beginPlayerInfo();
        Assert.True(seat.isFold());
        Assert.True(On(seat, GAME + "/mFoldObj"));
    }
}
