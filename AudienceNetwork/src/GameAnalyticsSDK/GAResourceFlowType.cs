/*
 * Direction of a resource flow, Source or Sink, with Undefined as the default.
 */
namespace GameAnalyticsSDK
{
    public enum GAResourceFlowType
    {
        /* Undefined = 0 */
        Undefined,
        /* Source = 1 */
        Source,
        /* Sink = 2 */
        Sink
    }
}
