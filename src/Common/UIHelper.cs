using ClientProto;
using UnityEngine;

/// <summary>
/// Dialogs by name (the page class name) under the common UI parent, and game commands to the
/// server.
/// </summary>
public static class UIHelper
{
    public const string S_LOADING_PAGE = "UILoadingPage";
    public const string S_WAITING_PAGE = "UIWaitingPage";
    public const string S_TIPS_PAGE = nameof(UITipsPage);

    /// <summary>
    /// Opens the dialog of that name, or shows the one already there; the callers' flag changes
    /// nothing here.
    /// </summary>
    public static GameObject ShowDialog(string name, bool flag)
    {
        return UIPrefabLoader.OpenUIPrefab(name, UIPrefabLoader.GetCommonUIParent());
    }

    /// <summary>
    /// Closes (hides) the dialog of that name, if open.
    /// </summary>
    public static void HideDialog(string name)
    {
        Transform dialog = UIPrefabLoader.GetCommonUIParent().Find(name);
        if (dialog != null)
        {
            dialog.gameObject.SetActive(false);
        }
    }

    public static string GetBankPageName()
    {
        return LoginManager.IsBankRequireRule ? nameof(UIBankPageForVertical) : nameof(UIBankPage);
    }

    public static string GetBankGartaroPageName()
    {
        return nameof(UIBankGartaroPage);
    }

    /// <summary>
    /// Sends {cmd, gameid, type, msg} as one line.
    /// </summary>
    public static void SendGameMessage(int cmd, string gameId, int type, string msg)
    {
        CS_CMD_GAME_MESSAGE message = new CS_CMD_GAME_MESSAGE();
        message.cmd = cmd;
        message.gameid = gameId;
        message.type = type;
        message.msg = msg;
        NetHelper.SendCommand(JsonUtility.ToJson(message), false);
    }
}
