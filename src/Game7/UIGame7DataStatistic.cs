using UnityEngine;
using UnityEngine.UI;

namespace Game7
{
public class UIGame7DataStatistic : UIGame7DataBase
{
    [SerializeField] private Text mTextData;

    /// <summary>
    /// Empties the text SetData writes into.
    /// </summary>
    public void Init()
    {
        mTextData.text = string.Empty;
    }

    public void SetData(object data)
    {
        mTextData.text = data.ToString();
    }
}

}
