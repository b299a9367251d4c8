using UnityEngine;
using UnityEngine.UI;

namespace Game6
{
    /// <summary>
    /// Shows the FUL value; plus and minus change it (not below 1), OK sends it through
    /// UIGame6Root.Opt2. The server's set-full reply closes the page.
    /// </summary>
    public class UIGame6EditFULPage : MonoBehaviour
    {
        [SerializeField]
        private Text mFulText;
        [SerializeField]
        private Button mAddButton;
        [SerializeField]
        private Button mSubButton;
        [SerializeField]
        private Button mOkButton;

        private int mFul = 1;

        void Awake()
        {
            mAddButton.onClick.AddListener(() => SetFul(mFul + 1));
            mSubButton.onClick.AddListener(() => SetFul(mFul > 1 ? mFul - 1 : 1));
            mOkButton.onClick.AddListener(() => UIGame6Root.GetInstance().Opt2(mFul));
        }

        public void OpenEidtFULPage(int ful)
        {
            SetFul(ful);
        }

        void SetFul(int ful)
        {
            mFul = ful;
            mFulText.text = ful.ToString();
        }
    }
}
