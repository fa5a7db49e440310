using System;

namespace GooglePlayGames
{
    /// <summary>
    /// An accessor and manager for game-related tokens.
    /// </summary>
    internal interface TokenClient
    {
        /// <summary>
        /// Determines the Email of the currently authenticated player.
        ///
        /// If no player is currently authenticated, this value will be
        /// null.
        /// </summary>
        /// <returns> The email of the currently authenticated player, or <c>null</c> if there is there is no authenticated player. </returns>
        string GetEmail();

        /// <summary>
        /// Gets the Email of the currently authenticated player.
        /// </summary>
        /// <param name="callback">Callback to receive the email or the failure.</param>
        void GetEmail(Action<GooglePlayGames.BasicApi.CommonStatusCodes, string> callback);

        /// <summary>
        /// Determines the access token of the currently authenticated player.
        ///
        /// If no player is currently authenticated, this value will be
        /// null.
        /// </summary>
        /// <returns> The access token of the current player, or <c>null</c> if there is no authenticated user.</returns>
        string GetAccessToken();

        /// <summary>
        /// Retrieves the Id Token of the currently authenticated player. This
        /// token can be used for authentication with an external service.
        ///
        /// This token will respect the audience provided by the configured OAuth
        /// Client ID, allowing you backend services to leverage server-side authentication of the <see cref="PlayGamesPlatform.GetUserId()"/>.
        /// </summary>
        /// <returns> The identifier token.</returns>
        /// <param name="idTokenCallback">Callback to be invoked when the token is retrieved.</param>
        void GetIdToken(string serverClientId, System.Action<string> idTokenCallback);

        /// <summary>
        /// Determines a rationale for the <see cref="PlayGamesClientConfiguration.GetServerAuthCode"/>.
        /// </summary>
        /// <remarks>
        /// On Android, the user will be prompted with the rationale when the game
        /// sign-in flow calls for the additional scope. On iOS, the rationale will
        /// be logged, but the user will not be prompted.
        /// </remarks>
        /// <param name="rationale">The message to be used as a rationale, or <c>null</c> to use the default rationale.</param>
        void SetRationale(string rationale);
    }
}
