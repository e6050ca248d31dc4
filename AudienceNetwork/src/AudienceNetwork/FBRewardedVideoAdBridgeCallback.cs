namespace AudienceNetwork {
    // Callbacks for `RewardedVideoAd`.
    public delegate void FBRewardedVideoAdBridgeCallback();
    public delegate void FBRewardedVideoAdBridgeErrorCallback(string error);

    // The callbacks that marshalling will actually call.
    internal delegate void FBRewardedVideoAdBridgeExternalCallback(int uniqueId);
    /// <summary>
    /// Internal forms add uniqueId; public rewarded video callbacks receive no id, just the error.
    /// </summary>
    internal delegate void FBRewardedVideoAdBridgeErrorExternalCallback(int uniqueId, string error);
}
