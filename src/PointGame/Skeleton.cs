// Temporary placeholders so the build compiles; each is replaced by the real class in its own file.
using ClientProto;
using DG.Tweening;
using DominoProto;
using UnityEngine;

namespace PointGame
{
    public enum PlayerMode
    {
        enPlayerMode_Game,
        enPlayerMode_Watch
    }

    public class UIPointPlayerPoker : MonoBehaviour
    {
        public void clear()
        {
        }

        public void clearPlayerCardInfo()
        {
        }

        public void clearPlayerChip()
        {
        }

        public void clearPlayerControlMove()
        {
        }

        public void clearPlayerInfo()
        {
        }

        public void clearPlayerTurnChip()
        {
        }

        public void clearPokerMove(bool flag, int index)
        {
        }

        public long getPlayerCoin()
        {
            return default;
        }

        public Transform getPokerJettonTransform()
        {
            return null;
        }

        public UIPointSendCardAnimation getPokerSendCard()
        {
            return null;
        }

        public void InitActivePlayerInfo(RoomMember member)
        {
        }

        public void OnBegining(bool flag)
        {
        }

        public void onLevelWasLoaded(int level, bool flag)
        {
        }

        public void SendPlayerInfo(hisMemberInfo info, bool a, bool b)
        {
        }

        public void setPlayerChipState(int a, int b)
        {
        }

        public void setPlayerCoin(long coin, bool flag)
        {
        }

        public void setPlayerTurnChip(UIPointPlayerCombChip.CState state, long value, bool flag)
        {
        }

        public void setTurnChip(long value, bool a, bool b)
        {
        }

        public void showEfficacySprite()
        {
        }

        public void showPlayerCardInfo(PotCmpRes res)
        {
        }

        public void showPlayerTip(string tip, float time)
        {
        }

        public void showPokerInfo(CmpPlayer player, int[] cards)
        {
        }

        public Tween ShowSendView(bool show, Transform target, bool flag)
        {
            return null;
        }

        public void suggestCardMode(bool flag)
        {
        }
    }

    public class UIPointPlayerChip : MonoBehaviour
    {
        public enum CType
        {
        }
    }

    public class UIPointPlayerCombChip : MonoBehaviour
    {
        public enum CState
        {
        }
    }

    public class UIPointTalk : MonoBehaviour
    {
        public void openTalkDlg(bool show, string text, Sprite[] sprites)
        {
        }
    }

    public class UIPointSendCardAnimation : MonoBehaviour
    {
        public void playSendCard()
        {
        }

        public void stopSendCard()
        {
        }
    }

    public class RootForPointGame : MonoBehaviour
    {
        public int mCurSitNum;

        public static RootForPointGame GetInstance()
        {
            return null;
        }

        public long getMinBindSeatLimit()
        {
            return default;
        }

        public GameObject getPlayerGameObject(int index)
        {
            return null;
        }

        public GameObject getPlayerPosition(int index)
        {
            return null;
        }

        public int getRoomPlayerCount()
        {
            return default;
        }

        public void showMessageLabel(string text)
        {
        }
    }
}
