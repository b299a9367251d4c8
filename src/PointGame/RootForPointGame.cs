/*
 * Gives the point-game screen one reachable root. Awake stores the instance for GetInstance. The
 * seat objects and positions are looked up by seat index. The room limits are read afresh on each
 * call from the room-enter reply held by LobbyManager, whose fixRoomPrivate JSON is parsed as
 * FixRoomTexasInfo.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PointGame
{
    public class RootForPointGame : MonoBehaviour
    {
        private static RootForPointGame mInstance = null;

        [SerializeField] private GameObject[] mPlayerGameObjects = null;
        [SerializeField] private Transform[] mPlayerPositions = null;
        [SerializeField] private Text mMessageLabel = null;

        // The chair the user last chose to sit down on.
        public int mCurSitNum = 0;

        void Awake()
        {
            // The last instance to wake is the one returned; GetInstance gives null before any
            // Awake.
            mInstance = this;
        }

        public static RootForPointGame GetInstance()
        {
            return mInstance;
        }

        public int getRoomPlayerCount()
        {
            return GetFixRoomInfo().playerCount;
        }

        public long getMinBindSeatLimit()
        {
            return GetFixRoomInfo().minGold;
        }

        public GameObject getPlayerGameObject(int pos)
        {
            // pos must lie within the serialized array; the same holds for getPlayerPosition.
            return mPlayerGameObjects[pos];
        }

        public Transform getPlayerPosition(int pos)
        {
            return mPlayerPositions[pos];
        }

        public void showMessageLabel(string text)
        {
            mMessageLabel.gameObject.SetActive(true);
            mMessageLabel.text = text;
        }

        private FixRoomTexasInfo GetFixRoomInfo()
        {
            // Parsed again on every call, so getRoomPlayerCount and getMinBindSeatLimit each parse
            // the JSON once, and they always read the current reply.
            return JsonUtility.FromJson<FixRoomTexasInfo>(LMMonoSingleton<LobbyManager>.GetInstance().GetRoomEnterBody().roomInfo.fixRoomPrivate);
        }
    }
}
