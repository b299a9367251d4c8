// Temporary placeholders so the build compiles; each is replaced by the real class in its own file.
using Game6;

namespace Poker7Proto
{
    [System.Serializable]
    public class LuaMessage
    {
        public int mType;
        public SC_SUBS_ROOM_BACKLOBBY mBack_lobby;
        public SC_SUBS_CALL_IN mCall_in;
        public SC_SUBS_REFRESH_BALANCE mRefresh_balance;
        public SC_SUBS_COMP_CARDS_RES mSave_comp_cards_res;
        public SC_SUBS_SEND_BET mSend_bet;
        public SC_SUBS_COMP_CARDS_RES mSend_comp_cards_res;
        public SC_SUBS_SEND_HAND_CARD mSend_hand_card;
        public SC_SUBS_SET_FULL mSet_full;
        public SC_SUBS_GAME_START mStart;
        public SC_SUBS_WAIT_BET mWait_bet;
    }

    [System.Serializable]
    public class SC_SUBS_CALL_IN
    {
        public long allPacketJetton;
        public int logicSeq;
        public long nowCoin;
    }

    [System.Serializable]
    public class SC_SUBS_SET_FULL
    {
        public int card;
        public int logicSeq;
    }

    [System.Serializable]
    public class SC_SUBS_SEND_BET
    {
        public long allPacketJetton;
        public int[] betLists;
        public int betType;
        public int logicSeq;
        public int mGameState;
        public long murniWinGet;
        public long totalJetton;
    }

    [System.Serializable]
    public class SC_SUBS_SEND_HAND_CARD
    {
        public int[] cardList;
        public int logicSeq;
    }

    [System.Serializable]
    public class SC_SUBS_COMP_CARDS_RES
    {
        public int[] cardList;
        public int cardType;
        public int jPCardType;
        public int logicSeq;
        public ChairStatus nowPlayer;
        public int[] ShowKeyCard;
    }

    [System.Serializable]
    public class SC_SUBS_GAME_START
    {
        public UIGame6Chips.enGameState gameStatus;
        public int gameUniqueId;
        public int logicSeq;
        public long murniWinGet;
        public ChairStatus nowPlayer;
    }

    [System.Serializable]
    public class SC_SUBS_GAME_STATUS
    {
        public int fullSet;
        public SC_SUBS_COMP_CARDS_RES gameResult;
        public UIGame6Chips.enGameState gameStatus;
        public int gameUniqueId;
        public int logicSeq;
        public int[] mWinGet;
        public ChairStatus nowPlayer;
    }

    [System.Serializable]
    public class SC_SUBS_REFRESH_BALANCE
    {
        public long allPacketJetton;
        public int logicSeq;
    }

    [System.Serializable]
    public class SC_SUBS_ROOM_BACKLOBBY
    {
        public long jetton;
        public string levelPlayerId;
        public string reason;
        public bool result;
    }

    [System.Serializable]
    public class SC_SUBS_WAIT_BET
    {
        public int logicSeq;
    }

    [System.Serializable]
    public class ChairStatus
    {
        public long allPacketJetton;
        public int[] betLists;
        public int fullSet;
        public long fullWin;
        public int[] holeCards;
        public long jpWin;
        public long murniWin;
        public string playerid;
        public string playerNickName;
        public long shadowWin;
        public long totalJetton;
        public long winJetton;
    }

    [System.Serializable]
    public class PveRoomPoker7Info
    {
        public int blind;
        public int callInCoin;
        public int coinToCash;
        public SC_SUBS_GAME_STATUS gameStatus;
    }

    [System.Serializable]
    public class CS_SUBS_SEND_BET
    {
        public int betType;
    }

    [System.Serializable]
    public class CS_SUBS_SET_FULL
    {
        public int card;
    }

    [System.Serializable]
    public class CS_SUBS_CALL_IN
    {
        public int callCoinCount;
        public long nowCoin;
    }
}
