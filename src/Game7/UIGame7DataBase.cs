/*
 * Keeps four data pages (payout, statistic, history, and a second payout-type component used as
 * the limit page) and shows at most one of them at a time, tracked by CurShowingPage. MyStart or
 * InitPages must run first: they fill the page fields from the children and hide every page, and
 * the other methods dereference those fields. Switching closes the current page, picks the page
 * for the requested type and shows it, while toggle mode hides a page that is asked for again.
 * SetPageData and SetData hand each payload to the matching page's own SetData without showing it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

namespace Game7
{
public class UIGame7DataBase : MonoBehaviour
{
    /// <summary>
    /// Page components found among the children by MyStart or InitPages; null until then and again
    /// after OnDestroy.
    /// </summary>
    private UIGame7DataPayout mDataPayout;
    private UIGame7DataStatistic mDataStatistic;
    private UIGame7DataHistory mDataHistory;
    /// <summary>
    /// The limit page is a second UIGame7DataPayout, the one at index 1 of the children lookup.
    /// </summary>
    private UIGame7DataPayout mDataLimit;

    public enum enDataPageType
    {
        Payout,
        Statistic,
        History,
        Limit
    }


    /// <summary>
    /// Page currently shown, or null when none is; the switch and default-page methods read it to
    /// decide what to hide or open.
    /// </summary>
    private UIGame7DataBase CurShowingPage;

     

    private void OnDestroy()
    {
        mDataPayout = null;
        mDataStatistic = null;
        mDataHistory = null;
        mDataLimit = null;
        CurShowingPage = null;
    }

    /// <summary>
    /// Opens the page only when none is shown, without toggling, so it never replaces a page
    /// already open; returns whether it opened one.
    /// </summary>
    public bool SpecialOpen(enDataPageType pageType)
    {
        if (CurShowingPage == null)
        {
            ShowDataPage(pageType, false);
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Closes the current page before choosing the next, so with toggle set, asking for the shown
    /// page leaves nothing open. Example: with Statistic shown, (Statistic, true) hides it, clears
    /// CurShowingPage and returns false, while (History, true) hides Statistic, shows History and
    /// returns true. Without toggle the requested page is always shown, even if it was already
    /// current.
    /// </summary>
    public bool SwitchDataPage(enDataPageType pageType, bool toggle)
    {
        UIGame7DataBase new_page = null;
        if (CurShowingPage != null)
            CurShowingPage.Close();
        switch (pageType)
        {
            case enDataPageType.Payout:
                new_page = mDataPayout;
                break;
            case enDataPageType.Statistic:
                new_page = mDataStatistic;
                break;
            case enDataPageType.History:
                new_page = mDataHistory;
                break;
            case enDataPageType.Limit:
                new_page = mDataLimit;
                break;
        }
        if (toggle)
        {
			//if is first open page or new page to open is not current open page
            if (CurShowingPage != new_page)
            {
                CurShowingPage = new_page;
            }
            else //if is not first open page and new page to open is same as current open page
            { 
                CurShowingPage = null;
                return false;
            }
        }
        else
        {
            CurShowingPage = new_page;
        }
        CurShowingPage.Show();
        return true;
    }

    /// <summary>
    /// Show and Close only change the active state; calling them on another page instance works
    /// because they are private members of this same class.
    /// </summary>
    private void Close()
    {
        gameObject.SetActive(false);
    }

    private void Show()
    {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Compares references; before MyStart or InitPages both sides are null, so this returns true.
    /// </summary>
    public bool IsStatisticPageOpen()
    {
        return CurShowingPage == mDataStatistic;
    }

    /// <summary>
    /// Same rule as SpecialOpen: opens a page only when none is shown.
    /// </summary>
    public bool OpenSpecialPage(enDataPageType pageType)
    {
        if (CurShowingPage == null)
        {
            ShowDataPage(pageType, false);
            return true;
        }
        else
        {
            return false;
        }
    }
    private void Activate()
    {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Shows the payout page only when nothing is open and the root reports the Bet status;
    /// otherwise leaves the state untouched.
    /// </summary>
    public void ShowDefaultPage()
    {
        if (CurShowingPage == null && UIGame7Root.Instance.GetCurScenceStatus() == Game7Def.Game7Status.Bet)
        {
            CurShowingPage = mDataPayout;
            CurShowingPage.Show();
        }
    }

    /// <summary>
    /// Same condition and result as ShowDefaultPage.
    /// </summary>
    public void OpenDefaultPage()
    {
        if (CurShowingPage == null && UIGame7Root.Instance.GetCurScenceStatus() == Game7Def.Game7Status.Bet)
        {
            CurShowingPage = mDataPayout;
            CurShowingPage.Show();
        }
    }

    public bool CurIsStatisticPageOpen()
    {
        return CurShowingPage == mDataStatistic;
    }

    /// <summary>
    /// GetComponentInChildren and GetComponentsInChildren skip inactive objects by default, so
    /// these lookups must run while the pages are still active, before the Close calls below hide
    /// them. The limit lookup needs at least two UIGame7DataPayout components among the children,
    /// or the index throws.
    /// </summary>
    public void MyStart()
    {
        mDataPayout = GetComponentInChildren<UIGame7DataPayout>();
        mDataStatistic = GetComponentInChildren<UIGame7DataStatistic>();
        mDataHistory = GetComponentInChildren<UIGame7DataHistory>();
        mDataLimit = GetComponentsInChildren<UIGame7DataPayout>()[1];
        mDataStatistic.Init();
        mDataPayout.Close();
        mDataStatistic.Close();
        mDataHistory.Close();
        mDataLimit.Close();
    }

    /// <summary>
    /// Routes data to the page for pageType without showing it; the page's own SetData decides how
    /// to read the object.
    /// </summary>
    public void SetPageData(enDataPageType pageType, object data)
    {
        switch (pageType)
        {
            case enDataPageType.Payout:
                mDataPayout.SetData(data);
                break;
            case enDataPageType.Statistic:
                mDataStatistic.SetData(data);
                break;
            case enDataPageType.History:
                mDataHistory.SetData(data);
                break;
            case enDataPageType.Limit:
                mDataLimit.SetData(data);
                break;
        }
    }

    /// <summary>
    /// Same switching rules as SwitchDataPage.
    /// </summary>
    public bool ShowDataPage(enDataPageType pageType, bool toggle)
    {
        UIGame7DataBase new_page = null;
        if (CurShowingPage != null)
            CurShowingPage.Close();
        switch (pageType)
        {
            case enDataPageType.Payout:
                new_page = mDataPayout;
                break;
            case enDataPageType.Statistic:
                new_page = mDataStatistic;
                break;
            case enDataPageType.History:
                new_page = mDataHistory;
                break;
            case enDataPageType.Limit:
                new_page = mDataLimit;
                break;
        }
        if (toggle)
        {
            if (CurShowingPage != new_page)
            {
                CurShowingPage = new_page;
            }
            else
            {
                CurShowingPage = null;
                return false;
            }
        }
        else
        {
            CurShowingPage = new_page;
        }
        CurShowingPage.Show();
        return true;
    }

    /// <summary>
    /// Clears the tracked page and hides all four pages whether or not they were shown, so a later
    /// SpecialOpen or default-page call can open one again.
    /// </summary>
    public void CloseAllPage()
    {
        CurShowingPage = null;
        mDataHistory.Close();
        mDataStatistic.Close();
        mDataPayout.Close();
        mDataLimit.Close();
    }


    /// <summary>
    /// Removes all history rows; the other pages keep their data.
    /// </summary>
    public void ClearHistoryData()
    {
        mDataHistory.ClearData();
    }

    public bool CurIsHistoryPageOpen()
    {
        return CurShowingPage == mDataHistory;
    }
	
    /// <summary>
    /// Same result as CloseAllPage.
    /// </summary>
    public void HideAllPages()
    {
        CurShowingPage = null;
        mDataHistory.Close();
        mDataStatistic.Close();
        mDataPayout.Close();
        mDataLimit.Close();
    }

    public bool IsHistoryPageActive()
    {
        return CurShowingPage == mDataHistory;
    }

    /// <summary>
    /// Property form of the history-page check.
    /// </summary>
    public bool CurPageIsHistory
    {
        get{return CurShowingPage == mDataHistory;}
    }
	
	/// <summary>
	/// Drops the same references as OnDestroy without deactivating anything.
	/// </summary>
	private void ReleaseReferences()
	{
		mDataPayout = null;
        mDataStatistic = null;
        mDataHistory = null;
        mDataLimit = null;
        CurShowingPage = null;
	}
	
	private void Deactivate()
	{
		gameObject.SetActive(false);
	}
	
	public bool IsHistoryShowing()
	{
		return CurShowingPage == mDataHistory;
	}
	
	/// <summary>
	/// Same lookups and ordering as MyStart, with the same requirement that the pages are active
	/// when it runs.
	/// </summary>
	public void InitPages()
    {
        mDataPayout = GetComponentInChildren<UIGame7DataPayout>();
        mDataStatistic = GetComponentInChildren<UIGame7DataStatistic>();
        mDataHistory = GetComponentInChildren<UIGame7DataHistory>();
        mDataLimit = GetComponentsInChildren<UIGame7DataPayout>()[1];
        mDataStatistic.Init();
        mDataPayout.Close();
        mDataStatistic.Close();
        mDataHistory.Close();
        mDataLimit.Close();
    }
	
	public void ClearData()
	{
	    mDataHistory.ClearData();
	}
	
	/// <summary>
	/// Same routing as SetPageData.
	/// </summary>
	public void SetData(enDataPageType pageType, object data)
	{
		switch (pageType)
		{
			case enDataPageType.Payout:
				mDataPayout.SetData(data);
				break;
			case enDataPageType.Statistic:
				mDataStatistic.SetData(data);
				break;
			case enDataPageType.History:
				mDataHistory.SetData(data);
				break;
			case enDataPageType.Limit:
				mDataLimit.SetData(data);
				break;
		}
	}
}

}
