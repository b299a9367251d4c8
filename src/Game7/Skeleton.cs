// Temporary placeholders so the build compiles; each is replaced by the real class in its own file.
using UnityEngine;
using UnityEngine.UI;

namespace Game7
{
    public class UIGame7DataPayout : UIGame7DataBase
    {
        public void SetData(object data)
        {
        }
    }

    public class UIGame7DataStatistic : UIGame7DataBase
    {
        public void Init()
        {
        }

        public void SetData(object data)
        {
        }
    }

    public class UIGame7Root : MonoBehaviour
    {
        public static UIGame7Root Instance;

        public void AddXiahuaxian(Text text)
        {
        }

        public Game7Def.Game7Status GetCurScenceStatus()
        {
            return default;
        }

        public void SendHistoryDetail(int periode, string type, int roomId)
        {
        }
    }

    public class Game7Def
    {
        public enum Game7Status
        {
            Bet
        }
    }

    [System.Serializable]
    public class HistoryData
    {
        public long amount;
        public long balance;
        public string game;
        public bool isAdd;
        public string periode;
        public int roomId;
        public string type;
    }

    public static class StringUtils
    {
        public static string PreciseSpellValue(long value)
        {
            return null;
        }
    }

    public static class UIGame7Config
    {
        public static void AutoFixTextSize(Text text, int size)
        {
        }
    }
}
