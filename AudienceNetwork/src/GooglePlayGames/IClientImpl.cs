namespace GooglePlayGames
{
    using System;
    using GooglePlayGames.BasicApi;
    using GooglePlayGames.Native.PInvoke;

    /// <summary>
    /// The IntPtr arguments are raw pointers the garbage collector does not track, so callers keep
    /// the pointed-to client alive during each call.
    /// </summary>
    internal interface IClientImpl
    {
        /// <summary>
        /// Creates the platform configuration.
        /// </summary>
        /// <returns>The platform configuration.</returns>
        /// <param name="clientConfig">Client config.</param>
        PlatformConfiguration CreatePlatformConfiguration(PlayGamesClientConfiguration clientConfig);

        /// <summary>
        /// Gets the player stats for the currently signed-in player.
        /// </summary>
        /// <param name="callback">Callback.</param>
        void GetPlayerStats(IntPtr apiClientPtr, Action<CommonStatusCodes, PlayerStats> callback);

        /// <summary>
        /// Sets the gravity for pop-ups.
        /// </summary>
        /// <param name="gravity">Gravity.</param>
        void SetGravityForPopups(IntPtr apiClient, Gravity gravity);

        /// <summary>
        /// Creates a TokenClient to handle token queries
        /// </summary>
        /// <returns>The new TokenClient.</returns>
        /// <param name="reset">If set to <c>true</c> the cached state for the token client will be reset.</param>
        TokenClient CreateTokenClient(bool reset);
    }
}
