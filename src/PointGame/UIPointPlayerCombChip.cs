/*
 * Holds the nested CState enum, the type of the state that UIPointPlayerPoker.setPlayerTurnChip
 * receives.
 */
using UnityEngine;

namespace PointGame
{
    public class UIPointPlayerCombChip : MonoBehaviour
    {
        public enum CState
        {
        }
    }
}
