using System.Collections;
using Poker7Proto;
using UnityEngine;

namespace Game6
{
    /// <summary>
    /// Plays a card result: the final cards, then each win part through its delegate, one after
    /// another (jackpot, full, murni, shadow, plain win); a won round then offers the save button.
    /// </summary>
    public class UIGame6ResultControl : MonoBehaviour
    {
        public delegate void JappyDelegate(int cardType, int jpCardType, long win);
        public delegate void MurniDelegate(long murniWin, int cardType, long win);
        public delegate void OnlyWDelegate(long win, int cardType);
        public delegate void ShowDelegate(int[] cardList, int[] keyCards);
        public delegate void WinDelegate(long win);

        // Seconds each part is shown before the next.
        const float PART_TIME = 2f;

        public JappyDelegate mJpWin;
        public MurniDelegate mMurniWin;
        public OnlyWDelegate mOnlyWin;
        public ShowDelegate OnShowCard;
        public WinDelegate mFullWin;
        public WinDelegate mShadowWin;

        private Coroutine mPlayCor;

        public void SetResultData(SC_SUBS_COMP_CARDS_RES result, UIGame6Root root, bool fromRevert)
        {
            Stop();
            mPlayCor = StartCoroutine(IEPlayResult(result, root));
        }

        public void Stop()
        {
            if (mPlayCor != null)
            {
                StopCoroutine(mPlayCor);
                mPlayCor = null;
            }
        }

        IEnumerator IEPlayResult(SC_SUBS_COMP_CARDS_RES result, UIGame6Root root)
        {
            ChairStatus player = result.nowPlayer;
            // As in the counted win: the jackpot shows with the plain win, which is then not
            // played on its own.
            long onlyWin = player.winJetton;
            OnShowCard(result.cardList, result.ShowKeyCard);
            yield return new WaitForSeconds(PART_TIME);
            if (player.jpWin > 0)
            {
                mJpWin(result.cardType, result.jPCardType, player.jpWin + onlyWin);
                onlyWin = 0;
                yield return new WaitForSeconds(PART_TIME);
            }
            if (player.fullWin > 0)
            {
                mFullWin(player.fullWin);
                yield return new WaitForSeconds(PART_TIME);
            }
            if (player.murniWin > 0)
            {
                mMurniWin(player.murniWin, result.cardType, onlyWin);
                yield return new WaitForSeconds(PART_TIME);
            }
            if (player.shadowWin > 0)
            {
                mShadowWin(player.shadowWin);
                yield return new WaitForSeconds(PART_TIME);
            }
            if (onlyWin > 0)
            {
                mOnlyWin(onlyWin, result.cardType);
                yield return new WaitForSeconds(PART_TIME);
            }
            if (player.jpWin + player.murniWin + player.winJetton + player.fullWin + player.shadowWin > 0)
            {
                root.OnShowSaveButton();
            }
            mPlayCor = null;
        }
    }
}
