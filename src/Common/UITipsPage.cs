using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A tip to the user (GameManager.ShowErrTips); its button closes it.
/// </summary>
public class UITipsPage : MonoBehaviour
{
    [SerializeField]
    private Text mTitleText;
    [SerializeField]
    private Text mTipsText;
    [SerializeField]
    private Button mCloseTipsButton;

    void Awake()
    {
        mCloseTipsButton.onClick.AddListener(OnCloseButton);
    }

    public void OpenTips(string title, string tips)
    {
        mTitleText.text = title;
        mTipsText.text = tips;
    }

    void OnCloseButton()
    {
        UIHelper.HideDialog(UIHelper.S_TIPS_PAGE);
    }
}
