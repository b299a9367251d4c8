using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The bank page, opened showing the room it was opened for; the close button closes it.
/// </summary>
public class UIBankPage : MonoBehaviour
{
    [SerializeField]
    private Text mRoomText;
    [SerializeField]
    private Button mCloseButton;

    void Awake()
    {
        mCloseButton.onClick.AddListener(() => gameObject.SetActive(false));
    }

    /// <summary>
    /// The flags change nothing here.
    /// </summary>
    public void OpenBankPage(bool inGame, bool flag, string roomId)
    {
        mRoomText.text = roomId;
    }
}
