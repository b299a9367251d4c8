using UnityEngine;
using UnityEngine.UI;

namespace Game7
{
/// <summary>
/// The payout page; the limit page is a second one of these.
/// </summary>
public class UIGame7DataPayout : UIGame7DataBase
{
    [SerializeField] private Text mTextData;

    public void SetData(object data)
    {
        mTextData.text = data.ToString();
    }
}

}
