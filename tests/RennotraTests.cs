/*
 * Exercises the shared helpers against a GameRun host. It covers saved game settings, random
 * picks, curves, number and place suffixes, double and bool prefs, and GO.Instantiate's setup
 * callback. Tests that touch prefs or objects do their work inside a GameRun created without
 * launching, which the using block disposes.
 */
using System.Linq;
using Rennotra;
using Rennotra.Math;
using Rennotra.Misc;
using UnityEngine;
using Xunit;

public class RennotraTests
{
	/// <summary>
	/// Awake copies whatever setting holds at that moment, so a test can tell whether a setup
	/// callback ran before Awake; -1 means Awake never ran.
	/// </summary>
	public class AwakeProbe : MonoBehaviour
	{
		public int setting;
		public int seenInAwake = -1;

		private void Awake()
		{
			seenInAwake = setting;
		}
	}

	[Fact]
	public void UtilitiesWorkAsTheGameUsesThem()
	{
		using (GameRun run = new GameRun(launch: false))
		{
			Prefs.soundEnabled = false;
			Audio.enabled = false;
			Vibration.isEnabled = true;
			Prefs.SaveGameSettings();
			Prefs.soundEnabled = true;
			Audio.enabled = true;
			Vibration.isEnabled = false;
			// Loading must win over the changes made after saving, so each flag ends as it was at
			// SaveGameSettings.
			Prefs.LoadGameSettings();
			Assert.False(Prefs.soundEnabled || Audio.enabled);
			Assert.True(Prefs.musicEnabled && Vibration.isEnabled);
			PlayerPrefs.SetString("Taken", Prefs.CurrentBinaryTimeString());
			Assert.InRange((System.DateTime.Now - Prefs.TimeFromBinary("Taken")).TotalSeconds, 0, 5);
			Assert.False(Rand.Bool(0f));
			Vector3 inBox = Rand.RandomInsideBox(new Vector3(2, 4, 6));
			Assert.True(Mathf.Abs(inBox.x) <= 1 && Mathf.Abs(inBox.y) <= 2 && Mathf.Abs(inBox.z) <= 3);
			Transform box = new GameObject("Box").transform;
			box.position = new Vector3(10, 0, 0);
			box.localScale = new Vector3(2, 2, 2);
			Assert.InRange(Rand.RandomInsideTransform(box).x, 9f, 11f);
			// The count is 3, the exclusive upper bound 8 and the lower bound 5, so only 5, 6 and
			// 7 fit and the sorted result is fixed.
			Assert.Equal(new[] { 5, 6, 7 }, Rand.GetRandomIndexes(3, 8, 5).OrderBy(i => i));
			Assert.Equal(1f, Curves.CreateStraightCurve().Evaluate(0.5f));
			Assert.Equal(0.25f, Curves.CreateLinearCurve().Evaluate(0.25f), 3);
			// 0.15625 is 3t² − 2t³ at t = 0.25, that is 0.1875 − 0.03125.
			Assert.Equal(0.15625f, Curves.CreateSmoothCurve().Evaluate(0.25f), 3);
			Assert.False(Device.IsIpad());
			Assert.True(Math.IsEven(4) && !Math.IsEven(7) && Math.IntToBool(2) && !Math.IntToBool(0));
			Assert.Equal(1, Math.BoolToInt(true));
		}
	}

	/// <summary>
	/// 999.6 rounds to 1000 and so moves up to K. The 2 passed in does not always give two
	/// decimals: 1250 shows one and 123456 none.
	/// </summary>
	[Theory]
	[InlineData(999.4, -1f, false, "999")]
	[InlineData(999.6, -1f, false, "1K")]
	[InlineData(1250, -1f, false, "1.2K")]
	[InlineData(123456, -1f, false, "123K")]
	[InlineData(2300000, -1f, false, "2.3M")]
	[InlineData(4e12, -1f, false, "4T")]
	[InlineData(1250, 50f, true, "1.2 <size=50>K</size>")]
	public void NumbersGetTheirSuffix(double value, float size, bool space, string expected)
	{
		Assert.Equal(expected, Math.GetNumberWithSuffix(value, 2, false, size, space));
	}

	/// <summary>
	/// 11, 12, 13 and 113 all take th, so the suffix depends on the last two digits, not only the
	/// last one.
	/// </summary>
	[Theory]
	[InlineData(1, "st")]
	[InlineData(2, "nd")]
	[InlineData(3, "rd")]
	[InlineData(4, "th")]
	[InlineData(11, "th")]
	[InlineData(12, "th")]
	[InlineData(13, "th")]
	[InlineData(21, "st")]
	[InlineData(22, "nd")]
	[InlineData(113, "th")]
	public void PlacesGetTheirSuffix(int place, string expected)
	{
		Assert.Equal(expected, Math.GetLastIntegerSuffix(place));
	}

	[Fact]
	public void RandomIndexesAreDistinctRepeatableAndNullWhenTooMany()
	{
		Assert.Equal(Enumerable.Range(0, 10), Rand.GetRandomIndexes(10, 10).OrderBy(i => i));
		// The same arguments, the fourth included, give the same list on both calls. Asking for 11
		// indexes out of 10 returns null.
		Assert.Equal(Rand.GetRandomIndexes(4, 50, 0, 9), Rand.GetRandomIndexes(4, 50, 0, 9));
		Assert.Null(Rand.GetRandomIndexes(11, 10));
	}

	[Fact]
	public void PrefsKeepDoublesExactlyAndBoolsAsInts()
	{
		using (GameRun run = new GameRun(launch: false))
		{
			// 0.1 + 0.2 is not exactly 0.3, so this equality holds only if the stored double keeps
			// every bit.
			Prefs.SetDouble("D", 0.1 + 0.2);
			Prefs.SetBool("B", false);
			Assert.Equal(0.1 + 0.2, Prefs.GetDouble("D"));
			Assert.Equal(0, PlayerPrefs.GetInt("B", 5));
			PlayerPrefs.SetInt("B", 2);
			Assert.True(Prefs.GetBool("B", false));
			Assert.False(Prefs.GetBool("Missing", 0));
		}
	}

	[Fact]
	public void InstantiateRunsBeforeAwakeFirstAndKeepsActiveStates()
	{
		using (GameRun run = new GameRun(launch: false))
		{
			GameObject holder = new GameObject("Prefabs");
			holder.SetActive(false);
			GameObject probe = new GameObject("Probe");
			probe.transform.SetParent(holder.transform);
			AwakeProbe prefab = probe.AddComponent<AwakeProbe>();
			// The clone's Awake sees 7, so the callback runs before Awake, and both prefab and
			// clone end active.
			AwakeProbe clone = GO.Instantiate(prefab, p => p.setting = 7);
			Assert.Equal(7, clone.seenInAwake);
			Assert.True(prefab.gameObject.activeSelf && clone.gameObject.activeSelf);
			prefab.gameObject.SetActive(false);
			// With the prefab itself inactive, the clone stays inactive, its Awake has not run and
			// the prefab stays inactive too.
			AwakeProbe idle = GO.Instantiate(prefab, p => p.setting = 3);
			Assert.False(prefab.gameObject.activeSelf || idle.gameObject.activeSelf);
			Assert.Equal(-1, idle.seenInAwake);
		}
	}
}
