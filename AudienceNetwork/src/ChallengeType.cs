/// <summary>
/// Challenge kinds numbered from zero; None is 16, so an unset value reads as Wins, not None.
/// </summary>
public enum ChallengeType
{
	Wins,
	TotalFlips,
	CoinsTotal,
	CoinsOnTrack,
	CoinsFromFlips,
	DoubleFlips,
	TripleFlips,
	Jumps,
	WaveJumps,
	RampJumps,
	OvertakeOpponents,
	BumpOpponents,
	CollectXLuckyFinds,
	Instagram,
	Facebook,
	Twitter,
	None,
	PlayDaysInARow,
	GetCrownsXTimes,
	ReachFinishXTimes,
	CrashOutXTimes
}
