/*
 * Records Event counts, with amounts defaulting to 1, and reads them back per event.
 */
using CoreData;

public interface IEventManager {
    void ResetEvents();
    void EventCompleted(Event e, int amount = 1);
    void EventCompletedIfGreater(Event e, int amount = 1);
    int GetEventCount(Event e);
}
