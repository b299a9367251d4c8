using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Game6
{
    /// <summary>
    /// One view of the seven cards. The card view fills mCardImages; the man view fills
    /// mSlotImages and mNumImages (its sprites from UIGame6Root.GetPokerManColor). A view leaves
    /// the arrays of the other empty.
    /// </summary>
    public class UIGame6Poker : MonoBehaviour
    {
        [SerializeField]
        private Image[] mCardImages;
        [SerializeField]
        private Image[] mSlotImages;
        [SerializeField]
        private Image[] mNumImages;
        [SerializeField]
        private GameObject[] mKeyMarks;
        [SerializeField]
        private Sprite mCardBackSprite;
        [SerializeField]
        private GameObject mLogo;
        [SerializeField]
        private GameObject mLastThreeCard;
        [SerializeField]
        private GameObject mFulWinImg;
        [SerializeField]
        private GameObject mWinImg;
        [SerializeField]
        private Animator mCardAnimator;

        private int[] mCards = new int[0];

        public void Init(int[] cards, bool showLogo)
        {
            StopCardAnimator();
            mFulWinImg.SetActive(false);
            mWinImg.SetActive(false);
            SetHandCard(cards);
            ShowLogo(showLogo);
        }

        public void GetPokerFromServer(int[] cards, bool showLogo)
        {
            SetHandCard(cards);
            ShowLogo(showLogo);
        }

        /// <summary>
        /// Shows the given cards face up; places past the end of the hand stay empty.
        /// </summary>
        public void SetHandCard(int[] cards)
        {
            mCards = cards;
            for (int i = 0; i < 7; i++)
            {
                DrawCard(i, i < cards.Length ? cards[i] : 0, true);
                MarkCard(i, false);
            }
        }

        /// <summary>
        /// A step of the wait animation: the first cards given, face up.
        /// </summary>
        public void ShowPokerAni(int[] cards)
        {
            mCardAnimator.enabled = true;
            SetHandCard(cards);
        }

        /// <summary>
        /// Deals the cards face down, then turns them up one by one within maxTime and calls back.
        /// </summary>
        public IEnumerator ShowCardAni2(int[] cards, float maxTime, Action callback)
        {
            mCards = cards;
            ShowLogo(false);
            mFulWinImg.SetActive(false);
            mWinImg.SetActive(false);
            for (int i = 0; i < 7; i++)
            {
                DrawCard(i, i < cards.Length ? cards[i] : 0, false);
                MarkCard(i, false);
            }
            for (int i = 0; i < cards.Length && i < 7; i++)
            {
                yield return new WaitForSeconds(maxTime / cards.Length);
                DrawCard(i, cards[i], true);
            }
            callback();
        }

        /// <summary>
        /// Marks the cards of the hand whose number is among the key cards.
        /// </summary>
        public IEnumerator SelectWinCard(int[] keyCards)
        {
            for (int i = 0; i < 7; i++)
            {
                MarkCard(i, i < mCards.Length && Array.IndexOf(keyCards, mCards[i]) >= 0);
            }
            yield break;
        }

        public void ShowLastThreeCard(bool show)
        {
            mLastThreeCard.SetActive(show);
        }

        public void ShowLogo(bool show)
        {
            mLogo.SetActive(show);
        }

        public void ShowFulWin()
        {
            mFulWinImg.SetActive(true);
        }

        public void ShowWinImg()
        {
            mWinImg.SetActive(true);
        }

        public void StopCardAnimator()
        {
            mCardAnimator.enabled = false;
        }

        /// <summary>
        /// Card 0 leaves the place empty; a face-down card shows the back.
        /// </summary>
        void DrawCard(int i, int card, bool faceUp)
        {
            if (i < mCardImages.Length)
            {
                mCardImages[i].gameObject.SetActive(card != 0);
                mCardImages[i].sprite = faceUp ? UIGame6Root.GetCardSprt(card) : mCardBackSprite;
            }
            if (i < mSlotImages.Length && i < mNumImages.Length)
            {
                Sprite slot;
                Sprite num;
                Color color;
                UIGame6Root.GetInstance().GetPokerManColor(card, out slot, out num, out color);
                mSlotImages[i].gameObject.SetActive(card != 0);
                mSlotImages[i].sprite = faceUp ? slot : mCardBackSprite;
                mNumImages[i].gameObject.SetActive(card != 0 && faceUp);
                mNumImages[i].sprite = num;
                mNumImages[i].color = color;
            }
        }

        void MarkCard(int i, bool mark)
        {
            if (i < mKeyMarks.Length)
            {
                mKeyMarks[i].SetActive(mark);
            }
        }
    }
}
