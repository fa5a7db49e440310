/*
 * Tracks a count for each CoreData.Event value, all seeded to zero, that callers either add to or
 * raise to a new maximum.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class EventManager : IEventManager
{
    [SerializeField]
    private Dictionary<CoreData.Event, int> eventCount;
    
    public EventManager()
    {
        eventCount = new Dictionary<CoreData.Event, int>();
        ResetEvents();
    }

    public void ResetEvents()
    {
        eventCount.Clear();
        // Seeding every enum value lets the two update methods index eventCount without a key
        // check.
        foreach(CoreData.Event e in Enum.GetValues(typeof(CoreData.Event)))
        {
            eventCount.Add(e, 0);
        }
    }
    public void EventCompleted(CoreData.Event e, int amount = 1)
    {
        int c = eventCount[e];
        c += amount;
        eventCount[e] = c;
    }

    public void EventCompletedIfGreater(CoreData.Event e, int amount = 1)
    {
        int c = eventCount[e];
        // Keeps the larger value: count 3 with amount 5 becomes 5, while amount 2 leaves 3.
        if(amount > c)
        {
            eventCount[e] = amount;
        }
    }

    public int GetEventCount(CoreData.Event e)
    {
        if(eventCount.ContainsKey(e))
            return eventCount[e];
        return 0;
    }
}
