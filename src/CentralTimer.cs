using CoreData;

/// <summary>
/// The one timer of the game: named countdowns for facility upgrades, training, merchandise
/// collection, the hourly bonus and ad cooldowns.
/// </summary>
public class CentralTimer : ICentralTimer
{
    public static ICentralTimer GetCentralTimer() { throw new System.NotImplementedException(); }

    public void AddSubscriber(ITimerSubscriber subscriber) { throw new System.NotImplementedException(); }
    public ITimerSubscriber GetSubscriber(string key) { throw new System.NotImplementedException(); }
    public void RemoveSubscriber(string key) { throw new System.NotImplementedException(); }
    public string GetRemainingTime(string key) { throw new System.NotImplementedException(); }
    public bool HasExistingSubscriber(string key) { throw new System.NotImplementedException(); }
    public int GetRemainingSecondsOfDay() { throw new System.NotImplementedException(); }
    public void LoadData() { throw new System.NotImplementedException(); }
    public void SaveData() { throw new System.NotImplementedException(); }
    public string GetHourMinuteFormat(string key) { throw new System.NotImplementedException(); }
    public string GetTime(float totalTime) { throw new System.NotImplementedException(); }
}
