using UnityEngine;

/// <summary>
/// Loads UI prefabs (Resources, by page class name) under a parent.
/// </summary>
public static class UIPrefabLoader
{
    const string S_COMMON_UI = "CommonUI";
    private static Transform sCommonUIParent;

    /// <summary>
    /// The root object the dialogs open under, made when first needed.
    /// </summary>
    public static Transform GetCommonUIParent()
    {
        if (sCommonUIParent == null)
        {
            sCommonUIParent = new GameObject(S_COMMON_UI).transform;
        }
        return sCommonUIParent;
    }

    /// <summary>
    /// Opens the take-coin page under parent; the callers' flag changes nothing here.
    /// </summary>
    public static GameObject createUIPrefab(Transform parent, bool flag)
    {
        return OpenUIPrefab(nameof(UITakeCoinPage), parent);
    }

    /// <summary>
    /// Shows the object of that name under parent, or instantiates the prefab of that name there.
    /// </summary>
    public static GameObject OpenUIPrefab(string name, Transform parent)
    {
        Transform open = parent.Find(name);
        if (open != null)
        {
            open.gameObject.SetActive(true);
            return open.gameObject;
        }
        GameObject obj = Object.Instantiate(Resources.Load(name, typeof(GameObject)) as GameObject, parent);
        obj.name = name;
        return obj;
    }
}
