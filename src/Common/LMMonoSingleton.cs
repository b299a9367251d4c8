using UnityEngine;

/// <summary>
/// The one T of the scene: GetInstance finds it, or creates it on its own object.
/// </summary>
public class LMMonoSingleton<T> where T : MonoBehaviour
{
    private static T sInstance;

    public static T GetInstance()
    {
        if (GetInstanceWithoutCreate() == null)
        {
            sInstance = new GameObject(typeof(T).Name).AddComponent<T>();
        }
        return sInstance;
    }

    /// <summary>
    /// The T of the scene, or null when there is none.
    /// </summary>
    public static T GetInstanceWithoutCreate()
    {
        if (sInstance == null)
        {
            sInstance = Object.FindObjectOfType<T>();
        }
        return sInstance;
    }
}
