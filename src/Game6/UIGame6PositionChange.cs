/*
 * Switches the table between a vertical and a horizontal layout object, keeping exactly one of
 * them active, and records the choice in CurPositionType.
 */
using UnityEngine;

namespace Game6
{
    /// <summary>
    /// Keeps the table's layout: the vertical or the horizontal layout object is shown.
    /// </summary>
    public class UIGame6PositionChange : MonoBehaviour
    {
        public enum enPositionType
        {
            HorizontalScreen,
            VerticalScreen
        }

        [SerializeField]
        private GameObject mVerticalLayout;
        [SerializeField]
        private GameObject mHorizontalLayout;

        /// <summary>
        /// Reads HorizontalScreen, the enum's first value, until UIPositionChange is called; until
        /// then the layouts keep their own active states.
        /// </summary>
        public enPositionType CurPositionType
        {
            get;
            private set;
        }

        public void UIPositionChange(enPositionType type)
        {
            CurPositionType = type;
            mVerticalLayout.SetActive(type == enPositionType.VerticalScreen);
            mHorizontalLayout.SetActive(type == enPositionType.HorizontalScreen);
        }
    }
}
