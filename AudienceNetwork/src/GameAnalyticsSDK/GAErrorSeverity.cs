namespace GameAnalyticsSDK
{
	/// <summary>
	/// Ordered by rising severity, so numeric comparison ranks the levels.
	/// </summary>
	public enum GAErrorSeverity
	{
        /* Undefined = 0 */
		Undefined,
        /* Debug = 1 */
        Debug,
        /* Info = 2 */
        Info,
        /* Warning = 3 */
        Warning,
        /* Error = 4 */
        Error,
        /* Critical = 5 */
        Critical
	}
}
