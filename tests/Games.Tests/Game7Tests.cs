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
    UIGame7DataBase mBase;
    UIGame7DataHistory mPage;
    GameObject mPayout, mStatistic, mLimit;

    static void Enter(int status)
    {
        LMMonoSingleton<LobbyManager>.GetInstance().MessageCache.Add("{\"cmd\":31,\"gameid\":\"7\",\"roomid\":\"5\",\"isReconnect\":false,\"roomInfo\":{\"fixRoomPrivate\":\"{\\\"status\\\":" + status + "}\"}}");
    }

    // Once the room-enter reply is in, builds the Game7 screen as the start does and runs its
    // first frame (the root's Start runs MyStart).
    void StartScreen(int status)
    {
        UnityHost.Reset();
        Enter(status);
        UnityHost.RunFrame();
        Transform db = Screens.StartGame7();
        mPayout = db.Find("payout").gameObject;
        mStatistic = db.Find("statistic").gameObject;
        mPage = db.Find("history").GetComponent<UIGame7DataHistory>();
        mLimit = db.Find("limit").gameObject;
        mStatistic.transform.Find("mTextData").GetComponent<Text>().text = "x";
        mBase = db.GetComponent<UIGame7DataBase>();
        UnityHost.RunFrame();
    }

    static string Txt(GameObject page) => page.transform.Find("mTextData").GetComponent<Text>().text;

    Transform[] Lists() => new[] { "H", "V" }.Select(s => mPage.transform.Find("Scroll" + s + "/Viewport/mContent" + s)).ToArray();

    static HistoryData Rec(string periode, bool isAdd, int roomId = 101) => new HistoryData
    {
        game = "G7", periode = periode, type = "Big", amount = 1234567, balance = -9876543210, roomId = roomId, isAdd = isAdd
    };

    [Fact]
    public void SetUp_FindsTheFourPagesAndHidesThem()
    {
        StartScreen(1);
        Assert.False(mPayout.activeSelf || mStatistic.activeSelf || mPage.gameObject.activeSelf || mLimit.activeSelf);
        Assert.Equal("", Txt(mStatistic));
        mBase.ShowDataPage(enDataPageType.Limit, false);
        Assert.True(mLimit.activeSelf);
        Assert.False(mPayout.activeSelf);
    }

    [Fact]
    public void SwitchPages_ShowsTheChosenPageTogglesAndOpensSpecialOnlyWhenNoneShows()
    {
        StartScreen(1);
        var switches = new Func<enDataPageType, bool, bool>[] { mBase.SwitchDataPage, mBase.ShowDataPage };
        var specials = new Func<enDataPageType, bool>[] { mBase.SpecialOpen, mBase.OpenSpecialPage };
        var closes = new Action[] { mBase.CloseAllPage, mBase.HideAllPages };
        GameObject history = mPage.gameObject;
        for (int i = 0; i < 2; i++)
        {
            Assert.True(switches[i](enDataPageType.Statistic, true));
            Assert.True(mStatistic.activeSelf && mBase.IsStatisticPageOpen() && mBase.CurIsStatisticPageOpen());
            Assert.True(switches[i](enDataPageType.History, true));
            Assert.True(history.activeSelf && mBase.CurIsHistoryPageOpen() && mBase.IsHistoryPageActive() && mBase.CurPageIsHistory && mBase.IsHistoryShowing());
            Assert.False(mStatistic.activeSelf || mBase.IsStatisticPageOpen());
            Assert.True(switches[i](enDataPageType.History, false));
            Assert.True(history.activeSelf);
            Assert.False(switches[i](enDataPageType.History, true));
            Assert.False(history.activeSelf || mBase.CurIsHistoryPageOpen());
            Assert.True(specials[i](enDataPageType.Payout));
            Assert.False(specials[i](enDataPageType.Statistic));
            Assert.True(mPayout.activeSelf);
            Assert.False(mStatistic.activeSelf);
            closes[i]();
            Assert.False(mPayout.activeSelf);
            Assert.True(switches[i](enDataPageType.Payout, true));
            Assert.True(mPayout.activeSelf);
            closes[i]();
        }
    }

    [Fact]
    public void DefaultPage_OpensPayoutOnlyInBetWithNoPageShowing()
    {
        foreach (Action<UIGame7DataBase> open in new Action<UIGame7DataBase>[] { b => b.ShowDefaultPage(), b => b.OpenDefaultPage() })
        {
            StartScreen(2);
            open(mBase);
            Assert.False(mPayout.activeSelf);
            Enter(1);
            UnityHost.RunFrame();
            mBase.ShowDataPage(enDataPageType.History, false);
            open(mBase);
            Assert.False(mPayout.activeSelf);
            mBase.CloseAllPage();
            open(mBase);
            Assert.True(mPayout.activeSelf);
        }
    }

    [Fact]
    public void PageData_GoesToThePageOfEachType()
    {
        StartScreen(1);
        mBase.ShowDataPage(enDataPageType.History, false);
        var sets = new Action<enDataPageType, object>[] { mBase.SetPageData, mBase.SetData };
        for (int i = 0; i < 2; i++)
        {
            sets[i](enDataPageType.Payout, "p" + i);
            sets[i](enDataPageType.Statistic, "s" + i);
            sets[i](enDataPageType.Limit, "l" + i);
            sets[i](enDataPageType.History, Rec("12" + i, true));
            Assert.Equal(new[] { "p" + i, "s" + i, "l" + i }, new[] { Txt(mPayout), Txt(mStatistic), Txt(mLimit) });
            Assert.All(Lists(), l => Assert.Equal("12" + i, l.GetChild(i).Find("text_periode").GetComponent<Text>().text));
        }
    }

    [Fact]
    public void HistoryList_WritesEachRecordToBothListsAndClears()
    {
        StartScreen(1);
        mBase.ShowDataPage(enDataPageType.History, false);
        ScrollRect scroll = mPage.transform.Find("ScrollV").GetComponent<ScrollRect>();
        scroll.verticalNormalizedPosition = 0;
        mPage.SetData(Rec("1203", false));
        Assert.Equal(1, scroll.verticalNormalizedPosition);
        foreach (Transform list in Lists())
        {
            Transform row = list.GetChild(0);
            Assert.Equal("101", row.name);
            Text[] texts = row.GetComponentsInChildren<Text>();
            Assert.Equal(new[] { "G7", "1203", "Big", "1,234,567", "-9,876,543,210" }, texts.Select(t => t.text));
            Assert.True(texts[3].fontSize == 18 && texts[4].fontSize < 18);
            Assert.NotNull(row.Find("text_type/xiahuaxian"));
        }
        mPage.SetHistoryData(Rec("1204", true));
        Assert.All(Lists(), l => Assert.Equal(2, l.childCount));
        mPage.SetData(Rec("1205", false));
        UnityHost.RunFrame();
        Assert.All(Lists(), l => Assert.Equal("1205", l.GetChild(0).Find("text_periode").GetComponent<Text>().text));
        Assert.All(Lists(), l => Assert.Equal(1, l.childCount));
        mPage.SetData(Rec("", false));
        UnityHost.RunFrame();
        Assert.All(Lists(), l => Assert.Equal(0, l.childCount));
        foreach (Action clear in new Action[] { mBase.ClearHistoryData, mBase.ClearData, mPage.ClearData, mPage.ClearItems })
        {
            mPage.SetData(Rec("1", true));
            mPage.SetData(Rec("2", true));
            clear();
            UnityHost.RunFrame();
            Assert.All(Lists(), l => Assert.Equal(0, l.childCount));
        }
    }

    [Fact]
    public void RoundDetail_ClickOnARowSendsItsRoundTypeAndRoom()
    {
        StartScreen(1);
        using var srv = new TestServer();
        NetHelper.Connect("127.0.0.1", srv.Port);
        mBase.ShowDataPage(enDataPageType.History, false);
        mPage.SetData(Rec("12a", false, 7));
        mPage.SetData(Rec("1203", true));
        Assert.True(UnityHost.Click("7"));
        Assert.True(UnityHost.Click("101"));
        JsonElement line = JsonDocument.Parse(srv.WaitLine()).RootElement;
        Assert.Equal(40, line.GetProperty("cmd").GetInt32());
        Assert.Equal("7", line.GetProperty("gameid").GetString());
        Assert.Equal(1, line.GetProperty("type").GetInt32());
        Assert.Equal("{\"periode\":1203,\"type\":\"Big\",\"roomId\":101}", line.GetProperty("msg").GetString());
    }
}
