/*
 * Internal interface for adding test devices, setting a URL prefix and setting the child-directed
 * flag.
 */
namespace AudienceNetwork {
    internal interface IAdSettingsBridge {
        void addTestDevice(string deviceID);

        void setUrlPrefix(string urlPrefix);

        void setIsChildDirected(bool childDirected);
    }
}
