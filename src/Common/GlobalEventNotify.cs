/*
 * Keeps one multicast delegate per event id: adding combines a callback into that id's delegate,
 * removing takes it back out, and a dispatch invokes the whole chain in the order the callbacks
 * were added.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Listeners by event id; a dispatch calls each listener of that id with the parameter.
/// </summary>
public class GlobalEventNotify : MonoBehaviour
{
    private Dictionary<int, EventListenerCallback> mListeners = new Dictionary<int, EventListenerCallback>();

    public void AddEventListener(int eventId, EventListenerCallback callback)
    {
        EventListenerCallback listeners;
        mListeners.TryGetValue(eventId, out listeners);
        // For a new id, TryGetValue leaves listeners null, and null + callback is just the
        // callback. Adding the same callback twice makes it run twice per dispatch.
        mListeners[eventId] = listeners + callback;
    }

    public void RemoveEventListener(int eventId, EventListenerCallback callback)
    {
        EventListenerCallback listeners;
        if (mListeners.TryGetValue(eventId, out listeners))
        {
            // Removing the last callback leaves null stored under the id, and DispatchEvent skips
            // a null entry.
            mListeners[eventId] = listeners - callback;
        }
    }

    public void DispatchEvent(int eventId, object param)
    {
        EventListenerCallback listeners;
        if (mListeners.TryGetValue(eventId, out listeners) && listeners != null)
        {
            listeners(eventId, param);
        }
    }
}
