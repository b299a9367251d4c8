// Temporary placeholders so the build compiles; each is replaced by the real class in its own file.
using System.Collections.Generic;
using UnityEngine;

public class LMMonoSingleton<T> where T : MonoBehaviour
{
    public static T GetInstance()
    {
        return null;
    }

    public static T GetInstanceWithoutCreate()
    {
        return null;
    }
}

public class SoundManager : MonoBehaviour
{
    public bool IsMusicPlaying()
    {
        return default;
    }

    public void PauseMusic()
    {
    }

    public void PlayGameSound(string name)
    {
    }

    public void PlayMusic(string name, bool loop)
    {
    }

    public void PlaySound(string name)
    {
    }

    public void ResumeMusic()
    {
    }

    public void StopGameSound()
    {
    }
}

public class LocManager : MonoBehaviour
{
    public string getAudio(AudioKEY key)
    {
        return null;
    }

    public string GetString(Game6.Game6LocKey key)
    {
        return null;
    }

    public string GetString(LocKey key)
    {
        return null;
    }

    public string GetString(SoundKey key)
    {
        return null;
    }

    public string getValueString(LocKEY key)
    {
        return null;
    }
}

public class LobbyManager : MonoBehaviour
{
    public string backReason;
    public List<object> MessageCache = new List<object>();

    public ClientProto.SC_CMD_ROOM_ENTER_body GetRoomEnterBody()
    {
        return null;
    }

    public ClientProto.SC_CMD_ROOM_ENTER_body GetSCCMDRoomEnterBody()
    {
        return null;
    }
}

public class LoginManager : MonoBehaviour
{
    public static bool IsBankRequireRule;
    public static bool IsVerticalMode;
    public static string NORMAL_APP_LIVE_ID;
    public AccountBaseInfo mAccountBaseInfo;
    public bool useBank;
    public bool useBankGartarel;

    public UserInfo GetUserInfo()
    {
        return null;
    }

    public void UpdateCoin(long coin)
    {
    }
}

public class GameManager : MonoBehaviour
{
    public enum enTipsType
    {
        enType_Tip
    }

    public string CurRoomElm;
    public ReConnectFunc SelectCanReConnectFuntion;

    public static string GetBackReason_LY(string reason)
    {
        return null;
    }

    public static void ShowErrTips(string reason, enTipsType type, string title)
    {
    }
}

public class GlobalEventNotify : MonoBehaviour
{
    public void AddEventListener(int eventId, EventListenerCallback callback)
    {
    }

    public void RemoveEventListener(int eventId, EventListenerCallback callback)
    {
    }
}

public static class StateHelper
{
    public static void ChangeState(string name, bool flag)
    {
    }

    public static string GetCurStateName()
    {
        return null;
    }
}

public static class NetHelper
{
    public static void RequsetScoketReConnect()
    {
    }

    public static void SendCommand(string json, bool flag)
    {
    }

    public static void SetCheckTimeOut(float time)
    {
    }
}

public static class NetCmd
{
    public const int CMD_ROOM_ENTER = 31;
    public const int CMD_ROOM_BACKLOBBY = 32;
    public const int CMD_GAME_MESSAGE = 40;
    public const int CMD_ROOM_DATA = 41;
}

public static class UIHelper
{
    public static string S_LOADING_PAGE;
    public static string S_WAITING_PAGE;

    public static string GetBankGartaroPageName()
    {
        return null;
    }

    public static string GetBankPageName()
    {
        return null;
    }

    public static void HideDialog(string name)
    {
    }

    public static void SendGameMessage(int cmd, string gameId, int type, string msg)
    {
    }

    public static GameObject ShowDialog(string name, bool flag)
    {
        return null;
    }
}

public static class UIPrefabLoader
{
    public static GameObject createUIPrefab(Transform parent, bool flag)
    {
        return null;
    }

    public static Transform GetCommonUIParent()
    {
        return null;
    }
}

public class UITakeCoinPage : MonoBehaviour
{
    public void ShowUITakeCoinPage(long total, long min, long max, string gameId, string roomId, int type, int chairId, bool flag, long amount)
    {
    }
}

public class UIBankPage : MonoBehaviour
{
    public void OpenBankPage(bool a, bool b, string c)
    {
    }
}

public class UIBankPageForVertical : MonoBehaviour
{
    public void OpenBankPage(bool a, bool b, string c, bool d)
    {
    }
}

public class UIBankGartaroPage : MonoBehaviour
{
    public void OpenBankPage(bool a, bool b, string c)
    {
    }
}

[System.Serializable]
public class FixRoomTexasInfo
{
    public long maxGold;
    public long minGold;
}

[System.Serializable]
public class UserInfo
{
    public long coin;
}

[System.Serializable]
public class AccountBaseInfo
{
    public long coin;
    public string id;
}

public enum AudioKEY
{
    DOMINO_CLICK
}

public enum LocKEY
{
    KEY_GAME5_SITDOWN_MONEY_NOT_ENOUGH
}

public enum LocKey
{
    KEY_NOTICE_TITLE,
    KEY_ESCAPE_TABLE
}

public enum SoundKey
{
    SevenPoker_GAME_IN,
    SevenPoker_CHIPS_TAKEOUT,
    SevenPoker_GAME_OUT,
    SevenPoker_CLICK,
    SevenPoker_FUL_GOLD,
    SevenPoker_CARDTYPE_ROYALFLUSH,
    SevenPoker_CARDTYPE_5OFKIND,
    SevenPoker_CARDTYPE_STRAIGHTFLUSH,
    SevenPoker_CARDTYPE_4OFKIND,
    SevenPoker_GAME_WIN_BIG,
    SevenPoker_GAME_WIN,
    SevenPoker_BG,
    SevenPoker_JIPPY_LOOP
}

public enum ReConnectFunc
{
    enFunc_SevenPage
}

public enum MessageBoxType
{
    enMessageBoxType_OK_CACNEL
}

public enum MessageResult
{
    enMessageResult_OK
}

public delegate void MessageBoxCallback(MessageResult result);

public delegate void EventListenerCallback(int eventId, object param);
