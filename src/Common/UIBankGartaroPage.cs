using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Gartaro bank page, opened showing the room it was opened for.
/// </summary>
public class UIBankGartaroPage : MonoBehaviour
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
