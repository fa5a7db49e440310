/// <summary>
/// Schedules the local push notifications that tell the player a timer has run out.
/// </summary>
public class RGPluginsPushController
{
    static RGPluginsPushController pushController;

    public static RGPluginsPushController PushController()
    {
        if (pushController == null)
        {
            pushController = new RGPluginsPushController();
        }
        return pushController;
    }

    /// <summary>
    /// One push per timer and facility: scheduling again for the same pair replaces the earlier
    /// push, since only the latest timer's end is worth telling.
    /// </summary>
    public void ScheduleLocalPushNotification(LocalPushFacility facility, long delayMilliseconds, LocalPushFacilityName facilityName)
    {
        int id = (int)facility * 10 + (int)facilityName;
        RGPlugins.PluginsManager.ScheduleLocalPush(id, GetTitle(facility), GetMessage(facility, facilityName), delayMilliseconds);
    }

    string GetTitle(LocalPushFacility facility)
    {
        switch (facility)
        {
            case LocalPushFacility.HOURLYBONUS:
                return "Hourly Bonus";
            case LocalPushFacility.TRAININGCOMPLETE:
                return "Training Complete";
            default:
                return "Upgrade Complete";
        }
    }

    string GetMessage(LocalPushFacility facility, LocalPushFacilityName facilityName)
    {
        switch (facility)
        {
            case LocalPushFacility.HOURLYBONUS:
                return "Your hourly bonus is ready. Come and collect it!";
            case LocalPushFacility.TRAININGCOMPLETE:
                return "Your player's training is complete!";
            default:
                return "Your " + GetFacilityName(facilityName) + " upgrade is complete!";
        }
    }

    string GetFacilityName(LocalPushFacilityName facilityName)
    {
        switch (facilityName)
        {
            case LocalPushFacilityName.STADIUM:
                return "Stadium";
            case LocalPushFacilityName.CLUBHOUSE:
                return "Club House";
            case LocalPushFacilityName.TRAINING:
                return "Training";
            default:
                return "Public Relations";
        }
    }
}
