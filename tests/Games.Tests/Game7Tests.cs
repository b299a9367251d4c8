/*
 * Drives the Game7 data screen through the Unity test host by queuing lobby messages and clicking
 * buttons by object name, then reading the four pages' active state, texts and history lists. A
 * room-enter reply (cmd 31) or room-data update (cmd 41) goes into the lobby's message cache and
 * is handled only on the next RunFrame. StartScreen must run before anything else in a test: it
 * resets the host, queues the enter reply before the screen exists, builds the root and runs its
 * Start. The query helpers all read through the root it stores.
 */
using System;
using System.Linq;
using System.Text.Json;
using Game7;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game7.UIGame7DataBase;

[Collection("Unity")]
public class Game7Tests
{
    /// <summary>
    /// Root of the built screen, set only by StartScreen; the query helpers below throw if it has
    /// not been set.
    /// </summary>
    Transform mPages;
    /// <summary>
    /// Order matters: Showing and Only build their arrays in this order, and each button name is
    /// derived from an entry, e.g. "statistic" gives "mStatisticButton".
    /// </summary>
    static readonly string[] Pages = { "payout", "statistic", "history", "limit" };

    // The room-enter reply (or with cmd 41 a room-data update) with this room data, handed on in
    // one frame.
    static void Enter(Game7RoomInfo room, int cmd = 31)
    {
        // JsonUtility turns the room into JSON text, and JsonSerializer.Serialize then wraps that
        // text as a quoted string, so fixRoomPrivate carries escaped JSON rather than a nested
        // object.
        LMMonoSingleton<LobbyManager>.GetInstance().MessageCache.Add("{\"cmd\":" + cmd + ",\"gameid\":\"7\",\"roomid\":\"5\",\"isReconnect\":false,\"roomInfo\":{\"fixRoomPrivate\":" + JsonSerializer.Serialize(JsonUtility.ToJson(room)) + "}}");
        UnityHost.RunFrame();
    }

    /// <summary>
    /// Tests pass status 0 or 1. With 1 the screen opens the payout page when no page shows; with 0
    /// nothing opens. The page texts are always "p", "s" and "l".
    /// </summary>
    static Game7RoomInfo Room(int status, HistoryData history = null) => new Game7RoomInfo
    {
        status = (Game7Def.Game7Status)status, payout = "p", statistic = "s", limit = "l", history = history
    };

    // Once the room-enter reply is in, builds the Game7 screen as the start does and runs its
    // first frame (the root's Start).
    void StartScreen(Game7RoomInfo room)
    {
        UnityHost.Reset();
        Enter(room);
        mPages = Screens.StartGame7();
        UnityHost.RunFrame();
    }

    bool[] Showing() => Pages.Select(p => mPages.Find(p).gameObject.activeSelf).ToArray();

    /// <summary>
    /// Only(null) matches no name, so it gives all false, meaning every page is hidden.
    /// </summary>
    bool[] Only(string page) => Pages.Select(p => p == page).ToArray();

    /// <summary>
    /// The history page has no mTextData text, so it is left out here.
    /// </summary>
    string[] Texts() => new[] { "payout", "statistic", "limit" }.Select(p => mPages.Find(p + "/mTextData").GetComponent<Text>().text).ToArray();

    /// <summary>
    /// Returns the content of the horizontal and the vertical history list. Each record is expected
    /// in both.
    /// </summary>
    Transform[] Lists() => new[] { "H", "V" }.Select(s => mPages.Find("history/Scroll" + s + "/Viewport/mContent" + s)).ToArray();

    /// <summary>
    /// Amount and balance are large enough to show digit grouping, and the balance also exceeds the
    /// int range. The roomId becomes the row's object name, which is what a click targets.
    /// </summary>
    static HistoryData Rec(string periode, bool isAdd, int roomId = 101) => new HistoryData
    {
        game = "G7", periode = periode, type = "Big", amount = 1234567, balance = -9876543210, roomId = roomId, isAdd = isAdd
    };

