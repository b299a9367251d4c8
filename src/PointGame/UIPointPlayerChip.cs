/*
 * Holds the CType enum nested in a point-game chip component.
 */
using UnityEngine;

namespace PointGame
{
    public class UIPointPlayerChip : MonoBehaviour
    {
        public enum CType
        {
        }
    }
}
