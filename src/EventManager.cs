using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands each dispatched event to the handlers listening for its type; the listeners go with the
/// scene.
/// </summary>
public class EventManager : MonoBehaviour
{
    public static EventManager Instance = null;

    private Dictionary<string, List<IEventHandler>> handlers = new Dictionary<string, List<IEventHandler>>();

    private void Awake()
    {
        Instance = this;
    }

    public void AddEventListener(string type, IEventHandler handler)
    {
        if (!handlers.ContainsKey(type))
        {
            handlers[type] = new List<IEventHandler>();
        }
        handlers[type].Add(handler);
    }

    public void DispatchEvent(string type, object data)
    {
        if (handlers.TryGetValue(type, out var list))
        {
            foreach (var handler in list.ToArray())
            {
                handler.OnEvent(type, data);
            }
        }
    }
}