    [Fact]
    public void PageButtons_ShowTheirPageAloneAndARepeatTapClosesIt()
    {
        StartScreen(Room(0));
        Assert.Equal(Only(null), Showing());
        // After each click only that page shows. The loop ends with the limit page open, so a
        // second tap on its button hides everything.
        foreach (string page in Pages)
        {
            Assert.True(UnityHost.Click("m" + char.ToUpper(page[0]) + page.Substring(1) + "Button"));
            Assert.Equal(Only(page), Showing());
        }
        UnityHost.Click("mLimitButton");
        Assert.Equal(Only(null), Showing());
    }

    [Fact]
    public void DefaultPage_PayoutShowsInBetWhenNoPageShows()
    {
        StartScreen(Room(1));
        Assert.Equal(Only("payout"), Showing());
        StartScreen(Room(0));
        Assert.Equal(Only(null), Showing());
        // While history shows, a status-1 update keeps it open. Once it is closed, the same update
        // opens payout again.
        UnityHost.Click("mHistoryButton");
        Enter(Room(1));
        Assert.Equal(Only("history"), Showing());
        UnityHost.Click("mHistoryButton");
        Enter(Room(1));
        Assert.Equal(Only("payout"), Showing());
    }

    [Fact]
    public void PageData_TextsGoToTheirPagesAndTheRecordOnlyToAnOpenHistoryPage()
    {
        // Texts are filled even while their pages are hidden. The record is dropped because the
        // history page is closed, so both lists stay empty.
        StartScreen(Room(0, Rec("1203", false)));
        Assert.Equal(new[] { "p", "s", "l" }, Texts());
        Assert.All(Lists(), l => Assert.Equal(0, l.childCount));
        // An update carrying a default room leaves the earlier texts in place.
        Enter(new Game7RoomInfo(), 41);
        Assert.Equal(new[] { "p", "s", "l" }, Texts());
        UnityHost.Click("mHistoryButton");
        Enter(Room(0, Rec("1204", false)), 41);
        Assert.All(Lists(), l => Assert.Equal("1204", Assert.Single(l.Cast<Transform>()).Find("text_periode").GetComponent<Text>().text));
    }

    [Fact]
    public void HistoryRows_EachRecordGoesToBothListsAndARefreshClearsThem()
    {
        StartScreen(Room(0));
        UnityHost.Click("mHistoryButton");
        ScrollRect scroll = mPages.Find("history/ScrollV").GetComponent<ScrollRect>();
        // The list is scrolled to the bottom here. Adding a record must bring it back to the top
        // (1).
        scroll.verticalNormalizedPosition = 0;
        Enter(Room(0, Rec("1203", false)));
        Assert.Equal(1, scroll.verticalNormalizedPosition);
        foreach (Transform list in Lists())
        {
            Transform row = list.GetChild(0);
            Assert.Equal("101", row.name);
            Text[] texts = row.GetComponentsInChildren<Text>();
            Assert.Equal(new[] { "G7", "1203", "Big", "1,234,567", "-9,876,543,210" }, texts.Select(t => t.text));
            // The balance text is the longer one and ends up with a smaller font than the amount's
            // 18.
            Assert.True(texts[3].fontSize == 18 && texts[4].fontSize < 18);
            Assert.NotNull(row.Find("text_type/xiahuaxian"));
        }
        // Records with isAdd true are appended, and a record with an empty periode adds no row.
        Enter(Room(0, Rec("1204", true)));
        Enter(Room(0, Rec("1205", true)));
        Enter(Room(0, Rec("", true)));
        Assert.All(Lists(), l => Assert.Equal(new[] { "1203", "1204", "1205" }, l.Cast<Transform>().Select(r => r.Find("text_periode").GetComponent<Text>().text)));
        // A record with isAdd false replaces all rows. With an empty periode it only clears them.
        Enter(Room(0, Rec("1206", false)));
        Assert.All(Lists(), l => Assert.Equal("1206", l.GetChild(0).Find("text_periode").GetComponent<Text>().text));
        Assert.All(Lists(), l => Assert.Equal(1, l.childCount));
        Enter(Room(0, Rec("", false)));
        Assert.All(Lists(), l => Assert.Equal(0, l.childCount));
    }

