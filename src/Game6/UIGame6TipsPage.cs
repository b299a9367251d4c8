/*
 * Puts a tips string into the page's one Text; opening only replaces the text and leaves showing
 * the page to the caller.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game6
{
    public class UIGame6TipsPage : MonoBehaviour
    {
        [SerializeField]
        private Text mTipsText;

        public void OpenTipsPage(string tips)
        {
            mTipsText.text = tips;
        }
    }
}
