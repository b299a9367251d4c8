using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading;
using Poker7Proto;
using UnityEngine;
using Xunit;

[Collection("Unity")]
public class SharedTests
{
    const string ROOM_ENTER = "{\"cmd\":31,\"gameid\":\"6\",\"roomid\":\"101\",\"isReconnect\":true,\"roomInfo\":{\"fixRoomPrivate\":\"{}\"}}";

    public SharedTests()
    {
        UnityHost.Reset();
    }

    static JsonElement Json(string line)
    {
        Assert.NotNull(line);
        return JsonDocument.Parse(line).RootElement;
    }

    static TestServer Connected()
    {
        var srv = new TestServer();
        NetHelper.Connect("127.0.0.1", srv.Port);
        Assert.True(srv.WaitConnect());
        return srv;
    }

    static void SevenPageInRoom(string room)
    {
        GameManager gm = LMMonoSingleton<GameManager>.GetInstance();
        gm.SelectCanReConnectFuntion = ReConnectFunc.enFunc_SevenPage;
        gm.CurRoomElm = room;
    }

    static void AssertRoomEnter(string line, string room)
    {
        JsonElement enter = Json(line);
        Assert.Equal(NetCmd.CMD_ROOM_ENTER, enter.GetProperty("cmd").GetInt32());
        Assert.Equal(room, enter.GetProperty("roomElm").GetString());
    }

    [Fact]
    public void SendGameMessage_ReachesTheServerAsOneJsonLine()
    {
        using TestServer srv = Connected();
        UIHelper.SendGameMessage(NetCmd.CMD_GAME_MESSAGE, "6", 4, "{\"betType\":2}");
        JsonElement sent = Json(srv.WaitLine());
        Assert.Equal(40, sent.GetProperty("cmd").GetInt32());
        Assert.Equal("6", sent.GetProperty("gameid").GetString());
        Assert.Equal(4, sent.GetProperty("type").GetInt32());
        Assert.Equal("{\"betType\":2}", sent.GetProperty("msg").GetString());
    }

    [Fact]
    public void GameLine_RaisesEvent9AsLuaMessage_OnTheNextFrame_OnTheMainThread()
    {
        using TestServer srv = Connected();
        List<object> cache = LMMonoSingleton<LobbyManager>.GetInstance().MessageCache;
        var got = new List<LuaMessage>();
        int thread = 0;
        LMMonoSingleton<GlobalEventNotify>.GetInstance().AddEventListener(9, (id, p) =>
        {
            got.Add((LuaMessage)p);
            thread = Environment.CurrentManagedThreadId;
        });
        srv.Send("{\"cmd\":40,\"mType\":4,\"mSend_bet\":{\"logicSeq\":2}}");
        Assert.True(SpinWait.SpinUntil(() => { lock (cache) return cache.Count == 1; }, 5000));
        Assert.Empty(got);
        UnityHost.RunFrame();
        Assert.Equal(4, Assert.Single(got).mType);
        Assert.Equal(2, got[0].mSend_bet.logicSeq);
        Assert.Equal(Environment.CurrentManagedThreadId, thread);
    }

    [Fact]
    public void RoomEnterReply_IsStoredAndRaises14_ClearedLinesAreDropped()
    {
        LobbyManager lobby = LMMonoSingleton<LobbyManager>.GetInstance();
        GlobalEventNotify notify = LMMonoSingleton<GlobalEventNotify>.GetInstance();
        var events = new List<(int, object)>();
        foreach (int id in new[] { 6, 9, 14 })
        {
            notify.AddEventListener(id, (e, p) => events.Add((e, p)));
        }
        lobby.MessageCache.Add("{\"cmd\":40,\"mType\":1}");
        lobby.MessageCache.Clear();
        lobby.MessageCache.Add(ROOM_ENTER);
        lobby.MessageCache.Add("{\"cmd\":41}");
        UnityHost.RunFrame();

        var body = lobby.GetRoomEnterBody();
        Assert.Equal("101", body.roomid);
        Assert.True(body.isReconnect);
        Assert.Equal("{}", body.roomInfo.fixRoomPrivate);
        Assert.Same(body, lobby.GetSCCMDRoomEnterBody());
        Assert.Equal(new[] { (14, (object)body), (6, "{\"cmd\":41}") }, events);
    }

    [Fact]
    public void RequestedReconnect_OpensAgain_AndSendsTheRoomBackIn()
    {
        using TestServer srv = Connected();
        NetHelper.RequsetScoketReConnect();
        Assert.True(srv.WaitConnect());
        Assert.Null(srv.WaitLine(300)); // no screen asked for its room back: nothing sent

        SevenPageInRoom("6");
        NetHelper.RequsetScoketReConnect();
        Assert.True(srv.WaitConnect());
        AssertRoomEnter(srv.WaitLine(), "6");
    }