    [Fact]
    public void RoundDetail_ClickOnARowSendsItsRoundTypeAndRoom()
    {
        StartScreen(Room(0));
        using var srv = new TestServer();
        NetHelper.Connect("127.0.0.1", srv.Port);
        UnityHost.Click("mHistoryButton");
        // Periode "12a" is not a number. The first line the server receives comes from row 101, so
        // clicking this row sent nothing.
        Enter(Room(0, Rec("12a", false, 7)));
        Enter(Room(0, Rec("1203", true)));
        Assert.True(UnityHost.Click("7"));
        Assert.True(UnityHost.Click("101"));
        JsonElement line = JsonDocument.Parse(srv.WaitLine()).RootElement;
        Assert.Equal(40, line.GetProperty("cmd").GetInt32());
        Assert.Equal("7", line.GetProperty("gameid").GetString());
        Assert.Equal(1, line.GetProperty("type").GetInt32());
        // The round detail is sent as a JSON string nested in msg, with the periode as a number.
        Assert.Equal("{\"periode\":1203,\"type\":\"Big\",\"roomId\":101}", line.GetProperty("msg").GetString());
    }

    // The container's calls beside the ones the root makes: the same rules under other names.
    [Fact]
    public void Container_OtherSwitchOpenDefaultDataAndClearCalls()
    {
        StartScreen(Room(1));
        UIGame7DataBase db = mPages.GetComponent<UIGame7DataBase>();
        UIGame7DataHistory page = mPages.Find("history").GetComponent<UIGame7DataHistory>();
        // ShowDataPage returns true when it switches pages. With history already showing, it
        // returns false.
        Assert.True(db.ShowDataPage(enDataPageType.History, true));
        Assert.True(db.IsHistoryPageActive() && db.CurPageIsHistory && db.IsHistoryShowing());
        // Both special-open calls refuse while another page shows. They succeed only after
        // CloseAllPage or HideAllPages.
        Assert.False(db.SpecialOpen(enDataPageType.Limit) || db.OpenSpecialPage(enDataPageType.Limit));
        db.SetData(enDataPageType.Statistic, "s2");
        db.SetData(enDataPageType.History, Rec("1", false));
        page.SetHistoryData(Rec("2", true));
        Assert.Equal(new[] { "p", "s2", "l" }, Texts());
        // With the history page open, both the container's SetData and the page's own call add a
        // row, so each list holds 2.
        Assert.All(Lists(), l => Assert.Equal(2, l.childCount));
        foreach (Action clear in new Action[] { db.ClearHistoryData, db.ClearData, page.ClearData, page.ClearItems })
        {
            page.SetData(Rec("3", true));
            // The lists are checked after a frame, since Unity destroys objects only at the end of
            // a frame.
            clear();
            UnityHost.RunFrame();
            Assert.All(Lists(), l => Assert.Equal(0, l.childCount));
        }
        Assert.False(db.ShowDataPage(enDataPageType.History, true));
        db.OpenDefaultPage();
        Assert.Equal(Only("payout"), Showing());
        db.CloseAllPage();
        Assert.True(db.OpenSpecialPage(enDataPageType.Statistic));
        Assert.True(db.IsStatisticPageOpen() && db.CurIsStatisticPageOpen());
        db.HideAllPages();
        Assert.True(db.SpecialOpen(enDataPageType.Limit));
        Assert.Equal(Only("limit"), Showing());
    }
}
