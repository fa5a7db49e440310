/*
 * Named countdown: the ReduceTime overloads lower exitTime, and IsDone reports completion once
 * exitTime reaches zero or below.
 */
using System;
namespace CoreData
{
    [Serializable]
    public class TimerSubscriber : ITimerSubscriber
    {
        [UnityEngine.SerializeField] private string name;
        [UnityEngine.SerializeField] private float exitTime;
        public TimerSubscriber(string name, float exitTime)
        {
            this.name = name;
            this.exitTime = exitTime;
        }
        public string GetName()
        {
            return name;
        }

        public float GetExitTime()
        {
            return exitTime;
        }

        public void SetExitTime(float exitTime)
        {
            this.exitTime = exitTime;
        }

        public bool IsDone()
        {
            return exitTime <= 0;
        }
        /// <summary>
        /// Steps down by one only while the time is positive, so a remainder such as 0.5 ends at
        /// -0.5, which IsDone still counts as done.
        /// </summary>
        public void ReduceTime()
        {
            if(exitTime > 0)
            {
                exitTime--;
            }
        }

        /// <summary>
        /// Clamps at zero: 10 minus 4 gives 6, while 3 minus 5, or an equal amount, gives 0.
        /// </summary>
        public void ReduceTime(int seconds)
        {
            if(exitTime > seconds)
            {
                exitTime -= seconds;
            }
            else
            {
                exitTime = 0;
            }
        }

        public void ReduceTime(float seconds)
        {
            if (exitTime > seconds)
            {
                exitTime -= seconds;
            }
            else
            {
                exitTime = 0;
            }
        }
    }
}
