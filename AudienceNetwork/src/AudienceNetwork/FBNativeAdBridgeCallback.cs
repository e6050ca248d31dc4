namespace AudienceNetwork {
    // Callbacks for `NativeAd`.
    public delegate void FBNativeAdBridgeCallback();
    public delegate void FBNativeAdBridgeErrorCallback(string error);

    // The callbacks that marshalling will actually call.
    internal delegate void FBNativeAdBridgeExternalCallback(int uniqueId);
    /// <summary>
    /// The uniqueId appears only in the internal forms, never in public callbacks.
    /// </summary>
    internal delegate void FBNativeAdBridgeErrorExternalCallback(int uniqueId, string error);
}
