// Stand-in for the Google Play services Java bindings (Com.Google.Android.Gms) that the Play Games
// plugin's interfaces in src/Com name. Nothing in the game calls into them; a phone without Play
// services has none of these objects.
namespace Com.Google.Android.Gms.Common.Api
{
    public class Status { }
    public class GoogleApiClient { }
    public class PendingResult<R> where R : Result { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class Stats_LoadPlayerStatsResultObject : Stats_LoadPlayerStatsResult
    {
        public Common.Api.Status getStatus() => new Common.Api.Status();
        public PlayerStats getPlayerStats() => null;
    }
}
