/*
 * Shows the Game6 table's numbers in Text fields. mCredit is the value the credit text settles on.
 * A win is only shown by the Set…Win methods. The End…Win methods also add the win to mCredit and
 * count the credit text up to it over COUNT_TIME seconds, returning that time for the caller to
 * wait. The jackpot step shows a win and calls back after JAPPY_TIME. Init stops both coroutines
 * and resets the win display. Anything that sets the credit first calls StopCount, so a running
 * count can't overwrite the new value.
 */
using System;
using System.Collections;
using Poker7Proto;
using UnityEngine;
using UnityEngine.UI;

namespace Game6
{
    /// <summary>
    /// The table's numbers: credit (bonus balance), cash, bet, the chips of each bet step, prize,
    /// the jackpot values, the card-type rows, shadow bonus, FUL and the win.
    /// </summary>
    public class UIGame6Chips : MonoBehaviour
    {
        /// <summary>
        /// These numbers are what SC_SUBS_GAME_START and SC_SUBS_GAME_STATUS carry in their
        /// gameStatus field, so they must stay as they are.
        /// </summary>
        public enum enGameState
        {
            waitStart = 0,
            waitBet_1 = 1,
            waitBet_3 = 3,
            sendCard_4 = 4,
            CompareCard = 5,
            CompareCard_2 = 6
        }

        /// <summary>
        /// The value is used as an index into mJappyTexts: SetJappyValue((int)end) turns the text
        /// at that index red.
        /// </summary>
        public enum enJoppyType
        {
            RoyalFlush = 0,
            FiveOfKind = 1,
            StraightFlush = 2,
            FourOfKind = 3
        }

        // Seconds a win takes to count into the credit, and a jackpot step to play.
        const float COUNT_TIME = 1.5f;
        const float JAPPY_TIME = 2f;

        [SerializeField]
        private Text mCreditText;
        [SerializeField]
        private Text mCashText;
        [SerializeField]
        private Text mBetText;
        [SerializeField]
        private Text[] mChipsTexts;
        [SerializeField]
        private Text mPrizeText;
        [SerializeField]
        private Text[] mJappyTexts;
        [SerializeField]
        private Text[] mCardTypeTexts;
        [SerializeField]
        private Text mShadowBonusText;
        [SerializeField]
        private Text mFulText;
        [SerializeField]
        private Text mWinText;

        /// <summary>
        /// Holds the final credit. CountWin adds the win here before its count starts, so this is
        /// already the end value while the text is still counting.
        /// </summary>
        private long mCredit;
        /// <summary>
        /// Null when no count runs. StopCount and CountWin rely on this to know whether a coroutine
        /// must be stopped.
        /// </summary>
        private Coroutine mCountCor;
        private Coroutine mJappyCor;

        /// <summary>
        /// Clears the win display; clearChips also empties the chips of the bet steps.
        /// </summary>
        public void Init(bool clearChips)
        {
            // This also stops a running jackpot step, whose callback then never runs. The credit
            // text snaps to mCredit.
            StopAllCoroutines();
            mCountCor = null;
            mJappyCor = null;
            mCreditText.text = mCredit.ToString();
            mWinText.gameObject.SetActive(false);
            // Index -1 matches no jackpot text, so every jackpot text turns white.
            SetJappyValue(-1);
            for (int i = 0; i < mCardTypeTexts.Length; i++)
            {
                mCardTypeTexts[i].text = string.Empty;
                mCardTypeTexts[i].color = Color.white;
            }
            if (clearChips)
            {
                // An empty array blanks every chip text.
                SetChipsCount(enGameState.waitStart, false, new int[0]);
            }
        }

        public void SetTFCrditValue(long value, bool anim, bool show, bool countUp, int from, int to, bool red)
        {
            // A count still running would write its own value on the next frame, so it is stopped
            // before the new value is set.
            StopCount();
            mCredit = value;
            mCreditText.text = value.ToString();
            mCreditText.gameObject.SetActive(show);
        }

        public void SetCash(long value, bool show)
        {
            mCashText.text = value.ToString();
            // With show false the cash text keeps whatever visibility it had; only HideCash hides
            // it.
            if (show)
            {
                mCashText.gameObject.SetActive(true);
            }
        }

        public void ShowCash()
        {
            SetCash(UIGame6Root.GetInstance().CurCashCount, true);
        }

        public void HideCash()
        {
            mCashText.gameObject.SetActive(false);
        }

        public void SetTFBetValue(string value)
        {
            mBetText.text = value;
        }

        public void SetChipsCount(enGameState state, bool anim, int[] chips)
        {
            for (int i = 0; i < mChipsTexts.Length; i++)
            {
                // Texts beyond the array are blanked and chips beyond the texts are dropped. For
                // example, 3 texts and chips {10, 20} give "10", "20" and "".
                mChipsTexts[i].text = i < chips.Length ? chips[i].ToString() : string.Empty;
            }
        }

