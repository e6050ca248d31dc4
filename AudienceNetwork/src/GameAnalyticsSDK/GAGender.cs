/*
 * Gender values for analytics; the members male and female are spelled in lowercase.
 */
namespace GameAnalyticsSDK
{
    public enum GAGender
    {
        /* Undefined = 0 */
        Undefined,
        /* Male = 1 */
        male,
        /* Female = 2 */
        female
    }
}
