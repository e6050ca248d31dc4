namespace AudienceNetwork {
    // Callbacks for `Interstitial Ad`.
    public delegate void FBInterstitialAdBridgeCallback();
    public delegate void FBInterstitialAdBridgeErrorCallback(string error);

    // The callbacks that marshalling will actually call.
    internal delegate void FBInterstitialAdBridgeExternalCallback(int uniqueId);
    /// <summary>
    /// Internal forms take an extra uniqueId; public interstitial callbacks take none or only the
    /// error.
    /// </summary>
    internal delegate void FBInterstitialAdBridgeErrorExternalCallback(int uniqueId, string error);
}