        public void SetChipsInfo(SC_SUBS_GAME_STATUS status)
        {
            SetTFCrditValue(status.nowPlayer.totalJetton, false, true, false, 0, -1, false);
            // mWinGet is an int[], so this picks the overload that writes the jackpot values, not
            // the one that colours them.
            SetJappyValue(status.mWinGet);
            SetChipsCount(status.gameStatus, false, status.nowPlayer.betLists);
        }

        public void SetChipsPrize(long value)
        {
            mPrizeText.text = value.ToString();
        }

        public void SetJappyValue(int[] values)
        {
            // Stops at the shorter of the two arrays.
            for (int i = 0; i < mJappyTexts.Length && i < values.Length; i++)
            {
                mJappyTexts[i].text = values[i].ToString();
            }
        }

        /// <summary>
        /// Marks the jackpot of the given index (an enJoppyType value) in red.
        /// </summary>
        public void SetJappyValue(int index)
        {
            for (int i = 0; i < mJappyTexts.Length; i++)
            {
                mJappyTexts[i].color = i == index ? Color.red : Color.white;
            }
        }

        /// <summary>
        /// Writes the win into the card-type row of the index (10 minus the card type), in red.
        /// </summary>
        public void SetValueRed(int index, long value)
        {
            // An index outside the rows is ignored. For example, card type 11 gives index -1 and
            // nothing changes.
            if (index >= 0 && index < mCardTypeTexts.Length)
            {
                mCardTypeTexts[index].text = value.ToString();
                mCardTypeTexts[index].color = Color.red;
            }
        }

        public void SetShadowBonusValue(long value)
        {
            mShadowBonusText.text = value.ToString();
        }

        public void SetFulShow(int value)
        {
            mFulText.text = value.ToString();
        }

        /// <summary>
        /// The Set…Win methods only show the amount. The credit stays unchanged until the matching
        /// End…Win method counts it in.
        /// </summary>
        public void SetFullWin(long value)
        {
            ShowWin(value);
        }

        public void SetShadowWin(long value)
        {
            ShowWin(value);
        }

        public void SetMurinWin(long murni, int cardType, long win)
        {
            ShowWin(murni);
        }

        public void SetOnlyWin(long value, int cardType)
        {
            ShowWin(value);
        }

        public float EndJappyWin(enJoppyType end, enJoppyType start, long value)
        {
            // This marks the jackpot won before the count starts; the returned 1.5 seconds is how
            // long the credit takes to settle.
            SetJappyValue((int)end);
            return CountWin(value);
        }

        public float EndFullWIn(long value)
        {
            return CountWin(value);
        }

        public float EndMurinWin(long murni, int cardType, long win)
        {
            return CountWin(murni);
        }

        public float EndShadowWin(long value)
        {
            return CountWin(value);
        }

        public float EndOnlyWin(long value, int cardType)
        {
            return CountWin(value);
        }

        /// <summary>
        /// Marks the jackpot won and shows its win, then calls back after the step.
        /// </summary>
        public void PlayJappyBonus(enJoppyType end, enJoppyType start, long value, Action callback)
        {
            // Only the newest step calls back. A step that is stopped here never reaches its
            // callback.
            if (mJappyCor != null)
            {
                StopCoroutine(mJappyCor);
            }
            mJappyCor = StartCoroutine(IEJappyBonus(end, value, callback));
        }

        IEnumerator IEJappyBonus(enJoppyType end, long value, Action callback)
        {
            SetJappyValue((int)end);
            ShowWin(value);
            yield return new WaitForSeconds(JAPPY_TIME);
            // Cleared before the callback, so a callback that starts a new step does not stop this
            // finishing coroutine through PlayJappyBonus.
            mJappyCor = null;
            callback();
        }

        void ShowWin(long value)
        {
            mWinText.text = value.ToString();
            mWinText.gameObject.SetActive(true);
        }

        /// <summary>
        /// Shows the win and counts it into the credit; returns the seconds the count takes.
        /// </summary>
        float CountWin(long win)
        {
            // StopCount first snaps the text to the settled credit. For example, credit 1000 and
            // win 250 set mCredit to 1250 and count 1000 to 1250; a second win of 50 then counts
            // 1250 to 1300.
            StopCount();
            ShowWin(win);
            mCredit += win;
            mCountCor = StartCoroutine(IECount(mCredit - win, mCredit));
            return COUNT_TIME;
        }

        IEnumerator IECount(long from, long to)
        {
            for (float t = 0; t < COUNT_TIME; t += Time.deltaTime)
            {
                // For example, at t = 0.75 of 1.5 seconds a count from 1000 to 1250 shows 1000 +
                // (long)(250 × 0.5) = 1125. The cast cuts off any fraction.
                mCreditText.text = (from + (long)((to - from) * (t / COUNT_TIME))).ToString();
                yield return null;
            }
            // The loop ends just short of COUNT_TIME, so this sets the exact end value.
            mCreditText.text = to.ToString();
            mCountCor = null;
        }

        void StopCount()
        {
            if (mCountCor != null)
            {
                StopCoroutine(mCountCor);
                mCountCor = null;
            }
            // Rewritten even when no count runs, so the text always matches mCredit afterwards.
            mCreditText.text = mCredit.ToString();
        }
    }
}
