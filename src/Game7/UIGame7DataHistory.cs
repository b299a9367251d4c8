/*
 * History page: each HistoryData record becomes a row in two lists at once, a horizontal container
 * and a vertical one, each built from its own prefab. SetData replaces the rows unless the
 * record's isAdd flag is set, in which case the row is appended. A row carries its room id in its
 * GameObject name, and clicking it reads the period and type back from named child texts and asks
 * UIGame7Root to send a detail request for that row. ClearData and ClearItems remove rows by
 * destroying the containers' children.
 */
using System;
using Game7;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Game7
{
public class UIGame7DataHistory : UIGame7DataBase
{
    /// <summary>
    /// Row containers; OnEnable resets their positions and ClearAllChild empties them. Each
    /// container's grandparent must carry the ScrollRect that WriteData scrolls.
    /// </summary>
    [SerializeField] private GameObject mContentH;
    [SerializeField] private GameObject mContentV;
    /// <summary>
    /// Row templates; each needs at least five Text components in hierarchy order game, period,
    /// type, amount, balance, plus a Button, and children named text_periode and text_type for the
    /// click handler.
    /// </summary>
    [SerializeField] private GameObject mItemPrefabH;
    [SerializeField] private GameObject mItemPrefabV;
    private readonly string STR_FORMAT_WIN = "{WIN}";
    private readonly string STR_FORMAT_NUM = "{NUM}";

    /// <summary>
    /// Same steps as WriteData.
    /// </summary>
    private void WriteDatd(GameObject content, GameObject itemPrefab, HistoryData data)
    {
        if (!string.IsNullOrEmpty(data.periode))
        {
            try
            {
                GameObject item = Instantiate(itemPrefab, content.transform);
                item.SetActive(true);
                item.GetComponentsInChildren<Text>()[0].text = data.game;
                item.GetComponentsInChildren<Text>()[1].text = data.periode;
                item.GetComponentsInChildren<Text>()[2].text = data.type;
                item.GetComponentsInChildren<Text>()[3].text = StringUtils.PreciseSpellValue(data.amount);
                item.GetComponentsInChildren<Text>()[4].text = StringUtils.PreciseSpellValue(data.balance);

                UIGame7Config.AutoFixTextSize(item.GetComponentsInChildren<Text>()[3], 18);
                UIGame7Config.AutoFixTextSize(item.GetComponentsInChildren<Text>()[4], 18);

                item.name = data.roomId.ToString();
                content.transform.parent.parent.GetComponent<ScrollRect>().verticalNormalizedPosition = 1.0f;
                item.GetComponent<Button>().onClick.AddListener(() => { HandleWinLoseClick(item.gameObject); });

                UIGame7Root.Instance.AddXiahuaxian(item.GetComponentsInChildren<Text>()[2]);
            }
            catch (Exception e)
            {
                Debug.LogError("history write data error" + e.Message);
            }
            
        }
    }

    /// <summary>
    /// Same steps as ClearAllChild.
    /// </summary>
    private void DestroyAllItems()
    {
        for (int i = 0; i < mContentH.transform.childCount; i++)
        {
            Destroy(mContentH.transform.GetChild(i).gameObject);
        }

        for (int i = 0; i < mContentV.transform.childCount; i++)
        {
            Destroy(mContentV.transform.GetChild(i).gameObject);
        }
    }

    // Use this for initialization
    void Start()
    {
    }

    public void ClearData()
    {
        ClearAllChild();
    }

    private void OnDestroy()
    {
        mContentH = null;
        mContentV = null;
        mItemPrefabH = null;
        mItemPrefabV = null;
    }

    /// <summary>
    /// data must be a HistoryData, or the cast throws. With isAdd false the old rows are cleared
    /// first, so the lists hold just this record; with isAdd true the record is added after the
    /// existing rows. The same record is written to both containers.
    /// </summary>
    public void SetData(object data)
    {
        HistoryData historyData = (HistoryData)data;
        if (!historyData.isAdd)
        {
            ClearAllChild();
        }

        WriteData(mContentH, mItemPrefabH, historyData);
        WriteData(mContentV, mItemPrefabV, historyData);
    }
    
	/// <summary>
	/// Same steps as SetData.
	/// </summary>
	public void SetHistoryData(object data)
    {
        HistoryData historyData = (HistoryData)data;
        if (!historyData.isAdd)
        {
            ClearAllChild();
        }

        WriteData(mContentH, mItemPrefabH, historyData);
        WriteData(mContentV, mItemPrefabV, historyData);
    }

    /// <summary>
    /// Same steps as HandleWinLoseClick.
    /// </summary>
    private void OnHistoryItemClick(GameObject historyItem)
    {
        try
        {
            int periode = 0;
            if (int.TryParse(historyItem.transform.Find("text_periode").GetComponent<Text>().text, out periode))
            {
                string type = historyItem.transform.Find("text_type").GetComponent<Text>().text;
                int roomid = 0;
                if (int.TryParse(historyItem.transform.name, out roomid))
                {
                    UIGame7Root.Instance.SendHistoryDetail(periode, type, roomid);
                };
            }
        }
        catch (Exception e)
        {
            Debug.LogError("win lose click error " + e.Message);
        }
    }

    private void ReleaseReferences()
    {
        mContentH = null;
        mContentV = null;
        mItemPrefabH = null;
        mItemPrefabV = null;
    }

    /// <summary>
    /// Runs each time Show activates the page, putting both lists back at their start position.
    /// </summary>
    private void OnEnable()
    {
        mContentH.transform.localPosition = Vector2.zero;
        mContentV.transform.localPosition = Vector2.zero;
    }
	
	private void DoNothing()
    {
        
    }

    private void ResetContentPosition()
    {
        mContentH.transform.localPosition = Vector2.zero;
        mContentV.transform.localPosition = Vector2.zero;
    }

    public void ClearItems()
    {
        ClearAllChild();
    }

    /// <summary>
    /// Records with a null or empty period are skipped. GetComponentsInChildren returns Texts in
    /// hierarchy order, so indexes 0 to 4 follow the prefab's layout. Any exception is only logged,
    /// and a row already instantiated stays in the list, possibly without its texts or click
    /// listener.
    /// </summary>
    private void WriteData(GameObject content, GameObject itemPrefab, HistoryData data)
    {
        if (!string.IsNullOrEmpty(data.periode))
        {
            try
            {
                GameObject item = Instantiate(itemPrefab, content.transform);
                item.SetActive(true);
                item.GetComponentsInChildren<Text>()[0].text = data.game;
                item.GetComponentsInChildren<Text>()[1].text = data.periode;
                item.GetComponentsInChildren<Text>()[2].text = data.type;
                item.GetComponentsInChildren<Text>()[3].text = StringUtils.PreciseSpellValue(data.amount);
                item.GetComponentsInChildren<Text>()[4].text = StringUtils.PreciseSpellValue(data.balance);

                UIGame7Config.AutoFixTextSize(item.GetComponentsInChildren<Text>()[3], 18);
                UIGame7Config.AutoFixTextSize(item.GetComponentsInChildren<Text>()[4], 18);

                // The room id travels in the row's name; HandleWinLoseClick parses it back.
                item.name = data.roomId.ToString();
                // Scrolls the list back to its top after each row is added.
                content.transform.parent.parent.GetComponent<ScrollRect>().verticalNormalizedPosition = 1.0f;
                // The lambda captures this row, so each listener reports its own row.
                item.GetComponent<Button>().onClick.AddListener(() => { HandleWinLoseClick(item.gameObject); });

                UIGame7Root.Instance.AddXiahuaxian(item.GetComponentsInChildren<Text>()[2]);
            }
            catch (Exception e)
            {
                Debug.LogError("history write data error" + e.Message);
            }
            
        }
    }
	
	/// <summary>
	/// Both values must parse as int or no request is sent; TryParse fails on empty text,
	/// non-digits or numbers past the int range. Example: a row named "12" whose text_periode reads
	/// "3045" sends SendHistoryDetail(3045, its type text, 12). A missing named child throws, which
	/// is caught and logged.
	/// </summary>
	private void HandleWinLoseClick(GameObject historyItem)
    {
        try
        {
            int periode = 0;
            if (int.TryParse(historyItem.transform.Find("text_periode").GetComponent<Text>().text, out periode))
            {
                string type = historyItem.transform.Find("text_type").GetComponent<Text>().text;
                int roomid = 0;
                if (int.TryParse(historyItem.transform.name, out roomid))
                {
                    UIGame7Root.Instance.SendHistoryDetail(periode, type, roomid);
                };
            }
        }
        catch (Exception e)
        {
            Debug.LogError("win lose click error " + e.Message);
        }
    }
	
	/// <summary>
	/// Destroy is deferred to the end of the frame, so childCount stays the same during the loop
	/// and every index stays valid; the old rows still sit in the containers until then.
	/// </summary>
	private void ClearAllChild()
    {
        for (int i = 0; i < mContentH.transform.childCount; i++)
        {
            Destroy(mContentH.transform.GetChild(i).gameObject);
        }

        for (int i = 0; i < mContentV.transform.childCount; i++)
        {
            Destroy(mContentV.transform.GetChild(i).gameObject);
        }
    }
}

}
