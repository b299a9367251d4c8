using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The bank page, opened showing the room it was opened for.
/// </summary>
public class UIBankPage : MonoBehaviour
{
    [SerializeField]
    private Text mRoomText;

    /// <summary>
    /// The flags change nothing here.
    /// </summary>
    public void OpenBankPage(bool inGame, bool flag, string roomId)
    {
        mRoomText.text = roomId;
    }
}
