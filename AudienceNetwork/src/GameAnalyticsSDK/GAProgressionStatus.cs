/*
 * Progression status an analytics event can carry: started, completed or failed, or Undefined by
 * default.
 */
namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus
    {
        /* Undefined = 0 */
        Undefined,
        /* Start = 1 */
        Start,
        /* Complete = 2 */
        Complete,
        /* Fail = 3 */
        Fail
    }
}
