/*
 * Tests for how server messages travel from a local TestServer into the game. A background reader
 * puts each line in LobbyManager.MessageCache. Nothing is dispatched until UnityHost.RunFrame runs
 * a frame. The tests then check the GlobalEventNotify events that are raised, the stored
 * room-enter body and NetHelper's reconnect behaviour. xUnit builds a new instance for every test,
 * so the constructor's reset runs before each one.
 */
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
    /// <summary>
    /// DATA's escaped fixRoomPrivate is the string that the room-enter test expects to be copied
    /// into the stored ROOM_ENTER body.
    /// </summary>
    const string ROOM_ENTER = "{\"cmd\":31,\"gameid\":\"6\",\"roomid\":\"101\",\"isReconnect\":true,\"roomInfo\":{\"fixRoomPrivate\":\"{}\"}}";
    const string DATA = "{\"cmd\":41,\"roomInfo\":{\"fixRoomPrivate\":\"{\\\"status\\\":1}\"}}";

    public SharedTests()
    {
        UnityHost.Reset();
    }

    static JsonElement Json(string line)
    {
        Assert.NotNull(line);
        // The null check turns a timed-out WaitLine into a clear assertion failure instead of a
        // parse exception.
        return JsonDocument.Parse(line).RootElement;
    }

    static TestServer Connected()
    {
        var srv = new TestServer();
        NetHelper.Connect("127.0.0.1", srv.Port);
        // Waits until the server has accepted the socket, so callers can send at once.
        Assert.True(srv.WaitConnect());
        return srv;
    }

    static void SevenPageInRoom(string room)
    {
        GameManager gm = LMMonoSingleton<GameManager>.GetInstance();
        // Without this screen marked as reconnect-capable, reconnecting sends no room request, as
        // the reconnect test shows.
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
        // The cache is filled from another thread, so it is read under its lock until the line
        // arrives.
        Assert.True(SpinWait.SpinUntil(() => { lock (cache) return cache.Count == 1; }, 5000));
        // The line is only cached here; the event fires only when a frame runs.
        Assert.Empty(got);
        UnityHost.RunFrame();
        Assert.Equal(4, Assert.Single(got).mType);
        Assert.Equal(2, got[0].mSend_bet.logicSeq);
        Assert.Equal(Environment.CurrentManagedThreadId, thread);
    }

    [Fact]
    public void RoomEnterReply_IsStoredAndRaises14_RoomDataIsStoredInItAndRaises6()
    {
        LobbyManager lobby = LMMonoSingleton<LobbyManager>.GetInstance();
        GlobalEventNotify notify = LMMonoSingleton<GlobalEventNotify>.GetInstance();
        var events = new List<(int, object)>();
        foreach (int id in new[] { 6, 9, 14 })
        {
            notify.AddEventListener(id, (e, p) => events.Add((e, p)));
        }
        lobby.MessageCache.Add(ROOM_ENTER);
        lobby.MessageCache.Add(DATA);
        UnityHost.RunFrame();

        var body = lobby.GetRoomEnterBody();
        Assert.Equal("101", body.roomid);
        Assert.True(body.isReconnect);
        Assert.Equal("{\"status\":1}", body.roomInfo.fixRoomPrivate);
        // Only 14, carrying the stored body, then 6, carrying the raw DATA line, are raised, in
        // that order; 9 never fires for these commands.
        Assert.Equal(new[] { (14, (object)body), (6, DATA) }, events);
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
        srv.Send(ROOM_ENTER);
        Assert.True(SpinWait.SpinUntil(() => { lock (cache) return cache.Count == 1; }, 5000));
        // The reply arrived before the timeout ran out, so passing TIME_OUT + 1 triggers no
        // reconnect.
        UnityHost.Run(NetHelper.TIME_OUT + 1);
        Assert.False(srv.WaitConnect(300));

        NetHelper.SetCheckTimeOut(Time.realtimeSinceStartup);
        UnityHost.Run(NetHelper.TIME_OUT - 1);
        Assert.False(srv.WaitConnect(300));
        // This brings the total to TIME_OUT + 1 with no reply, past the limit, so the client
        // reconnects and asks for room "6" again.
        UnityHost.Run(2);
        Assert.True(srv.WaitConnect());
        AssertRoomEnter(srv.WaitLine(), "6");
    }
}
