/*
 * Drives one seat of the point-game table. It holds a game view and a watch view of type
 * UIPointPlayerPoker, and most public methods read mMode, pick the matching view, skip it when
 * null and forward the call, so changing the mode redirects later calls without touching the
 * views. Occupancy changes go through setPlayerInfo or SendPlayerInfo for live rooms,
 * SendPlayerInfo(hisMemberInfo) for history replay, and playerLeave or echoPlayerResult(long) for
 * departures; these switch the poker, invite and sit-down panels so the seat shows either a player
 * or an empty-seat prompt. The seat also keeps its own turn-chip total, bet state, playing and
 * fold flags, and chair and room ids. setPlayerView clears identity and sets mMode, so it belongs
 * before setPlayerInfo, which reads mMode and fills in the identity.
 */
using UnityEngine;
using UnityEngine.UI;
using ClientProto;
using DominoProto;
using DG.Tweening;

namespace PointGame
{
    public class UIPointPlayer : MonoBehaviour
    {
        //两个View 一个等待状态，一个比赛状态
        [SerializeField] private UIPointPlayerPoker mUIGame4PlayerPokerGame = null;
        /// <summary>
        /// The watch-mode view. playerLeave, echoPlayerResult(long) and
        /// SendPlayerInfo(hisMemberInfo) hide its object, and setPlayerInfo shows it only in watch
        /// mode.
        /// </summary>
        [SerializeField] private UIPointPlayerPoker mUIGame4PlayerPokerWatch = null;
        /// <summary>
        /// Root of the occupied-seat display: switched on while a member sits here and off for an
        /// empty seat.
        /// </summary>
        [SerializeField] private GameObject mPokerRootObj = null;
        /// <summary>
        /// Empty-seat prompt used in game mode; setPlayerInfo and playerLeave keep it and
        /// mSitdownRootObj from being on together.
        /// </summary>
        [SerializeField] private GameObject mInviteRootObj = null;
        /// <summary>
        /// Empty-seat prompt used in watch mode, mostly switched on through setPlayerSitdownPanel
        /// rather than directly.
        /// </summary>
        [SerializeField] private GameObject mSitdownRootObj = null;
        /// <summary>
        /// Listeners for both buttons are added in OnEnable and removed in OnDisable.
        /// </summary>
        [SerializeField] private Button mInviteButton = null;
        [SerializeField] private Button mSitdownButton = null;
        /// <summary>
        /// Used without a null check by sendStartTalk and showUserResult, so it must be assigned in
        /// the inspector.
        /// </summary>
        [SerializeField] private UIPointTalk mTalk = null;
        [SerializeField] private UIPointPlayerChip mPlayerStartUpChip = null;

        /// <summary>
        /// Chooses which view receives forwarded calls. With any value other than Game or Watch,
        /// the forwarding methods do nothing and the getters return null or 0.
        /// </summary>
        [SerializeField] private PlayerMode mMode;

        /// <summary>
        /// Set by setPlayerInfo and SendPlayerInfo, then handed to the take-coin page when the
        /// sit-down button is clicked.
        /// </summary>
        private string mRoomID = null;

        /// <summary>
        /// Running chip total for the current turn. setPlayerTurnChip and addPlayerTurnChip add to
        /// it, setTurnChip and updateTurnChip replace it, and clearPlayer, clearTurnChip and
        /// clearPlayerTurnInfo reset it to 0.
        /// </summary>
        private long mTurnAllChip = 0;
        /// <summary>
        /// Holds the int value of the last CState passed to setPlayerTurnChip or addPlayerTurnChip,
        /// or whatever setBetState stored; resetBetState and clearBetState return it to 0.
        /// </summary>
        private int mBetState = 0;
        [SerializeField] private bool mIsPlaying = false;//桌上是否在玩玩家

        /// <summary>
        /// Stays -1 until setPlayerInfo or SendPlayerInfo assigns a chair. clearPlayer does not
        /// reset it, so it survives a departure.
        /// </summary>
        private int mChairID = -1;
        private string mID = string.Empty;
        private string mName = string.Empty;

        [SerializeField] private bool isPlayerFold = false;//玩家是否弃牌

        /// <summary>
        /// Written by setSeatNumber and setPlayerPosition; -1 means no layout has been applied yet.
        /// </summary>
        private int mCurRoomCount = -1;
        private int mCurPosition = -1;

        /// <summary>
        /// Anchors for the five-seat and seven-seat layouts. A missing anchor hides the whole seat
        /// when that layout is chosen.
        /// </summary>
        [SerializeField]private Transform playerFivePosition;
        [SerializeField]private Transform playerSevenPosition;

        private float PLAYER_MOVE_TIME = 0.5f;

