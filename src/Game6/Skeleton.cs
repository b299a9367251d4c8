// Temporary placeholders so the build compiles; each is replaced by the real class in its own file.
using System;
using System.Collections;
using Poker7Proto;
using UnityEngine;

namespace Game6
{
    public enum Game6LocKey
    {
        KEY_GAME6_INFO_ROOM,
        KEY_GAME6_INFO_PALYING,
        KEY_GAME6_REVERT_OVER,
        KEY_GAME6_INFO_SCALE
    }

    public class UIGame6PositionChange : MonoBehaviour
    {
        public enum enPositionType
        {
            HorizontalScreen,
            VerticalScreen
        }

        public enPositionType CurPositionType;

        public void UIPositionChange(enPositionType type)
        {
        }
    }

    public static class UIGame6Config
    {
        public static string S_GAME6_CHIPSPAGE;
        public static string S_GAME6_EDITFULPAGE;
        public static string S_GAME6_RULERPAGE;
        public static string S_GAME6_TIPSPAGE;
        public static string S_GAME6_TISHIPAGE;

        public static string GetPeriodeStr(int periode)
        {
            return null;
        }

        public static void GetSportModeImage(int color, out int slot, out int num, out Color textColor)
        {
            slot = default;
            num = default;
            textColor = default;
        }
    }

    public class UIGame6TishiPage : MonoBehaviour
    {
        public void OpenMessageBox(MessageBoxType type, string title, string content, MessageBoxCallback callback)
        {
        }
    }

    public class UIGame6TipsPage : MonoBehaviour
    {
        public void OpenTipsPage(string tips)
        {
        }
    }

    public class UIGame6EditFULPage : MonoBehaviour
    {
        public void OpenEidtFULPage(int card)
        {
        }
    }

    public class UIGame6Poker : MonoBehaviour
    {
        public void GetPokerFromServer(int[] cards, bool flag)
        {
        }

        public void Init(int[] cards, bool flag)
        {
        }

        public IEnumerator SelectWinCard(int[] cards)
        {
            yield break;
        }

        public void SetHandCard(int[] cards)
        {
        }

        public IEnumerator ShowCardAni2(int[] cards, float maxTime, Action callback)
        {
            yield break;
        }

        public void ShowFulWin()
        {
        }

        public void ShowLastThreeCard(bool show)
        {
        }

        public void ShowLogo(bool show)
        {
        }

        public void ShowPokerAni(int[] cards)
        {
        }

        public void ShowWinImg()
        {
        }

        public void StopCardAnimator()
        {
        }
    }

    public class UIGame6Chips : MonoBehaviour
    {
        public enum enGameState
        {
            waitStart,
            waitBet_1,
            waitBet_3,
            sendCard_4,
            CompareCard,
            CompareCard_2
        }

        public enum enJoppyType
        {
            RoyalFlush = 0,
            FiveOfKind = 1,
            StraightFlush = 2,
            FourOfKind = 3
        }

        public float EndFullWIn(long value)
        {
            return default;
        }

        public float EndJappyWin(enJoppyType start, enJoppyType end, long value)
        {
            return default;
        }

        public float EndMurinWin(long value, int cardType, long win)
        {
            return default;
        }

        public float EndOnlyWin(long value, int cardType)
        {
            return default;
        }

        public float EndShadowWin(long value)
        {
            return default;
        }

        public void HideCash()
        {
        }

        public void Init(bool flag)
        {
        }

        public void PlayJappyBonus(enJoppyType start, enJoppyType end, long value, Action callback)
        {
        }

        public void SetCash(long value, bool flag)
        {
        }

        public void SetChipsCount(enGameState state, bool flag, int[] betLists)
        {
        }

        public void SetChipsInfo(SC_SUBS_GAME_STATUS status)
        {
        }

        public void SetChipsPrize(long value)
        {
        }

        public void SetFullWin(long value)
        {
        }

        public void SetFulShow(int value)
        {
        }

        public void SetJappyValue(int value)
        {
        }

        public void SetJappyValue(int[] values)
        {
        }

        public void SetMurinWin(long value, int cardType, long win)
        {
        }

        public void SetOnlyWin(long value, int cardType)
        {
        }

        public void SetShadowBonusValue(long value)
        {
        }

        public void SetShadowWin(long value)
        {
        }

        public void SetTFBetValue(string value)
        {
        }

        public void SetTFCrditValue(long value, bool a, bool b, bool c, int d, int e, bool f)
        {
        }

        public void SetValueRed(int index, long value)
        {
        }

        public void ShowCash()
        {
        }
    }

    public class UIGame6UserBar : MonoBehaviour
    {
        public void HideBFButton()
        {
        }

        public void Init(UIGame6Root.enCurState state, bool flag)
        {
        }

        public void SetGameStart()
        {
        }

        public void ShowBetFoldButton(bool a, bool b, bool c, bool d)
        {
        }

        public void ShowBetFoldButtonAfterSendCard()
        {
        }

        public void ShowBFButton()
        {
        }

        public void ShowCoinButton(bool a, bool b, int c)
        {
        }

        public void ShowFulButton(bool show)
        {
        }

        public void ShowSaveButton()
        {
        }
    }

    public class UIGame6ResultControl : MonoBehaviour
    {
        public delegate void JappyDelegate(int start, int end, long value);
        public delegate void MurniDelegate(long value, int cardType, long win);
        public delegate void OnlyWDelegate(long value, int cardType);
        public delegate void ShowDelegate(int[] cards, int[] keyCards);
        public delegate void WinDelegate(long value);

        public WinDelegate mFullWin;
        public JappyDelegate mJpWin;
        public MurniDelegate mMurniWin;
        public OnlyWDelegate mOnlyWin;
        public WinDelegate mShadowWin;
        public ShowDelegate OnShowCard;

        public void SetResultData(SC_SUBS_COMP_CARDS_RES data, UIGame6Root root, bool flag)
        {
        }

        public void Stop()
        {
        }
    }
}
