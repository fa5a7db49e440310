using System;
using System.Collections.Generic;
using System.IO;
using CoreData;
using UnityEngine;

/// <summary>
/// The one timer of the game: named countdowns for facility upgrades, training, merchandise
/// collection, the hourly bonus and ad cooldowns. It lives on its own object that outlasts scene
/// loads and takes a second off every countdown for each second of play. A finished countdown stays
/// until its owner removes or restarts it. A saved countdown, loaded again, has also lost the time
/// the game was away.
/// </summary>
public class CentralTimer : MonoBehaviour, ICentralTimer
{
    private const string centralTimerDat = "/centralTimer.json";
    private static CentralTimer centralTimer;

    private Dictionary<string, ITimerSubscriber> subscribers = new Dictionary<string, ITimerSubscriber>();
    private float secondFraction;

    /// <summary>
    /// What the timer file holds: the countdowns and when they were saved.
    /// </summary>
    [Serializable]
    private class TimerData
    {
        public List<ITimerSubscriber> subscribers;
        public long savedAtTicks;
    }

    public static ICentralTimer GetCentralTimer()
    {
        if (centralTimer == null)
        {
            GameObject timerObject = new GameObject("CentralTimer");
            DontDestroyOnLoad(timerObject);
            centralTimer = timerObject.AddComponent<CentralTimer>();
        }
        return centralTimer;
    }

    /// <summary>
    /// Unscaled, so a paused match does not hold the countdowns.
    /// </summary>
    void Update()
    {
        secondFraction += Time.unscaledDeltaTime;
        while (secondFraction >= 1f)
        {
            secondFraction -= 1f;
            foreach (ITimerSubscriber subscriber in subscribers.Values)
            {
                subscriber.ReduceTime();
            }
        }
    }

    /// <summary>
    /// A subscriber with the name of one already held takes its place.
    /// </summary>
    public void AddSubscriber(ITimerSubscriber subscriber)
    {
        subscribers[subscriber.GetName()] = subscriber;
    }

    public ITimerSubscriber GetSubscriber(string key)
    {
        ITimerSubscriber subscriber;
        subscribers.TryGetValue(key, out subscriber);
        return subscriber;
    }

    public void RemoveSubscriber(string key)
    {
        subscribers.Remove(key);
    }

    public bool HasExistingSubscriber(string key)
    {
        return subscribers.ContainsKey(key);
    }

    /// <summary>
    /// The countdown as hours, minutes and seconds; a key not held reads as zero.
    /// </summary>
    public string GetRemainingTime(string key)
    {
        return GetTime(RemainingSeconds(key));
    }

    /// <summary>
    /// The countdown in hours and minutes, or in minutes and seconds in its last hour: "2h 05m",
    /// "4m 30s".
    /// </summary>
    public string GetHourMinuteFormat(string key)
    {
        int seconds = Mathf.CeilToInt(RemainingSeconds(key));
        if (seconds >= 3600)
        {
            return seconds / 3600 + "h " + (seconds % 3600 / 60).ToString("00") + "m";
        }
        return seconds / 60 + "m " + (seconds % 60).ToString("00") + "s";
    }

    /// <summary>
    /// A duration in seconds as "01 : 30 : 00".
    /// </summary>
    public string GetTime(float totalTime)
    {
        int seconds = Mathf.CeilToInt(Mathf.Max(0f, totalTime));
        return (seconds / 3600).ToString("00") + " : " + (seconds % 3600 / 60).ToString("00") + " : " + (seconds % 60).ToString("00");
    }

    public int GetRemainingSecondsOfDay()
    {
        return (int)(DateTime.Today.AddDays(1) - DateTime.Now).TotalSeconds;
    }

    public void SaveData()
    {
        TimerData data = new TimerData
        {
            subscribers = new List<ITimerSubscriber>(subscribers.Values),
            savedAtTicks = DateTime.Now.Ticks
        };
        File.WriteAllText(Application.persistentDataPath + centralTimerDat, StringSerializationAPI.Serialize(typeof(TimerData), data));
    }

    /// <summary>
    /// A saved countdown whose name is held already is set on the held one, so the screens that
    /// keep it go on seeing it run.
    /// </summary>
    public void LoadData()
    {
        if (!File.Exists(Application.persistentDataPath + centralTimerDat)) return;
        TimerData data = (TimerData)StringSerializationAPI.Deserialize(typeof(TimerData), File.ReadAllText(Application.persistentDataPath + centralTimerDat));
        int secondsAway = (int)Math.Max(0, (DateTime.Now - new DateTime(data.savedAtTicks)).TotalSeconds);
        foreach (ITimerSubscriber saved in data.subscribers)
        {
            ITimerSubscriber subscriber = GetSubscriber(saved.GetName());
            if (subscriber == null)
            {
                subscriber = saved;
                AddSubscriber(subscriber);
            }
            else
            {
                subscriber.SetExitTime(saved.GetExitTime());
            }
            subscriber.ReduceTime(secondsAway);
        }
    }

    private float RemainingSeconds(string key)
    {
        ITimerSubscriber subscriber = GetSubscriber(key);
        return subscriber == null ? 0f : subscriber.GetExitTime();
    }
}
