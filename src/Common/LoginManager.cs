using System;
using UnityEngine;

/// <summary>
/// The signed-in account and the app's settings. Sign-in itself is not here: the start sets the
/// account (SetAccount).
/// </summary>
public class LoginManager : MonoBehaviour
{
    public const string NORMAL_APP_LIVE_ID = "com.games.live";
    public static bool IsVerticalMode;
    public static bool IsBankRequireRule;
    public bool useBank;
    public bool useBankGartarel;
    /// <summary>
    /// The account; GetUserInfo returns this same object.
    /// </summary>
    public UserInfo mAccountBaseInfo = new UserInfo();

    public UserInfo GetUserInfo()
    {
        return mAccountBaseInfo;
    }

    public void SetAccount(string id, long coin)
    {
        mAccountBaseInfo.id = id;
        mAccountBaseInfo.coin = coin;
    }

    public void UpdateCoin(long coin)
    {
        mAccountBaseInfo.coin = coin;
    }
}

[Serializable]
public class UserInfo
{
    public string id;
    public long coin;
}
