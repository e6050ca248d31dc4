using Xunit;

public class SmokeTests
{
	[Fact]
	public void Starts()
	{
		using (GameRun run = new GameRun())
		{
			run.Do("wait 3");
			Assert.True(GameRun.IsOpen("MainScreen"));
		}
	}
}
