using UnityEngine;

namespace Game6
{
    public static class UIGame6Config
    {
        // Dialog names are the page class names, so UIHelper opens the page that carries them.
        public const string S_GAME6_TIPSPAGE = "UIGame6TipsPage";
        public const string S_GAME6_TISHIPAGE = "UIGame6TishiPage";
        public const string S_GAME6_EDITFULPAGE = "UIGame6EditFULPage";
        public const string S_GAME6_CHIPSPAGE = "UIGame6ChipsPage";
        public const string S_GAME6_RULERPAGE = "UIGame6RulerPage";

        public static string GetPeriodeStr(int periode)
        {
            return "Periode " + periode;
        }

        /// <summary>
        /// Card numbers as GetCardSprt reads them: 1-13 D, 17-29 H, 33-45 C, 49-61 S, rank 1 to 13.
        /// num is the number sprite index (rank - 1), man the man sprite index (the suit, D H C S);
        /// red text for D and H, black for C and S. Other numbers give -1 for both.
        /// </summary>
        public static void GetSportModeImage(int card, out int num, out int man, out Color textColor)
        {
            num = -1;
            man = -1;
            textColor = Color.black;
            int suit = (card - 1) / 16;
            int rank = card - suit * 16;
            if (card < 1 || suit > 3 || rank > 13)
            {
                return;
            }
            num = rank - 1;
            man = suit;
            textColor = suit < 2 ? Color.red : Color.black;
        }
    }
}
