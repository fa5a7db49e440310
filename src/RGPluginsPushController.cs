/// <summary>
/// Schedules the local push notifications that tell the player a timer has run out.
/// </summary>
public class RGPluginsPushController
{
    public static RGPluginsPushController PushController() { throw new System.NotImplementedException(); }
    public void ScheduleLocalPushNotification(LocalPushFacility facility, long delayMilliseconds, LocalPushFacilityName facilityName) { throw new System.NotImplementedException(); }
}