        /// <summary>
        /// Clears chips only on the view that matches mMode; the other view keeps what it showed.
        /// </summary>
        public void clearPlayerChip()
        {
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.clearPlayerChip();
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.clearPlayerChip();
                }
            }
        }

        /// <summary>
        /// Makes the same view call as clearPlayerChip, so it also leaves the view of the other
        /// mode untouched.
        /// </summary>
        public void clearPlayerAllChip()
        {
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.clearPlayerChip();
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.clearPlayerChip();
                }
            }
        }

        /// <summary>
        /// The flag set here gates IsPlayer and IsPlayerActive and is passed on to the views by
        /// setSeatNumber and moveChip.
        /// </summary>
        public void setPlayerIsPlaying(bool isPlay)
        {
            mIsPlaying = isPlay;
        }

        /// <summary>
        /// Removing the listeners that OnEnable adds stops a disable and re-enable cycle from
        /// registering each handler twice, which would make one click run the handler twice.
        /// </summary>
        void OnDisable()
        {
            if (mInviteButton != null)
            {
                mInviteButton.onClick.RemoveListener(onClickInviteRoomID);
            }
            if (mSitdownButton != null)
            {
                mSitdownButton.onClick.RemoveListener(onClickSitdownRoomID);
            }
        }

        /// <summary>
        /// Passes straight to the talk dialog; see mTalk for the null requirement.
        /// </summary>
        public void sendStartTalk(bool view, string index, Sprite[] aSprite)
        {
            mTalk.openTalkDlg(view, index, aSprite);
        }

        public void doPlayerAction()
        {

        }

        public void onPlayerAction()
        {

        }

        public int getPlayerChairID()
        {
            return mChairID;
        }

        /// <summary>
        /// Unlike the mode-based forwarders, this clears the turn chip on both views, so a view
        /// hidden by a mode change also drops its value. Only the views change; mTurnAllChip keeps
        /// its total.
        /// </summary>
        public void clearPlayerTurnChip()
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.clearPlayerTurnChip();
            }
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.clearPlayerTurnChip();
            }
        }

        /// <summary>
        /// Same effect as clearPlayerTurnChip.
        /// </summary>
        public void clearPlayerTurnChipInfo()
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.clearPlayerTurnChip();
            }
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.clearPlayerTurnChip();
            }
        }

        /// <summary>
        /// True only when this object is itself active and mIsPlaying is set. activeSelf ignores
        /// parents, so a seat under an inactive parent can still count, while a seat switched off
        /// with mIsPlaying still true does not. isPlayer reads the flag alone.
        /// </summary>
        public bool IsPlayer()
        {
            bool bIsPlayer = false;
            if (gameObject.activeSelf)
            {
                if (mIsPlaying)
                {
                    bIsPlayer = true;
                }
            }
            return bIsPlayer;
        }

        /// <summary>
        /// Same test as IsPlayer.
        /// </summary>
        public bool IsPlayerActive()
        {
            bool bIsPlayer = false;
            if (gameObject.activeSelf)
            {
                if (mIsPlaying)
                {
                    bIsPlayer = true;
                }
            }
            return bIsPlayer;
        }

        /// <summary>
        /// Returns the chip anchor of the current mode's view, or null when that view is unassigned
        /// or the mode is neither value, so callers must handle null.
        /// </summary>
        public Transform getPokerJetton()
        {
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.getPokerJettonTransform();
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.getPokerJettonTransform();
                }
            }
            return null;
        }

        /// <summary>
        /// Same result as getPokerJetton.
        /// </summary>
        public Transform getPokerJettonTransform()
        {
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.getPokerJettonTransform();
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.getPokerJettonTransform();
                }
            }
            return null;
        }

        /// <summary>
        /// amount is added to mTurnAllChip and the view receives the running total, not the amount.
        /// For example, calls with 100 and then 50 send 100 and then 150. The bet state is
        /// overwritten each time, and the total grows even when the mode's view is null.
        /// </summary>
        public void setPlayerTurnChip(UIPointPlayerCombChip.CState gameState, long amount, bool bMove = false)
        {
            mTurnAllChip += amount;
            mBetState = (int)gameState;
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.setPlayerTurnChip(gameState, mTurnAllChip, bMove);
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.setPlayerTurnChip(gameState, mTurnAllChip, bMove);
                }
            }
        }

        /// <summary>
        /// Same accumulation as setPlayerTurnChip; only the clear and reset methods or setTurnChip
        /// bring the total back down.
        /// </summary>
        public void addPlayerTurnChip(UIPointPlayerCombChip.CState gameState, long amount, bool bMove = false)
        {
            mTurnAllChip += amount;
            mBetState = (int)gameState;
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.setPlayerTurnChip(gameState, mTurnAllChip, bMove);
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.setPlayerTurnChip(gameState, mTurnAllChip, bMove);
                }
            }
        }

        /// <summary>
        /// Forwards the position and state pair unchanged to the mode's view; nothing is stored on
        /// this component.
        /// </summary>
        public void setPlayerChipState(int pos, int state)
        {
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.setPlayerChipState(pos, state);
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.setPlayerChipState(pos, state);
                }
            }
        }

        /// <summary>
        /// Same as setPlayerChipState.
        /// </summary>
        public void setChipState(int pos, int state)
        {
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.setPlayerChipState(pos, state);
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.setPlayerChipState(pos, state);
                }
            }
        }

        /// <summary>
        /// Unlike most forwarders, this picks the view by whether its object is active, not by
        /// mMode, and tries the game view first. The game view gets the IsSelfView result, while
        /// the watch view is always told false. With both objects inactive nothing happens.
        /// </summary>
        internal void clearPokerMove(int num)
        {
            if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf)
            {
                mUIGame4PlayerPokerGame.clearPokerMove(IsSelfView(), num);
            }
            else if (mUIGame4PlayerPokerWatch != null && mUIGame4PlayerPokerWatch.gameObject.activeSelf)
            {
                mUIGame4PlayerPokerWatch.clearPokerMove(false, num);
            }
        }

        /// <summary>
        /// Same as clearPokerMove.
        /// </summary>
        internal void clearPlayerPokerMove(int num)
        {
            if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf)
            {
                mUIGame4PlayerPokerGame.clearPokerMove(IsSelfView(), num);
            }
            else if (mUIGame4PlayerPokerWatch != null && mUIGame4PlayerPokerWatch.gameObject.activeSelf)
            {
                mUIGame4PlayerPokerWatch.clearPokerMove(false, num);
            }
        }

        /// <summary>
        /// Skipped while the turn total is 0, so a seat that bet nothing this turn starts no chip
        /// move.
        /// </summary>
        public void addNextFrameChip(UIPointPlayerChip.CType type)
        {
            if (mTurnAllChip != 0)
            {
                timeCoinMove(type, true);
            }
        }

        /// <summary>
        /// Same as addNextFrameChip.
        /// </summary>
        public void AddNextFrameChip(UIPointPlayerChip.CType type)
        {
            if (mTurnAllChip != 0)
            {
                timeCoinMove(type, true);
            }
        }

        /// <summary>
        /// Returns the stored int rather than a CState value.
        /// </summary>
        public int getPlayerBetState()
        {
            return mBetState;
        }

        public int getBetState()
        {
            return mBetState;
        }

        /// <summary>
        /// Clears card info on both views whatever the mode. Close,
        /// initPlayerCardInfoForStartNewGame, playerLeave and echoPlayerResult(long) call it after
        /// their own clearing.
        /// </summary>
        public void clearPlayerCardInfo()
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.clearPlayerCardInfo();
            }
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.clearPlayerCardInfo();
            }
        }

        public void clearCardInfo()
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.clearPlayerCardInfo();
            }
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.clearPlayerCardInfo();
            }
        }

        public string getPlayerName()
        {
            return mName;
        }

        public string getName()
        {
            return mName;
        }

        public void clearTalkInfo()
        {

        }

        public void resetTalkInfo()
        {

        }

        /// <summary>
        /// Replaces the total instead of adding to it, and a later setPlayerTurnChip builds on the
        /// new value. Example: after setTurnChip(300), setPlayerTurnChip with 50 sends 350 to the
        /// view.
        /// </summary>
        public void setTurnChip(long chip)
        {
            Debug.LogError("SetTurnChip：" + chip);
            mTurnAllChip = chip;
        }

        /// <summary>
        /// Same as setTurnChip.
        /// </summary>
        public void updateTurnChip(long chip)
        {
            Debug.LogError("SetTurnChip：" + chip);
            mTurnAllChip = chip;
        }

        /// <summary>
        /// Resets the views for a new hand. It clears the game view, then the watch view only when
        /// it is a different object, stops the move coroutine when a handle is held, and ends with
        /// clearPlayerCardInfo on both views. Seat identity and the turn total are left as they
        /// are.
        /// </summary>
        public void initPlayerCardInfoForStartNewGame()
        {
            clearTalkInfo();
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.clear();
            }
            // The reference comparison keeps a view shared by both fields from being cleared
            // twice.
            if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame && mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.clear();
            }
            // Prevents passing a null handle to StopCoroutine.
            if (mPlayerMoveCor != null)
            {
                StopCoroutine(mPlayerMoveCor);
            }
            clearPlayerCardInfo();
        }

        /// <summary>
        /// Returns the seat's own total. moveChip does not update it, so it can differ from the
        /// value last passed to a view.
        /// </summary>
        public long getPlayerTurnChip()
        {
            return mTurnAllChip;
        }

        public long GetTurnChip()
        {
            return mTurnAllChip;
        }

        /// <summary>
        /// Forwards the pot comparison result to the view of the current mode only.
        /// </summary>
        public void showPlayerCardInfo(PotCmpRes CardInfo)
        {
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.showPlayerCardInfo(CardInfo);
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.showPlayerCardInfo(CardInfo);
                }
            }
        }

        /// <summary>
        /// Same as showPlayerCardInfo.
        /// </summary>
        public void showCardInfo(PotCmpRes CardInfo)
        {
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.showPlayerCardInfo(CardInfo);
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.showPlayerCardInfo(CardInfo);
                }
            }
        }

        /// <summary>
        /// time is forwarded unchanged, with -1 as the default when the caller gives none.
        /// </summary>
        public void showPlayerTip(string text, float time = -1f)
        {
            // A tip shows only in game mode and only when the seat has a game view of its own.
            if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame != mUIGame4PlayerPokerWatch && mMode == PlayerMode.enPlayerMode_Game)
            {
                mUIGame4PlayerPokerGame.showPlayerTip(text, time);
            }
        }

        /// <summary>
        /// Same condition and call as showPlayerTip.
        /// </summary>
        public void showTip(string text, float time = -1f)
        {
            if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame != mUIGame4PlayerPokerWatch && mMode == PlayerMode.enPlayerMode_Game)
            {
                mUIGame4PlayerPokerGame.showPlayerTip(text, time);
            }
        }

        /// <summary>
        /// The coin value goes to the mode's view. This component keeps no coin field of its own,
        /// so getPlayerCoin reads the value back from that view.
        /// </summary>
        public void setPlayerCoin(long coin)
        {
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.setPlayerCoin(coin, true);
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.setPlayerCoin(coin, true);
                }
            }
        }

        /// <summary>
        /// Same as setPlayerCoin.
        /// </summary>
        public void updatePlayerCoin(long coin)
        {
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.setPlayerCoin(coin, true);
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.setPlayerCoin(coin, true);
                }
            }
        }

        /// <summary>
        /// Returns 0 when the mode's view is missing, which a caller cannot tell apart from an
        /// actual balance of 0.
        /// </summary>
        public long getPlayerCoin()
        {
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.getPlayerCoin();
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.getPlayerCoin();
                }
            }
            return 0;
        }

        /// <summary>
        /// Same as getPlayerCoin.
        /// </summary>
        public long getCoin()
        {
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.getPlayerCoin();
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.getPlayerCoin();
                }
            }
            return 0;
        }

        /// <summary>
        /// Toggles the suggested-card mode on the current mode's view only.
        /// </summary>
        public void suggestCardMode(bool isOn)
        {
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.suggestCardMode(isOn);
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.suggestCardMode(isOn);
                }
            }
        }

        /// <summary>
        /// Same as suggestCardMode.
        /// </summary>
        public void setSuggestCardMode(bool isOn)
        {
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.suggestCardMode(isOn);
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.suggestCardMode(isOn);
                }
            }
        }

        /// <summary>
        /// 显示邀请并隐藏坐下-----------或者-----------显示坐下并隐藏邀请
        /// </summary>
        public void playerEmptyInDistribution(bool isInvite)
        {
            // A swap happens only when the panel being hidden is active at the time. With isInvite
            // true the invite panel is hidden and setPlayerSitdownPanel shows the sit-down panel;
            // with false the sit-down panel is hidden and the invite panel shown. If the panel to
            // hide is already off, nothing changes.
            if (isInvite)
            {
                if (mInviteRootObj != null && mInviteRootObj.gameObject.activeSelf)
                {
                    mInviteRootObj.gameObject.SetActive(false);
                    if (mSitdownRootObj != null)
                    {
                        // Going through setPlayerSitdownPanel also sets the sit-down button's
                        // enabled state.
                        setPlayerSitdownPanel();
                    }
                }
            }
            else
            {
                if (mSitdownRootObj != null && mSitdownRootObj.gameObject.activeSelf)
                {
                    mSitdownRootObj.gameObject.SetActive(false);
                    if (mInviteRootObj != null)
                    {
                        mInviteRootObj.gameObject.SetActive(true);
                    }
                }
            }
        }

        public bool getIsPlaying()
        {
            return mIsPlaying;
        }

        /// <summary>
        /// Returns true when the two view fields hold different objects and false when they hold
        /// the same one, including when both are null. No state changes.
        /// </summary>
        public bool setUserView()
        {
            if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same reference test as setUserView.
        /// </summary>
        public bool CheckIfTurnEnd()
        {
            if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame)
            {
                return true;
            }
            return false;
        }

        public void setIsPlaying(bool isPlaying)
        {
            mIsPlaying = isPlaying;
        }

        /// <summary>
        /// Returns the send-card animation of the mode's view, or null.
        /// </summary>
        public UIPointSendCardAnimation getUIGame4PokerSendCard()
        {
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.getPokerSendCard();
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.getPokerSendCard();
                }
            }
            return null;
        }

        /// <summary>
        /// A count of -1 means the room's player count is fetched from RootForPointGame, and a pos
        /// of -1 means the layout anchor is used instead of another seat's transform. Both values
        /// are stored before the layout is chosen.
        /// </summary>
        public void setSeatNumber(int pos = -1, int count = -1)
        {
            mCurRoomCount = count == -1 ? RootForPointGame.GetInstance().getRoomPlayerCount() : count;
            mCurPosition = pos;
            switch (mCurRoomCount)
            {
                // In a five-seat room the seat moves to playerFivePosition, or to the object
                // getPlayerGameObject returns for pos; in a seven-seat room it moves to
                // playerSevenPosition, or to the object getPlayerPosition returns for pos.
                case 5:
                    // A null anchor hides the seat even when pos names another seat to copy.
                    if (playerFivePosition == null)
                    {
                        gameObject.SetActive(false);
                    }
                    else
                    {
                        transform.position = pos == -1 ? playerFivePosition.position : RootForPointGame.GetInstance().getPlayerGameObject(pos).transform.position;
                    }
                    break;
                case 7:
                    if (playerSevenPosition == null)
                    {
                        gameObject.SetActive(false);
                    }
                    else
                    {
                        transform.position = pos == -1 ? playerSevenPosition.position : RootForPointGame.GetInstance().getPlayerPosition(pos).transform.position;
                    }
                    break;
                // Any other count is logged and the position left unchanged.
                default:
                    Debug.LogError("error player postion count :" + mCurRoomCount);
                    break;
            }
            // The views learn the room size and playing flag only for the default seat. Example:
            // setSeatNumber() in a seven-seat room moves to the seven-seat anchor and informs both
            // views; setSeatNumber(2, 5) moves to the object returned for 2 and informs neither.
            if (pos == -1)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.onLevelWasLoaded(mCurRoomCount, mIsPlaying);
                }
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.onLevelWasLoaded(mCurRoomCount, mIsPlaying);
                }
            }
        }

        /// <summary>
        /// Same steps as setSeatNumber.
        /// </summary>
        public void setPlayerPosition(int pos = -1, int count = -1)
        {
            mCurRoomCount = count == -1 ? RootForPointGame.GetInstance().getRoomPlayerCount() : count;
            mCurPosition = pos;
            switch (mCurRoomCount)
            {
                case 5:
                    if (playerFivePosition == null)
                    {
                        gameObject.SetActive(false);
                    }
                    else
                    {
                        transform.position = pos == -1 ? playerFivePosition.position : RootForPointGame.GetInstance().getPlayerGameObject(pos).transform.position;
                    }
                    break;
                case 7:
                    if (playerSevenPosition == null)
                    {
                        gameObject.SetActive(false);
                    }
                    else
                    {
                        transform.position = pos == -1 ? playerSevenPosition.position : RootForPointGame.GetInstance().getPlayerPosition(pos).transform.position;
                    }
                    break;
                default:
                    Debug.LogError("error player postion count :" + mCurRoomCount);
                    break;
            }
            if (pos == -1)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.onLevelWasLoaded(mCurRoomCount, mIsPlaying);
                }
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.onLevelWasLoaded(mCurRoomCount, mIsPlaying);
                }
            }
        }

        /// <summary>
        /// Marks the seat folded only when the view for the current mode exists; otherwise the flag
        /// stays as it was. Nothing is forwarded to the view.
        /// </summary>
        public void echoPlayerResult()
        {
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    setPlayerFold(true);
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    setPlayerFold(true);
                }
            }
        }

        /// <summary>
        /// Same as echoPlayerResult().
        /// </summary>
        public void foldPlayer()
        {
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    setPlayerFold(true);
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    setPlayerFold(true);
                }
            }
        }

        public bool getIsUsePlyerResult()
        {
            return false;
        }

        public bool getPlayerViewStatus()
        {
            return false;
        }

        /// <summary>
        /// Resets identity, turn total and playing flag. The chair and room ids, bet state and fold
        /// flag survive, so callers reset those separately when needed.
        /// </summary>
        private void clearPlayer()
        {
            mID = string.Empty;
            mName = string.Empty;
            mTurnAllChip = 0;
            mIsPlaying = false;
        }

        /// <summary>
        /// Depends on the GameObject's name matching the literal exactly, so renaming the object in
        /// the scene takes away this seat's self status. A seat in watch mode is never the self
        /// view.
        /// </summary>
        public bool IsSelfView()
        {
            return mMode == PlayerMode.enPlayerMode_Game && gameObject.name == "PlayerInfo_0 (0)";
        }

        /// <summary>
        /// Same test as IsSelfView.
        /// </summary>
        public bool IsSelf()
        {
            return mMode == PlayerMode.enPlayerMode_Game && gameObject.name == "PlayerInfo_0 (0)";
        }

        public void playerShow(long gold, long TurnGold, long AutoGold)
        {
        }

        public void updatePlayerShow(long gold, long TurnGold, long AutoGold)
        {
        }

        public string getPlayerID()
        {
            return mID;
        }

        public string getPlayerUID()
        {
            return mID;
        }

        /// <summary>
        /// Read back through getPlayerFoldStatus and isFold; setPlayerInfo clears it in game mode.
        /// </summary>
        public void setPlayerFold(bool bFold)
        {
            isPlayerFold = bFold;
        }

        public void SetFold(bool bFold)
        {
            isPlayerFold = bFold;
        }

        public bool getPlayerFoldStatus()
        {
            return isPlayerFold;
        }

        public bool isFold()
        {
            return isPlayerFold;
        }

        public void clearUserResult()
        {
        }

        public void clearPlayerResult()
        {
        }

        /// <summary>
        /// clearPlayer runs before the mode changes, so a mode switch starts from an empty identity
        /// and a zero turn total. The views and panels are not touched; only this object's
        /// activation changes.
        /// </summary>
        public void setPlayerView(PlayerMode tempMode, bool bView)
        {
            clearPlayer();
            mMode = tempMode;
            gameObject.SetActive(bView);
        }

        /// <summary>
        /// Same as setPlayerView.
        /// </summary>
        public void setUserPlayerView(PlayerMode tempMode, bool bView)
        {
            clearPlayer();
            mMode = tempMode;
            gameObject.SetActive(bView);
        }

        /// <summary>
        /// Uses the same reset steps as initPlayerCardInfoForStartNewGame. setPlayerInfo and
        /// SendPlayerInfo call it before showing the new occupant, so the views are cleared first.
        /// </summary>
        public void Close()
        {
            clearTalkInfo();
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.clear();
            }
            if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame && mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.clear();
            }

            if (mPlayerMoveCor != null)
            {
                StopCoroutine(mPlayerMoveCor);
            }
            clearPlayerCardInfo();
        }

        public void timeCoinMove(UIPointPlayerChip.CType type, bool bMove = false)
        {

        }

        public void moveChip2(UIPointPlayerChip.CType type, bool bMove = false)
        {
        }

        /// <summary>
        /// Stores any int without checking it against CState values.
        /// </summary>
        public void setBetState(int state)
        {
            mBetState = state;
        }

        public void setPlayerBetState(int state)
        {
            mBetState = state;
        }

        public void resetBetState()
        {
            mBetState = 0;
        }

        public void clearBetState()
        {
            mBetState = 0;
        }

        /// <summary>
        /// Zeroes only the stored total; the views keep whatever turn chip they display until
        /// clearPlayerTurnChip runs.
        /// </summary>
        public void clearPlayerTurnInfo()
        {
            mTurnAllChip = 0;
        }

        public void clearTurnChip()
        {
            mTurnAllChip = 0;
        }

        /// <summary>
        /// Unity calls this on each activation, and OnDisable removes the listeners on each
        /// deactivation, so each handler stays registered once.
        /// </summary>
        void OnEnable()
        {
            if (mInviteButton != null)
            {
                mInviteButton.onClick.AddListener(onClickInviteRoomID);
            }
            if (mSitdownButton != null)
            {
                mSitdownButton.onClick.AddListener(onClickSitdownRoomID);
            }
        }

        void Start()
        {

        }

        /// <summary>
        /// Tells the mode's view to begin and marks the seat folded in the same step; when that
        /// view is missing, neither happens.
        /// </summary>
        public void showPlayerInfo()
        {
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.OnBegining(true);
                    setPlayerFold(true);
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.OnBegining(true);
                    setPlayerFold(true);
                }
            }
        }

        /// <summary>
        /// Same as showPlayerInfo.
        /// </summary>
        public void beginPlayerInfo()
        {
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.OnBegining(true);
                    setPlayerFold(true);
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.OnBegining(true);
                    setPlayerFold(true);
                }
            }
        }

        /// <summary>
        /// Returns the playing flag without the active check that IsPlayer adds.
        /// </summary>
        public bool isPlayer()
        {
            return mIsPlaying;
        }

        public int getChairID()
        {
            return mChairID;
        }

        /// <summary>
        /// Makes the same view call as clearPlayerControlMove.
        /// </summary>
        public void showPlayerCardInfoOver()
        {
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.clearPlayerControlMove();
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.clearPlayerControlMove();
                }
            }
        }

        public void clearPlayerControlMove()
        {
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.clearPlayerControlMove();
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.clearPlayerControlMove();
                }
            }
        }

        /// <summary>
        /// 显示邀请并隐藏坐下-----------或者-----------显示坐下并隐藏邀请
        /// </summary>
        public void ShowInvitationOrSit(bool isInvite)
        {
            // Same logic as playerEmptyInDistribution.
            if (isInvite)
            {
                if (mInviteRootObj != null && mInviteRootObj.gameObject.activeSelf)
                {
                    mInviteRootObj.gameObject.SetActive(false);
                    if (mSitdownRootObj != null)
                    {
                        setPlayerSitdownPanel();
                    }
                }
            }
            else
            {
                if (mSitdownRootObj != null && mSitdownRootObj.gameObject.activeSelf)
                {
                    mSitdownRootObj.gameObject.SetActive(false);
                    if (mInviteRootObj != null)
                    {
                        mInviteRootObj.gameObject.SetActive(true);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the talk dialog exactly as sendStartTalk does.
        /// </summary>
        public void showUserResult(bool view, string index, Sprite[] aSprite)
        {
            mTalk.openTalkDlg(view, index, aSprite);
        }

        /// <summary>
        /// Opening forwards to the mode's view and returns its tween; closing shuts the send view
        /// on both views and returns null. Opening with the mode's view missing also returns null,
        /// so callers must check. Example: timeViewsSend(false, anchor) ignores anchor and passes
        /// null and false to both views.
        /// </summary>
        public Tween timeViewsSend(bool isOpen, Transform startPos, bool isSelfView = false)
        {
            if (isOpen)
            {
                if (mMode == PlayerMode.enPlayerMode_Game)
                {
                    if (mUIGame4PlayerPokerGame != null)
                    {
                        return mUIGame4PlayerPokerGame.ShowSendView(true, startPos, isSelfView);
                    }
                }
                else if (mMode == PlayerMode.enPlayerMode_Watch)
                {
                    if (mUIGame4PlayerPokerWatch != null)
                    {
                        return mUIGame4PlayerPokerWatch.ShowSendView(true, startPos, isSelfView);
                    }
                }
            }
            else
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.ShowSendView(false, null, false);
                }
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.ShowSendView(false, null, false);
                }
            }
            return null;
        }

        /// <summary>
        /// Same as timeViewsSend.
        /// </summary>
        public Tween showSendView(bool isOpen, Transform startPos, bool isSelfView = false)
        {
            if (isOpen)
            {
                if (mMode == PlayerMode.enPlayerMode_Game)
                {
                    if (mUIGame4PlayerPokerGame != null)
                    {
                        return mUIGame4PlayerPokerGame.ShowSendView(true, startPos, isSelfView);
                    }
                }
                else if (mMode == PlayerMode.enPlayerMode_Watch)
                {
                    if (mUIGame4PlayerPokerWatch != null)
                    {
                        return mUIGame4PlayerPokerWatch.ShowSendView(true, startPos, isSelfView);
                    }
                }
            }
            else
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.ShowSendView(false, null, false);
                }
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.ShowSendView(false, null, false);
                }
            }
            return null;
        }

        /// <summary>
        /// Looks the animation up through getSendCard on each call, so it follows the current mode;
        /// a null result does nothing.
        /// </summary>
        public void playSendCardAnimation()
        {
            UIPointSendCardAnimation sendCard = getSendCard();
            if (sendCard != null)
            {
                sendCard.playSendCard();
            }
        }

        /// <summary>
        /// Same as playSendCardAnimation.
        /// </summary>
        public void startSendCardAnimation()
        {
            UIPointSendCardAnimation sendCard = getSendCard();
            if (sendCard != null)
            {
                sendCard.playSendCard();
            }
        }

        /// <summary>
        /// Stops the animation of the current mode's view; a null result does nothing.
        /// </summary>
        public void stopSendCardAnimation()
        {
            UIPointSendCardAnimation sendCard = getSendCard();
            if (sendCard != null)
            {
                sendCard.stopSendCard();
            }
        }

        /// <summary>
        /// Same as stopSendCardAnimation.
        /// </summary>
        public void endSendCardAnimation()
        {
            UIPointSendCardAnimation sendCard = getSendCard();
            if (sendCard != null)
            {
                sendCard.stopSendCard();
            }
        }

        #region 按钮点击事件
        /// <summary>
        /// Plays the click sound and logs; this handler sends no invitation request.
        /// </summary>
        void onClickInviteRoomID()
        {
            LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().getAudio(AudioKEY.DOMINO_CLICK));
            Debug.Log("邀请好友");
        }

        /// <summary>
        /// Reads the room-enter body from LobbyManager and parses its fixRoomPrivate JSON into
        /// FixRoomTexasInfo for the seat's gold limits.
        /// </summary>
        void onClickSitdownRoomID()
        {
            var roomEnter = LMMonoSingleton<LobbyManager>.GetInstance().GetSCCMDRoomEnterBody();
            var fixRoomInfo = JsonUtility.FromJson<FixRoomTexasInfo>(roomEnter.roomInfo.fixRoomPrivate);
            // The test is strictly less than: with minGold 1000, a coin balance of 800 shows the
            // message and returns before any page opens or the seat number is recorded, while
            // exactly 1000 passes.
            if (LMMonoSingleton<LoginManager>.GetInstance().GetUserInfo().coin < fixRoomInfo.minGold)
            {
                RootForPointGame.GetInstance().showMessageLabel(LMMonoSingleton<LocManager>.GetInstance().getValueString(LocKEY.KEY_GAME5_SITDOWN_MONEY_NOT_ENOUGH));
                return;
            }
            Debug.Log("坐下:" + mChairID);
            LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().getAudio(AudioKEY.DOMINO_CLICK));

            // The user's whole balance is passed to the take-coin page along with the room's min
            // and max gold, game id, room id and this chair id. The prefab and its component are
            // both null-checked, so a failed load skips the page but still records the seat number
            // below.
            var totalAmount = LMMonoSingleton<LoginManager>.GetInstance().GetUserInfo().coin;
            GameObject takeCoinGo = UIPrefabLoader.createUIPrefab(UIPrefabLoader.GetCommonUIParent(), false);
            if (takeCoinGo != null)
            {
                UITakeCoinPage takeCoinPage = takeCoinGo.GetComponent<UITakeCoinPage>();
                if (takeCoinPage != null)
                {
                    takeCoinPage.ShowUITakeCoinPage(totalAmount, fixRoomInfo.minGold, fixRoomInfo.maxGold, roomEnter.gameid, mRoomID, 1, mChairID, true, 0L);
                }
            }

            // The seat number comes from the object's name: split on a space, take the second part
            // and strip the parentheses. For the name IsSelfView checks, "(0)" becomes "0" and
            // then 0. A name with no space makes index 1 throw, and since TryParse writes its out
            // field even on failure, a non-numeric part sets mCurSitNum to 0.
            if (int.TryParse(this.gameObject.name.Split(' ')[1].Replace("(", string.Empty).Replace(")", string.Empty), out RootForPointGame.GetInstance().mCurSitNum))
            {
                print("cur Click is " + RootForPointGame.GetInstance().mCurSitNum);
            }
        }
        #endregion

        /// <summary>
        /// Chair and room ids are stored first and kept in both branches. With a member, the
        /// identity is copied, the poker root is shown, both prompts are hidden, and the mode's
        /// view is shown and initialised while the other is hidden. With null, both views and the
        /// poker root are hidden and the mode picks the prompt. The identity fields are not cleared
        /// on null.
        /// </summary>
        public void setPlayerInfo(ClientProto.RoomMember roomMemberInfo, int chairId, string roomId)
        {
            mChairID = chairId;
            mRoomID = roomId;
            Close();
            if (roomMemberInfo != null)
            {
                mID = roomMemberInfo.id;
                mName = roomMemberInfo.name;
                if (mPokerRootObj != null)
                {
                    mPokerRootObj.gameObject.SetActive(true);
                }
                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(false);
                }
                if (mSitdownRootObj != null)
                {
                    mSitdownRootObj.gameObject.SetActive(false);
                }
                if (mMode == PlayerMode.enPlayerMode_Game)
                {
                    if (mUIGame4PlayerPokerWatch != null)
                    {
                        mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
                    }
                    if (mUIGame4PlayerPokerGame != null)
                    {
                        mUIGame4PlayerPokerGame.gameObject.SetActive(true);
                        mUIGame4PlayerPokerGame.InitActivePlayerInfo(roomMemberInfo);
                        // Only game mode clears the fold flag; in watch mode it keeps its earlier
                        // value.
                        setPlayerFold(false);
                    }
                }
                else if (mMode == PlayerMode.enPlayerMode_Watch)
                {
                    if (mUIGame4PlayerPokerGame != null)
                    {
                        mUIGame4PlayerPokerGame.gameObject.SetActive(false);
                    }
                    if (mUIGame4PlayerPokerWatch != null)
                    {
                        mUIGame4PlayerPokerWatch.gameObject.SetActive(true);
                        mUIGame4PlayerPokerWatch.InitActivePlayerInfo(roomMemberInfo);
                    }
                }
            }
            else
            {
                if (mPokerRootObj != null)
                {
                    mPokerRootObj.gameObject.SetActive(false);
                }
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.gameObject.SetActive(false);
                }
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
                }
                // For an empty seat, game mode offers the invite prompt and watch mode the
                // sit-down prompt.
                if (mMode == PlayerMode.enPlayerMode_Game)
                {
                    if (mInviteRootObj != null)
                    {
                        mInviteRootObj.gameObject.SetActive(true);
                    }
                    if (mSitdownRootObj != null)
                    {
                        mSitdownRootObj.gameObject.SetActive(false);
                    }
                }
                else if (mMode == PlayerMode.enPlayerMode_Watch)
                {
                    if (mInviteRootObj != null)
                    {
                        mInviteRootObj.gameObject.SetActive(false);
                    }
                    if (mSitdownRootObj != null)
                    {
                        setPlayerSitdownPanel();
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as setPlayerInfo.
        /// </summary>
        public void SendPlayerInfo(ClientProto.RoomMember roomMemberInfo, int chairId, string roomId)
        {
            mChairID = chairId;
            mRoomID = roomId;
            Close();
            if (roomMemberInfo != null)
            {
                mID = roomMemberInfo.id;
                mName = roomMemberInfo.name;
                if (mPokerRootObj != null)
                {
                    mPokerRootObj.gameObject.SetActive(true);
                }
                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(false);
                }
                if (mSitdownRootObj != null)
                {
                    mSitdownRootObj.gameObject.SetActive(false);
                }
                if (mMode == PlayerMode.enPlayerMode_Game)
                {
                    if (mUIGame4PlayerPokerWatch != null)
                    {
                        mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
                    }
                    if (mUIGame4PlayerPokerGame != null)
                    {
                        mUIGame4PlayerPokerGame.gameObject.SetActive(true);
                        mUIGame4PlayerPokerGame.InitActivePlayerInfo(roomMemberInfo);
                        setPlayerFold(false);
                    }
                }
                else if (mMode == PlayerMode.enPlayerMode_Watch)
                {
                    if (mUIGame4PlayerPokerGame != null)
                    {
                        mUIGame4PlayerPokerGame.gameObject.SetActive(false);
                    }
                    if (mUIGame4PlayerPokerWatch != null)
                    {
                        mUIGame4PlayerPokerWatch.gameObject.SetActive(true);
                        mUIGame4PlayerPokerWatch.InitActivePlayerInfo(roomMemberInfo);
                    }
                }
            }
            else
            {
                if (mPokerRootObj != null)
                {
                    mPokerRootObj.gameObject.SetActive(false);
                }
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.gameObject.SetActive(false);
                }
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
                }
                if (mMode == PlayerMode.enPlayerMode_Game)
                {
                    if (mInviteRootObj != null)
                    {
                        mInviteRootObj.gameObject.SetActive(true);
                    }
                    if (mSitdownRootObj != null)
                    {
                        mSitdownRootObj.gameObject.SetActive(false);
                    }
                }
                else if (mMode == PlayerMode.enPlayerMode_Watch)
                {
                    if (mInviteRootObj != null)
                    {
                        mInviteRootObj.gameObject.SetActive(false);
                    }
                    if (mSitdownRootObj != null)
                    {
                        setPlayerSitdownPanel();
                    }
                }
            }
        }

        /// <summary>
        /// Forwards the compared player and card array unchanged to the mode's view.
        /// </summary>
        public void showPokerInfo(CmpPlayer cmpPlayer, int[] cards)
        {
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.showPokerInfo(cmpPlayer, cards);
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.showPokerInfo(cmpPlayer, cards);
                }
            }
        }

        /// <summary>
        /// Same as showPokerInfo.
        /// </summary>
        public void showPlayerPokerInfo(CmpPlayer cmpPlayer, int[] cards)
        {
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.showPokerInfo(cmpPlayer, cards);
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.showPokerInfo(cmpPlayer, cards);
                }
            }
        }

        /// <summary>
        /// Activates the sit-down prompt. mSitdownButton is used without a null check once the root
        /// is assigned, so both fields must be set together.
        /// </summary>
        public void setPlayerSitdownPanel()
        {
            if (mSitdownRootObj != null)
            {
                mSitdownRootObj.gameObject.SetActive(true);
                if (LMMonoSingleton<LoginManager>.GetInstance().GetUserInfo().coin < RootForPointGame.GetInstance().getMinBindSeatLimit() * 2)
                {
                    mSitdownButton.enabled = true;
                }
                else
                {
                    mSitdownButton.enabled = true;
                }
            }
        }

        /// <summary>
        /// Same as setPlayerSitdownPanel.
        /// </summary>
        public void setPlayerInitPanel()
        {
            if (mSitdownRootObj != null)
            {
                mSitdownRootObj.gameObject.SetActive(true);
                if (LMMonoSingleton<LoginManager>.GetInstance().GetUserInfo().coin < RootForPointGame.GetInstance().getMinBindSeatLimit() * 2)
                {
                    mSitdownButton.enabled = true;
                }
                else
                {
                    mSitdownButton.enabled = true;
                }
            }
        }

        /// <summary>
        /// Empties the seat. It clears the playing flag first, hides the poker root, shows the
        /// prompt for the current mode, clears card info and identity, then clears the watch view
        /// and the game view and hides the watch view. turnJetton is only logged, and the game
        /// view's object is left active.
        /// </summary>
        public void echoPlayerResult(long turnJetton)
        {
            mIsPlaying = false;
            if (mPokerRootObj != null)
            {
                mPokerRootObj.gameObject.SetActive(false);
            }
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(true);
                }
                if (mSitdownRootObj != null)
                {
                    mSitdownRootObj.gameObject.SetActive(false);
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(false);
                }
                if (mSitdownRootObj != null)
                {
                    setPlayerSitdownPanel();
                }
            }
            // Card info is cleared before clearPlayer, while the views are still assigned; the
            // identity reset itself does not touch the views.
            clearPlayerCardInfo();
            clearPlayer();
            Debug.LogError("iTurnJetton:" + turnJetton);
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.clear();
            }

            // The game view, if any, is cleared only when it is a different object from the watch
            // view, which was already cleared above.
            if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame != mUIGame4PlayerPokerWatch)
            {
                mUIGame4PlayerPokerGame.clear();
            }
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Same steps as echoPlayerResult(long).
        /// </summary>
        public void playerLeave(long turnJetton)
        {
            mIsPlaying = false;
            if (mPokerRootObj != null)
            {
                mPokerRootObj.gameObject.SetActive(false);
            }
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(true);
                }
                if (mSitdownRootObj != null)
                {
                    mSitdownRootObj.gameObject.SetActive(false);
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(false);
                }
                if (mSitdownRootObj != null)
                {
                    setPlayerSitdownPanel();
                }
            }
            clearPlayerCardInfo();
            clearPlayer();
            Debug.LogError("iTurnJetton:" + turnJetton);
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.clear();
            }

            // A game view shared with the watch field was already cleared above, so it is not
            // cleared a second time.
            if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame != mUIGame4PlayerPokerWatch)
            {
                mUIGame4PlayerPokerGame.clear();
            }
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// DOTween.Kill by id affects every tween carrying that id wherever it was started, so
        /// calling this on one seat stops the tweens tagged Move0 to Move6 for all seats. false
        /// means killed tweens do not jump to their end values.
        /// </summary>
        public void killPlayerMove()
        {
            DOTween.Kill("Move1", false);
            DOTween.Kill("Move2", false);
            DOTween.Kill("Move3", false);
            DOTween.Kill("Move4", false);
            DOTween.Kill("Move5", false);
            DOTween.Kill("Move6", false);
            DOTween.Kill("Move0", false);
        }

        /// <summary>
        /// Same as killPlayerMove.
        /// </summary>
        public void stopPlayerMove()
        {
            DOTween.Kill("Move1", false);
            DOTween.Kill("Move2", false);
            DOTween.Kill("Move3", false);
            DOTween.Kill("Move4", false);
            DOTween.Kill("Move5", false);
            DOTween.Kill("Move6", false);
            DOTween.Kill("Move0", false);
        }

        /// <summary>
        /// Acts only on the self seat whose game view object is active; on other seats it does
        /// nothing.
        /// </summary>
        public void ShowSelfCardInfo()
        {
            if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf && IsSelfView())
            {
                mUIGame4PlayerPokerGame.showEfficacySprite();
            }
        }

        /// <summary>
        /// Same as ShowSelfCardInfo.
        /// </summary>
        public void showSelfEfficacy()
        {
            if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf && IsSelfView())
            {
                mUIGame4PlayerPokerGame.showEfficacySprite();
            }
        }

        /// <summary>
        /// Drops the references when the object is destroyed; no coroutine or tween is stopped
        /// here.
        /// </summary>
        void OnDestroy()
        {
            mUIGame4PlayerPokerGame = null;
            mUIGame4PlayerPokerWatch = null;
            mPokerRootObj = null;
            mInviteRootObj = null;
            mSitdownRootObj = null;
            mInviteButton = null;
            mSitdownButton = null;
            mPlayerMoveCor = null;
        }

        /// <summary>
        /// Same result as getUIGame4PokerSendCard; playSendCardAnimation and the other animation
        /// methods go through this one.
        /// </summary>
        public UIPointSendCardAnimation getSendCard()
        {
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.getPokerSendCard();
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.getPokerSendCard();
                }
            }
            return null;
        }

        /// <summary>
        /// Handle stopped by Close and initPlayerCardInfoForStartNewGame when set, and dropped in
        /// OnDestroy.
        /// </summary>
        private Coroutine mPlayerMoveCor;

        /// <summary>
        /// Replaying a history record always uses the game view whatever mMode is: the watch view
        /// is hidden and the game view shown first. mUIGame4PlayerPokerGame is used without a null
        /// check in both branches, so it must be assigned.
        /// </summary>
        public void SendPlayerInfo(hisMemberInfo hisMember, bool isSelfView, bool interval = true)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
            }
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.gameObject.SetActive(true);
            }
            // bIsSet chooses occupied or empty. An empty seat here shows the invite prompt, never
            // the sit-down one, and mID, mName, the chip total and the fold flag stay untouched.
            if (hisMember.bIsSet)
            {
                if (mPokerRootObj != null)
                {
                    mPokerRootObj.gameObject.SetActive(true);
                }
                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(false);
                }
                if (mSitdownRootObj != null)
                {
                    mSitdownRootObj.gameObject.SetActive(false);
                }
                mUIGame4PlayerPokerGame.SendPlayerInfo(hisMember, isSelfView, interval);
            }
            else
            {
                if (mPokerRootObj != null)
                {
                    mPokerRootObj.gameObject.SetActive(false);
                }
                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(true);
                }
                if (mSitdownRootObj != null)
                {
                    mSitdownRootObj.gameObject.SetActive(false);
                }
                mUIGame4PlayerPokerGame.clearPlayerInfo();
            }
        }

        /// <summary>
        /// Same steps as SendPlayerInfo(hisMemberInfo).
        /// </summary>
        public void setHistoryPlayerInfo(hisMemberInfo hisMember, bool isSelfView, bool interval = true)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
            }
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.gameObject.SetActive(true);
            }
            if (hisMember.bIsSet)
            {
                if (mPokerRootObj != null)
                {
                    mPokerRootObj.gameObject.SetActive(true);
                }
                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(false);
                }
                if (mSitdownRootObj != null)
                {
                    mSitdownRootObj.gameObject.SetActive(false);
                }
                mUIGame4PlayerPokerGame.SendPlayerInfo(hisMember, isSelfView, interval);
            }
            else
            {
                if (mPokerRootObj != null)
                {
                    mPokerRootObj.gameObject.SetActive(false);
                }
                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(true);
                }
                if (mSitdownRootObj != null)
                {
                    mSitdownRootObj.gameObject.SetActive(false);
                }
                mUIGame4PlayerPokerGame.clearPlayerInfo();
            }
        }

        /// <summary>
        /// Sends allChip and the current playing flag to the mode's view without changing
        /// mTurnAllChip. Example: after setPlayerTurnChip built a total of 150, moveChip(400)
        /// passes 400 to the view while getPlayerTurnChip still returns 150.
        /// </summary>
        public void moveChip(long allChip, bool bMove = false)
        {
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.setTurnChip(allChip, mIsPlaying, bMove);
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.setTurnChip(allChip, mIsPlaying, bMove);
                }
            }
        }

        /// <summary>
        /// Same as moveChip.
        /// </summary>
        public void moveTurnChip(long allChip, bool bMove = false)
        {
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.setTurnChip(allChip, mIsPlaying, bMove);
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.setTurnChip(allChip, mIsPlaying, bMove);
                }
            }
        }
    }
}
