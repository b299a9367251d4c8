using System;
using UnityEngine.UI;

namespace Game7
{
public static class UIGame7Config
{
    /// <summary>
    /// Characters a text box holds at the largest size; longer texts get a smaller font.
    /// </summary>
    private const int FIT_CHARS = 10;

    public static void AutoFixTextSize(Text text, int max)
    {
        text.fontSize = Math.Min(max, max * FIT_CHARS / text.text.Length);
    }
}

}
