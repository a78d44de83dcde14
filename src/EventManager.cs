 /*
  * Central publish-subscribe hub keyed by EventType: components register UnityAction<GameMessage>
  * callbacks through the static methods, which reach the dictionary of GameEvents through the
  * lazily found scene instance. An event entry is created when its first listener arrives, and
  * triggering a type with no entry does nothing. GameManager and WaterLevel subscribe in OnEnable
  * and unsubscribe in OnDisable, while Outlet and WaterLevel trigger events.
  */
 using UnityEngine;
 using System.Collections.Generic;
 using UnityEngine.Events;
 

    /// <summary>
    /// Concrete subclass of UnityEvent&lt;GameMessage&gt;, one per event type, holding that type's
    /// listeners.
    /// </summary>
    public class GameEvent : UnityEvent<GameMessage> {
    }
 

    
  public class EventManager : MonoBehaviour {
    public enum EventType {
        WaterFlow,
        WaterComplete
    }
    private Dictionary<EventType, GameEvent> eventDictionary;

    private static EventManager eventManager;

    /// <summary>
    /// Searches the scene for the manager on first access and initialises its dictionary; later
    /// accesses reuse the cached reference. With no EventManager in the scene it logs an error and
    /// returns null.
    /// </summary>
    public static EventManager instance
    {
        get
        {
        if (!eventManager)
        {
            eventManager = FindObjectOfType (typeof (EventManager)) as EventManager;

            if (!eventManager)
            {
                Debug.LogError ("There needs to be one active EventManager script on a GameObject in your scene.");
            }
            else
            {
                eventManager.Init (); 
            }
        }

        return eventManager;
        }
    }

    void Init ()
    {
        // Creates the dictionary only once, so a repeated Init keeps the listeners already
        // registered.
        if (eventDictionary == null)
        eventDictionary = new Dictionary<EventType, GameEvent>();
    }

    public static void StartListening (EventType eventName, UnityAction<GameMessage> listener)
    {
        GameEvent thisEvent = null;
        if (instance.eventDictionary.TryGetValue (eventName, out thisEvent))
        {
            thisEvent.AddListener (listener);
        } 
        else
        {
            // First listener for this type: the event is created, given the listener, then stored
            // under the key.
            thisEvent = new GameEvent();
            thisEvent.AddListener (listener);
            instance.eventDictionary.Add (eventName, thisEvent);
        }
    }

    public static void StopListening (EventType eventName, UnityAction<GameMessage> listener)
    {
        // Returns when no manager has been cached yet, so unsubscribing never starts the scene
        // search.
        if (eventManager == null) return;
        GameEvent thisEvent = null;
        if (instance.eventDictionary.TryGetValue (eventName, out thisEvent))
        {
            thisEvent.RemoveListener (listener);
        }
    }

    public static void TriggerEvent (EventType eventName, GameMessage message)
    {
        GameEvent thisEvent = null;
        // A type nobody has listened to has no entry, so its message is dropped.
        if (instance.eventDictionary.TryGetValue (eventName, out thisEvent))
        {
            thisEvent.Invoke (message);
        }
    }
} 
