/*
 * Drives one seat's view in the point game. Most methods write one Text or toggle one object. The
 * clear methods each empty one part of the seat, and clear runs them all and also hides the tip,
 * fold mark and send view. mCoin mirrors the coin text so getPlayerCoin can return it without
 * parsing. ShowSendView hands back a DOTween tween that moves the send view from a start point
 * onto the seat, and HideTip is the only coroutine, started by showPlayerTip.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using ClientProto;
using DominoProto;
using DG.Tweening;

namespace PointGame
{
    public class UIPointPlayerPoker : MonoBehaviour
    {
        [SerializeField] private Text mNameText = null;
        [SerializeField] private Text mCoinText = null;
        [SerializeField] private Text mTurnChipText = null;
        [SerializeField] private Text mTipText = null;
        [SerializeField] private Text mPointText = null;
        [SerializeField] private Text mResultText = null;
        [SerializeField] private GameObject[] mCards = null;
        [SerializeField] private GameObject[] mChipStates = null;
        [SerializeField] private GameObject mSuggestObj = null;
        [SerializeField] private GameObject mEfficacyObj = null;
        [SerializeField] private GameObject mFoldObj = null;
        [SerializeField] private GameObject mSendView = null;
        [SerializeField] private UIPointSendCardAnimation mSendCard = null;
        [SerializeField] private Transform mJettonPos = null;

        /// <summary>
        /// Stored together by onLevelWasLoaded; -1 means it has not run yet.
        /// </summary>
        private int mSeatCount = -1;
        private bool mIsPlaying = false;
        private long mCoin = 0;

        /// <summary>
        /// Seconds the send view takes to travel from its start position to this seat.
        /// </summary>
        private float SEND_MOVE_TIME = 0.3f;

        public void InitActivePlayerInfo(RoomMember member)
        {
            mNameText.text = member.name;
            // A seat given a new member drops any fold mark left from before.
            mFoldObj.SetActive(false);
        }

        public void setPlayerCoin(long coin, bool bShow)
        {
            mCoin = coin;
            mCoinText.text = coin.ToString();
        }

        public long getPlayerCoin()
        {
            return mCoin;
        }

        public void setPlayerTurnChip(UIPointPlayerCombChip.CState state, long allChip, bool bMove)
        {
            // The total is written and the turn-chip text made visible on every call.
            setTurnChip(allChip, true, bMove);
        }

        public void setTurnChip(long allChip, bool isPlaying, bool bMove)
        {
            mTurnChipText.gameObject.SetActive(true);
            mTurnChipText.text = allChip.ToString();
        }

        public void clearPlayerTurnChip()
        {
            mTurnChipText.gameObject.SetActive(false);
        }

        public void setPlayerChipState(int pos, int state)
        {
            // pos must index mChipStates. Any nonzero state shows that chip and 0 hides it.
            mChipStates[pos].SetActive(state != 0);
        }

        public void clearPlayerChip()
        {
            foreach (GameObject chip in mChipStates)
            {
                chip.SetActive(false);
            }
        }

        public void showPokerInfo(CmpPlayer cmpPlayer, int[] cards)
        {
            for (int i = 0; i < mCards.Length; i++)
            {
                // Shows as many card objects as there are cards and hides the rest. For example, 5
                // card objects and 3 cards show objects 0 to 2 and hide 3 and 4.
                mCards[i].SetActive(i < cards.Length);
            }
            mPointText.gameObject.SetActive(true);
            mPointText.text = cmpPlayer.point.ToString();
        }

        public void showPlayerCardInfo(PotCmpRes cardInfo)
        {
            mResultText.gameObject.SetActive(true);
            // The pot result's winGold becomes the seat's result text.
            mResultText.text = cardInfo.winGold.ToString();
        }

        public void clearPlayerCardInfo()
        {
            foreach (GameObject card in mCards)
            {
                card.SetActive(false);
            }
            mPointText.gameObject.SetActive(false);
            mResultText.gameObject.SetActive(false);
            // The efficacy and suggest marks go too, so a new round starts with no leftover marks.
            mEfficacyObj.SetActive(false);
            mSuggestObj.SetActive(false);
        }

        public void suggestCardMode(bool isOn)
        {
            mSuggestObj.SetActive(isOn);
        }

        public void clearPlayerControlMove()
        {
            mSuggestObj.SetActive(false);
        }

        public void clearPokerMove(bool isSelfView, int num)
        {
            // num must index mCards; only that one card is hidden.
            mCards[num].SetActive(false);
        }

        public void showEfficacySprite()
        {
            mEfficacyObj.SetActive(true);
        }

        public void showPlayerTip(string text, float time)
        {
            // This stops an earlier tip's hide timer, which would otherwise hide the new text
            // early.
            StopAllCoroutines();
            mTipText.gameObject.SetActive(true);
            mTipText.text = text;
            // A time of -1 keeps the tip until clear runs; for example, 2 hides it after 2
            // seconds.
            if (time != -1f)
            {
                StartCoroutine(HideTip(time));
            }
        }

        private IEnumerator HideTip(float time)
        {
            yield return new WaitForSeconds(time);
            mTipText.gameObject.SetActive(false);
        }

        // Opening puts the send view on the start position and returns the tween that brings it
        // to the seat.
        public Tween ShowSendView(bool isOpen, Transform startPos, bool isSelfView)
        {
            mSendView.SetActive(isOpen);
            if (!isOpen)
            {
                // Closing returns no tween, so callers must check for null before using the
                // result.
                return null;
            }
            mSendView.transform.position = startPos.position;
            // The tween ends at this seat's own position, starting from startPos.
            return mSendView.transform.DOMove(transform.position, SEND_MOVE_TIME);
        }

        public UIPointSendCardAnimation getPokerSendCard()
        {
            return mSendCard;
        }

        public Transform getPokerJettonTransform()
        {
            return mJettonPos;
        }

        public void OnBegining(bool bFold)
        {
            mFoldObj.SetActive(bFold);
        }

        public void onLevelWasLoaded(int seatCount, bool isPlaying)
        {
            mSeatCount = seatCount;
            mIsPlaying = isPlaying;
        }

        public void SendPlayerInfo(hisMemberInfo hisMember, bool isSelfView, bool interval)
        {
            mNameText.text = hisMember.name;
            // Going through setPlayerCoin keeps mCoin equal to the shown coin.
            setPlayerCoin(hisMember.coin, true);
        }

        public void clearPlayerInfo()
        {
            mNameText.text = string.Empty;
            mCoinText.text = string.Empty;
            // Set to 0 so getPlayerCoin agrees with the emptied text.
            mCoin = 0;
        }

        public void clear()
        {
            // The tip timer is stopped first so it cannot act on the cleared seat.
            StopAllCoroutines();
            clearPlayerInfo();
            clearPlayerCardInfo();
            clearPlayerTurnChip();
            clearPlayerChip();
            mTipText.gameObject.SetActive(false);
            mFoldObj.SetActive(false);
            mSendView.SetActive(false);
        }
    }
}
