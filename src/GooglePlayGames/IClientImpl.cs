/*
 * Platform hooks that build a platform configuration, create a token client for a player id, and
 * fetch player stats from a native client pointer into a callback taking a status code and the
 * stats.
 */
using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native.PInvoke;
namespace GooglePlayGames
{
    internal interface IClientImpl
    {
        PlatformConfiguration CreatePlatformConfiguration();

        TokenClient CreateTokenClient(string playerId, bool reset);

        void GetPlayerStats(IntPtr apiClientPtr, Action<CommonStatusCodes, BasicApi.PlayerStats> callback);
    }
}
