/*
 * Countdown entry for the central timer: it has a name, an exit time, three ReduceTime overloads
 * and a done check.
 */
namespace CoreData
{
    public interface ITimerSubscriber
    {
        string GetName();
        float GetExitTime();
        void SetExitTime(float exitTime);
        void ReduceTime(int seconds);
        void ReduceTime();
        void ReduceTime(float seconds);
        bool IsDone();


    }
}
