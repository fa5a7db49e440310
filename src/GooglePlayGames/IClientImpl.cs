using System;
using GooglePlayGames.OurUtils;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Events;
using GooglePlayGames.Native.PInvoke;
using GooglePlayGames.BasicApi.Multiplayer;

using GooglePlayGames.Native.Cwrapper;
using GooglePlayGames.BasicApi.SavedGame;
namespace GooglePlayGames
{
    internal interface IClientImpl
    {
        PlatformConfiguration CreatePlatformConfiguration();

        TokenClient CreateTokenClient(string playerId, bool reset);

        /// <summary>
        /// Results arrive through the callback together with a CommonStatusCodes value, so check
        /// that status before using the stats. apiClientPtr is a raw native pointer.
        /// </summary>
        void GetPlayerStats(IntPtr apiClientPtr, Action<CommonStatusCodes, BasicApi.PlayerStats> callback);
    }
}