    [Fact]
    public void NoReplyWithinTheTimeout_Reconnects_AReplyEndsTheWait()
    {
        using TestServer srv = Connected();
        List<object> cache = LMMonoSingleton<LobbyManager>.GetInstance().MessageCache;
        SevenPageInRoom("6");
        NetHelper.SetCheckTimeOut(Time.realtimeSinceStartup);
        srv.Send("{\"cmd\":41}");
        Assert.True(SpinWait.SpinUntil(() => { lock (cache) return cache.Count == 1; }, 5000));
        UnityHost.Run(NetHelper.TIME_OUT + 1);
        Assert.False(srv.WaitConnect(300));

        NetHelper.SetCheckTimeOut(Time.realtimeSinceStartup);
        UnityHost.Run(NetHelper.TIME_OUT - 1);
        Assert.False(srv.WaitConnect(300));
        UnityHost.Run(2);
        Assert.True(srv.WaitConnect());
        AssertRoomEnter(srv.WaitLine(), "6");
    }

    [Fact]
    public void LocManager_GivesTheTableText_ForEveryKeyOfEachEnum()
    {
        LocManager loc = LMMonoSingleton<LocManager>.GetInstance();
        Assert.Equal("Notice", loc.GetString(LocKey.KEY_NOTICE_TITLE));
        Assert.Equal("Not enough coins to sit down at this table.", loc.getValueString(LocKEY.KEY_GAME5_SITDOWN_MONEY_NOT_ENOUGH));
        Assert.Equal("Sound/Domino/click", loc.getAudio(AudioKEY.DOMINO_CLICK));
        Assert.Equal("Sound/SevenPoker/bg", loc.GetString(SoundKey.SevenPoker_BG));
        string scale = loc.GetString(Game6.Game6LocKey.KEY_GAME6_INFO_SCALE);
        Assert.Contains("{CASH}", scale);
        Assert.Contains("{CHIPS}", scale);
        foreach (Type keys in new[] { typeof(LocKey), typeof(LocKEY), typeof(SoundKey), typeof(AudioKEY), typeof(Game6.Game6LocKey) })
        {
            foreach (Enum key in Enum.GetValues(keys))
            {
                Assert.NotEqual(key.ToString(), loc.GetString(key));
            }
        }
        Assert.Equal(string.Empty, GameManager.GetBackReason_LY(null));
    }

    [Fact]
    public void ShowDialogTwice_GivesOne_HideDialogCloses_AndShowReopensIt()
    {
        string name = UIHelper.GetBankPageName();
        GameObject dialog = UIHelper.ShowDialog(name, false);
        Assert.Same(dialog, UIHelper.ShowDialog(name, false));
        Assert.Equal(1, UIPrefabLoader.GetCommonUIParent().childCount);
        Assert.NotNull(dialog.GetComponent<UIBankPage>());

        UIHelper.HideDialog(name);
        Assert.False(dialog.activeSelf);
        // Hide then show in one frame (as UIGame6Root.ShowTips does) leaves it open.
        Assert.Same(dialog, UIHelper.ShowDialog(name, false));
        UnityHost.RunFrame();
        Assert.True(dialog.activeInHierarchy);
    }

    [Fact]
    public void TakeCoinPage_ShowsTheRange_OkSendsTheSitDownWithAtLeastTheMinimum()
    {
        using TestServer srv = Connected();
        GameObject page = UIPrefabLoader.createUIPrefab(UIPrefabLoader.GetCommonUIParent(), false);
        page.GetComponent<UITakeCoinPage>().ShowUITakeCoinPage(500, 100, 1000, "5", "201", 1, 3, true, 0L);
        Assert.Equal("100 - 1000", page.transform.Find("mRangeText").GetComponent<UnityEngine.UI.Text>().text);

        Assert.True(UnityHost.Click("mTakeCoinOkButton"));
        JsonElement sit = Json(srv.WaitLine());
        Assert.Equal(NetCmd.CMD_ROOM_SITDOWN, sit.GetProperty("cmd").GetInt32());
        Assert.Equal("5", sit.GetProperty("gameid").GetString());
        Assert.Equal("201", sit.GetProperty("roomid").GetString());
        Assert.Equal(3, sit.GetProperty("chairId").GetInt32());
        Assert.Equal(100, sit.GetProperty("amount").GetInt64());
        Assert.False(page.activeSelf);
    }
}
