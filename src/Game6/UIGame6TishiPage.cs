/*
 * Fills an OK/Cancel box's title and content and keeps the callback of the latest open. Either
 * button hides the dialog registered as UIGame6Config.S_GAME6_TISHIPAGE, then passes the result to
 * that callback.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game6
{
    /// <summary>
    /// The OK/Cancel box: each button closes it and answers the callback.
    /// </summary>
    public class UIGame6TishiPage : MonoBehaviour
    {
        [SerializeField]
        private Text mTitleText;
        [SerializeField]
        private Text mContentText;
        [SerializeField]
        private Button mOkButton;
        [SerializeField]
        private Button mCancelButton;

        /// <summary>
        /// Replaced on every open, so only the most recent caller hears the answer.
        /// </summary>
        private MessageBoxCallback mCallback;

        void Awake()
        {
            mOkButton.onClick.AddListener(() => Answer(MessageResult.enMessageResult_OK));
            mCancelButton.onClick.AddListener(() => Answer(MessageResult.enMessageResult_Cancel));
        }

        public void OpenMessageBox(MessageBoxType type, string title, string content, MessageBoxCallback callback)
        {
            mTitleText.text = title;
            mContentText.text = content;
            mCallback = callback;
        }

        void Answer(MessageResult result)
        {
            // The dialog is hidden before the callback runs, so a callback that opens the box
            // again is not closed by this answer.
            UIHelper.HideDialog(UIGame6Config.S_GAME6_TISHIPAGE);
            mCallback(result);
        }
    }
}
