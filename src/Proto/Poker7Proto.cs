/*
 * Message shapes for the Game6 table, as [Serializable] classes whose public fields JsonUtility
 * reads and writes. Arrays and nested objects start non-null, so a field absent from the JSON
 * leaves an empty array or a default object instead of null. ChairStatus is the seat record shared
 * by several messages. PveRoomPoker7Info nests SC_SUBS_GAME_STATUS as the table's state inside the
 * room's private data. Two gameStatus fields use UIGame6Chips.enGameState, so the numbers in the
 * JSON must match that enum.
 */
using System;
using Game6;

namespace Poker7Proto
{
    /// <summary>
    /// A game message line: mType names the one field that carries it.
    /// </summary>
    [Serializable]
    public class LuaMessage
    {
        /// <summary>
        /// Every field below is created empty, so reading one that mType does not name gives
        /// defaults rather than null.
        /// </summary>
        public int mType;
        public SC_SUBS_CALL_IN mCall_in = new SC_SUBS_CALL_IN();
        public SC_SUBS_SET_FULL mSet_full = new SC_SUBS_SET_FULL();
        public SC_SUBS_SEND_BET mSend_bet = new SC_SUBS_SEND_BET();
        public SC_SUBS_SEND_HAND_CARD mSend_hand_card = new SC_SUBS_SEND_HAND_CARD();
        public SC_SUBS_COMP_CARDS_RES mSend_comp_cards_res = new SC_SUBS_COMP_CARDS_RES();
        public SC_SUBS_COMP_CARDS_RES mSave_comp_cards_res = new SC_SUBS_COMP_CARDS_RES();
        public SC_SUBS_GAME_START mStart = new SC_SUBS_GAME_START();
        public SC_SUBS_WAIT_BET mWait_bet = new SC_SUBS_WAIT_BET();
        public SC_SUBS_ROOM_BACKLOBBY mBack_lobby = new SC_SUBS_ROOM_BACKLOBBY();
        public SC_SUBS_REFRESH_BALANCE mRefresh_balance = new SC_SUBS_REFRESH_BALANCE();
    }

    [Serializable]
    public class SC_SUBS_CALL_IN
    {
        public int logicSeq;
        public long nowCoin;
        public long allPacketJetton;
    }

    [Serializable]
    public class SC_SUBS_SET_FULL
    {
        public int logicSeq;
        public int card;
    }

    [Serializable]
    public class SC_SUBS_SEND_BET
    {
        public int logicSeq;
        public int betType;
        /// <summary>
        /// One entry per bet step; UIGame6Chips writes each entry into one chip text.
        /// </summary>
        public int[] betLists = new int[0];
        public int mGameState;
        public long totalJetton;
        public long allPacketJetton;
        public long murniWinGet;
    }

    [Serializable]
    public class SC_SUBS_SEND_HAND_CARD
    {
        public int logicSeq;
        public int[] cardList = new int[0];
    }

    [Serializable]
    public class SC_SUBS_COMP_CARDS_RES
    {
        public int logicSeq;
        public int[] cardList = new int[0];
        public int[] ShowKeyCard = new int[0];
        public int cardType;
        public int jPCardType;
        public ChairStatus nowPlayer = new ChairStatus();
    }

    [Serializable]
    public class SC_SUBS_GAME_START
    {
        public int logicSeq;
        /// <summary>
        /// Read from its number in the JSON and typed with the table's state enum.
        /// </summary>
        public UIGame6Chips.enGameState gameStatus;
        public int gameUniqueId;
        public long murniWinGet;
        public ChairStatus nowPlayer = new ChairStatus();
    }

    [Serializable]
    public class SC_SUBS_WAIT_BET
    {
        public int logicSeq;
    }

    [Serializable]
    public class SC_SUBS_REFRESH_BALANCE
    {
        public int logicSeq;
        public long allPacketJetton;
    }

    [Serializable]
    public class SC_SUBS_ROOM_BACKLOBBY
    {
        public bool result;
        public string reason;
        public string levelPlayerId;
        public long jetton;
    }

    /// <summary>
    /// The seat of the table: who plays it, the balances, the hand, the bets and the win parts.
    /// </summary>
    [Serializable]
    public class ChairStatus
    {
        public string playerid;
        public string playerNickName;
        /// <summary>
        /// UIGame6Chips.SetChipsInfo shows this as the credit.
        /// </summary>
        public long totalJetton;
        public long allPacketJetton;
        public int fullSet;
        public int[] holeCards = new int[0];
        /// <summary>
        /// SetChipsInfo shows these as the chip texts, one per bet step; entries beyond the texts
        /// are dropped.
        /// </summary>
        public int[] betLists = new int[0];
        public long winJetton;
        public long jpWin;
        public long murniWin;
        public long fullWin;
        public long shadowWin;
    }

    [Serializable]
    public class SC_SUBS_GAME_STATUS
    {
        public int logicSeq;
        public UIGame6Chips.enGameState gameStatus;
        public int gameUniqueId;
        public int fullSet;
        /// <summary>
        /// One jackpot value per jackpot text; extra values are ignored by SetJappyValue.
        /// </summary>
        public int[] mWinGet = new int[0];
        public ChairStatus nowPlayer = new ChairStatus();
        public SC_SUBS_COMP_CARDS_RES gameResult = new SC_SUBS_COMP_CARDS_RES();
    }

    /// <summary>
    /// The room's private data (FixRoomInfo.fixRoomPrivate) of a Game6 table.
    /// </summary>
    [Serializable]
    public class PveRoomPoker7Info
    {
        public int blind;
        public int coinToCash;
        public int callInCoin;
        /// <summary>
        /// Starts as an empty status, so private data without this field still yields an object to
        /// read.
        /// </summary>
        public SC_SUBS_GAME_STATUS gameStatus = new SC_SUBS_GAME_STATUS();
    }

    [Serializable]
    public class CS_SUBS_SEND_BET
    {
        public int betType;
    }

    [Serializable]
    public class CS_SUBS_SET_FULL
    {
        public int card;
    }

    [Serializable]
    public class CS_SUBS_CALL_IN
    {
        public long nowCoin;
        public int callCoinCount;
    }
}
