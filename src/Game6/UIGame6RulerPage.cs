using UnityEngine;
using UnityEngine.UI;

namespace Game6
{
    /// <summary>
    /// The rules page (its art is the page's picture); the close button closes it.
    /// </summary>
    public class UIGame6RulerPage : MonoBehaviour
    {
        [SerializeField]
        private Button mCloseButton;

        void Awake()
        {
            mCloseButton.onClick.AddListener(() => UIHelper.HideDialog(UIGame6Config.S_GAME6_RULERPAGE));
        }
    }
}
