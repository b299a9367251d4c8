/*
 * Plays the card-send effect by turning one animation object on, and stops it by turning that
 * object off.
 */
using UnityEngine;

namespace PointGame
{
    public class UIPointSendCardAnimation : MonoBehaviour
    {
        [SerializeField] private GameObject mSendCardAnim = null;

        public void playSendCard()
        {
            mSendCardAnim.SetActive(true);
        }

        public void stopSendCard()
        {
            mSendCardAnim.SetActive(false);
        }
    }
}
