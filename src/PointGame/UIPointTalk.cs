/*
 * Shows or hides one chat image. When shown, index is a decimal string choosing the sprite, so "2"
 * picks aSprite[2]. Hiding leaves index unread.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PointGame
{
    public class UIPointTalk : MonoBehaviour
    {
        [SerializeField] private Image mTalkImage = null;

        public void openTalkDlg(bool view, string index, Sprite[] aSprite)
        {
            mTalkImage.gameObject.SetActive(view);
            if (view)
            {
                mTalkImage.sprite = aSprite[int.Parse(index)];
            }
        }
    }
}
