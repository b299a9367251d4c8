using UnityEngine;
using UnityEngine.UI;

namespace Game6
{
    /// <summary>
    /// The player's buttons: coin in/out, FUL, save and the four bet/fold buttons (start, two
    /// bets, fold). Only a player sees them; a watcher or an empty seat sees none.
    /// </summary>
    public class UIGame6UserBar : MonoBehaviour
    {
        [SerializeField]
        private Button mCoinInButton;
        [SerializeField]
        private Button mCoinOutButton;
        [SerializeField]
        private Button mFulButton;
        [SerializeField]
        private Button mSaveButton;
        [SerializeField]
        private Button[] mBetFoldButtons;

        private UIGame6Root.enCurState mState = UIGame6Root.enCurState.Player;

        void Awake()
        {
            // UIGame6Root.OnCallCoin: type 2 calls coins out, any other type calls them in.
            mCoinInButton.onClick.AddListener(() => UIGame6Root.GetInstance().OnCallCoin(1));
            mCoinOutButton.onClick.AddListener(() => UIGame6Root.GetInstance().OnCallCoin(2));
            mFulButton.onClick.AddListener(() => UIGame6Root.GetInstance().OnOptEditFULBtn());
            mSaveButton.onClick.AddListener(() => UIGame6Root.GetInstance().OnOptSaveBtn());
            for (int i = 0; i < mBetFoldButtons.Length; i++)
            {
                // Each bet/fold button sends its own bet type, 1 to 4.
                int betType = i + 1;
                mBetFoldButtons[i].onClick.AddListener(() => UIGame6Root.GetInstance().OnBFBet(betType));
            }
        }

        /// <summary>
        /// Sets who sits at the bar and hides every button; show lets the later calls show them.
        /// </summary>
        public void Init(UIGame6Root.enCurState state, bool show)
        {
            mState = show ? state : UIGame6Root.enCurState.Watcher;
            ShowCoinButton(false, false, 0);
            ShowFulButton(false);
            SetActive(mSaveButton, false);
            HideBFButton();
        }

        public void SetGameStart()
        {
            SetActive(mSaveButton, false);
        }

        /// <summary>
        /// Step 1 is waiting for the start, when the player may call coins in.
        /// </summary>
        public void ShowCoinButton(bool showIn, bool showOut, int step)
        {
            SetActive(mCoinInButton, showIn || step == 1);
            SetActive(mCoinOutButton, showOut);
        }

        public void ShowFulButton(bool show)
        {
            SetActive(mFulButton, show);
        }

        public void ShowSaveButton()
        {
            SetActive(mSaveButton, true);
        }

        public void ShowBetFoldButton(bool start, bool bet1, bool bet2, bool fold)
        {
            bool[] show = new bool[] { start, bet1, bet2, fold };
            for (int i = 0; i < mBetFoldButtons.Length && i < show.Length; i++)
            {
                SetActive(mBetFoldButtons[i], show[i]);
            }
        }

        public void ShowBFButton()
        {
            ShowBetFoldButton(false, true, true, true);
        }

        public void ShowBetFoldButtonAfterSendCard()
        {
            ShowBFButton();
        }

        public void HideBFButton()
        {
            ShowBetFoldButton(false, false, false, false);
        }

        void SetActive(Button button, bool show)
        {
            button.gameObject.SetActive(show && mState == UIGame6Root.enCurState.Player);
        }
    }
}
