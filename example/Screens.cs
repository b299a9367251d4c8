// Unity's part for each screen: the objects a scene would hold, the signed-in account, and the
// screen's own start once the room-enter reply is in.
using System.Collections.Generic;
using Game7;
using PointGame;
using UnityEngine;
using UnityEngine.UI;

public static class Screens
{
    public static void SignIn()
    {
        LoginManager login = LMMonoSingleton<LoginManager>.GetInstance();
        login.SetAccount("u1", 100000);
        login.useBank = true;
    }

    public static void Start(string screen)
    {
        if (screen == "game6") StartGame6();
        else if (screen == "game7") StartGame7();
        else StartPoint();
    }

    public static UIGame6Root StartGame6()
    {
        StateHelper.ChangeState("CStateGame", false);
        UnityHost.Create<Game6.UIGame6PositionChange>();
        var sizes = new Dictionary<string, int> { { "mLYMNumAry", 13 }, { "mLYMManAry", 4 }, { "mAllCardsSpt", 52 }, { "mCardImages", 7 }, { "mSlotImages", 7 }, { "mNumImages", 7 }, { "mKeyMarks", 7 }, { "mChipsTexts", 4 }, { "mJappyTexts", 4 }, { "mCardTypeTexts", 10 }, { "mBetFoldButtons", 4 } };
        UIGame6Root root = UnityHost.Create<UIGame6Root>(null, null, sizes);
        // The view and win-effect buttons show their picture on a child Image.
        foreach (string name in new[] { "mSprotButton", "mWinEffectButton" })
        {
            Transform button = root.transform.Find(name);
            button.gameObject.AddComponent<Image>();
            new GameObject("Icon").AddComponent<Image>().transform.SetParent(button);
        }
        root.transform.Find("mCardPoker").SetParent(root.transform.Find("mCardPokerRoot"));
        root.transform.Find("mSprotPoker").SetParent(root.transform.Find("mSprotPokerRoot"));
        root.InitGame();
        return root;
    }

    // The four pages and the history lists are in the scene, not in fields: the payout page comes
    // before the limit page, each list sits in a scroll view, each row template holds its Texts.
    public static Transform StartGame7()
    {
        Transform pages = UnityHost.Create<UIGame7Root>().transform.Find("mDataBase");
        UnityHost.Create<UIGame7DataPayout>("payout", pages);
        UnityHost.Create<UIGame7DataStatistic>("statistic", pages);
        UIGame7DataHistory history = UnityHost.Create<UIGame7DataHistory>("history", pages);
        UnityHost.Create<UIGame7DataPayout>("limit", pages);
        foreach (string s in new[] { "H", "V" })
        {
            GameObject scroll = new GameObject("Scroll" + s), view = new GameObject("Viewport");
            scroll.AddComponent<ScrollRect>().transform.SetParent(history.transform);
            view.transform.SetParent(scroll.transform);
            history.transform.Find("mContent" + s).SetParent(view.transform);
            GameObject row = history.transform.Find("mItemPrefab" + s).gameObject;
            row.AddComponent<Button>();
            foreach (string t in new[] { "game", "periode", "type", "amount", "balance" })
                new GameObject("text_" + t).AddComponent<Text>().transform.SetParent(row.transform);
            row.SetActive(false);
        }
        return pages;
    }

    // The seven seats are in the scene, named PlayerInfo_N (N), each button inside its panel. The
    // user entering is not seated yet: the room's seats show in watch mode, placed, as empty chairs.
    public static RootForPointGame StartPoint()
    {
        string room = LMMonoSingleton<LobbyManager>.GetInstance().GetRoomEnterBody().roomid;
        RootForPointGame root = UnityHost.Create<RootForPointGame>(null, null, new Dictionary<string, int> { { "mPlayerGameObjects", 7 }, { "mPlayerPositions", 7 } });
        for (int i = 0; i < 7; i++)
        {
            UIPointPlayer seat = UnityHost.Create<UIPointPlayer>("PlayerInfo_" + i + " (" + i + ")", root.getPlayerGameObject(i).transform);
            foreach (string panel in new[] { "mSitdown", "mInvite" })
                seat.transform.Find(panel + "Button").SetParent(seat.transform.Find(panel + "RootObj"));
            seat.setPlayerView(PlayerMode.enPlayerMode_Watch, i < root.getRoomPlayerCount());
            seat.setSeatNumber();
            seat.setPlayerInfo(null, i, room);
        }
        return root;
    }
}
