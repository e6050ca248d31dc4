namespace AudienceNetwork {

    // Callbacks for `AdView`.
    public delegate void FBAdViewBridgeCallback();
    public delegate void FBAdViewBridgeErrorCallback(string error);

    // The callbacks that marshalling will actually call.
    internal delegate void FBAdViewBridgeExternalCallback(int uniqueId);
    /// <summary>
    /// The internal forms add a uniqueId that the public callbacks never receive.
    /// </summary>
    internal delegate void FBAdViewBridgeErrorExternalCallback(int uniqueId, string error);

}
