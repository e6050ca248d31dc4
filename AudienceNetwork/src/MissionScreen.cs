/*
 * Runs the daily mission panel: three mission rows cloned from a hidden template, filled either
 * with fresh missions or with the saved set, and a live countdown to the next refresh.
 * GenerateMissions must have filled the missions list with three rows before CheckNewMissions,
 * LoadMissions or SetMissions run, since these index rows 0 to 2 directly. Open chooses between a
 * full refresh in the main menu and a non-interactive setup that starts MissionUpdateSequence
 * elsewhere in the game. IncrementTimer runs while the screen is open, is stopped by Close and
 * restarts itself after each midnight refresh.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;

public partial class MissionScreen : MenuScreen
{
	public Text titleText;

	public Text bottomText;

	public Button backButton;

	public Button closeButton;

	public Text closeButtonText;

	public AnimationCurve curve;

	public MissionObjectUI missionTemplate;

	public RectTransform missionHolder;

	public GameObject allCompleteEffect;

	[HideInInspector]
	public int pointsGained;

	[HideInInspector]
	public bool needsBack;

	/// <summary>
	/// Holds the most recent IncrementTimer run, including the one it restarts itself, so Close can
	/// stop it.
	/// </summary>
	private Coroutine incrementTimerCoroutine;

	internal List<MissionObjectUI> missions = new List<MissionObjectUI>();

	internal float animTime = 0.25f;

	public MissionScreen() {

	}

	public override void Awake()
	{
		The.missionScreen = this;
		this.missionTemplate.gameObject.SetActive(false);
		base.Awake();
	}

	public void CheckNewMissions()
	{
		// Only the day of the year is compared, so a refresh happens whenever the stored day
		// differs from today.
		int dayOfYear = DateTime.Now.DayOfYear;
		if (Var.tutorialCompleted)
		{
			// A missionsSeen of 0 forces new missions even on the same day, for example after
			// LoadMissions found no saved data.
			if (dayOfYear != Var.missionDate || Var.missionsSeen == 0)
			{
				Var.missionDate = dayOfYear;
				this.SetMissions(true);
			}
			else
			{
				this.LoadMissions();
			}
		}
	}

	public void LoadMissions()
	{
		CurrentMissions currentMissions = Var.LoadMissionData();
		if (currentMissions == null)
		{
			Var.missionsSeen = 0;
			this.SetMissions(false);
			return;
		}
		// A saved mission whose challenge is Facebook, Instagram or Twitter is not loaded, so that
		// row keeps whatever it showed before.
		for (int i = 0; i < 3; i++)
		{
			if (currentMissions.missions[i].challenge == ChallengeType.Facebook || currentMissions.missions[i].challenge == ChallengeType.Instagram || currentMissions.missions[i].challenge == ChallengeType.Twitter)
			{
				Debug.Log("Nut___Challenge remove");
			}
			else
			{
				this.missions[i].LoadMission(currentMissions.missions[i]);
			}
		}
	}

	/// <summary>
	/// Each of the three rows takes the entry at index missionsSeen in its own difficulty array,
	/// then a random entry once that index passes the end. Example: with five easy missions,
	/// missionsSeen 2 gives easyMissions[2], and missionsSeen 7 gives a random index from 0 to 4.
	/// </summary>
	public void SetMissions(bool save = true)
	{
		Challenges.ResetChallenges();
		if (Var.missionsSeen < The.gameLogic.easyMissions.Length)
		{
			this.missions[0].SetNewMission(The.gameLogic.easyMissions[Var.missionsSeen]);
		}
		else
		{
            this.missions[0].SetNewMission(The.gameLogic.easyMissions[UnityEngine.Random.Range(0, The.gameLogic.easyMissions.Length)]);
		}
		if (Var.missionsSeen < The.gameLogic.mediumMissions.Length)
		{
			this.missions[1].SetNewMission(The.gameLogic.mediumMissions[Var.missionsSeen]);
		}
		else
		{
			this.missions[1].SetNewMission(The.gameLogic.mediumMissions[UnityEngine.Random.Range(0, The.gameLogic.mediumMissions.Length)]);
		}
		if (Var.missionsSeen < The.gameLogic.hardMissions.Length)
		{
			this.missions[2].SetNewMission(The.gameLogic.hardMissions[Var.missionsSeen]);
		}
		else
		{
			this.missions[2].SetNewMission(The.gameLogic.hardMissions[UnityEngine.Random.Range(0, The.gameLogic.hardMissions.Length)]);
		}
		// With save false, the count stays the same and nothing is written, so the next call picks
		// the same indexed missions again.
		if (save)
		{
			Var.missionsSeen++;
			Var.SaveData();
			Var.SaveMissionData();
		}
	}

	public override void Open(bool useAnimation = true, bool setPreviousMenu = true)
	{
		base.Open(useAnimation, setPreviousMenu);
		The.guiControl.RefreshCurrency();
		The.guiControl.HideProgressBar();
		The.guiControl.UnhideCurrency();
		if (The.gameLogic.gameState == GameState.MainMenu)
		{
			this.backButton.gameObject.SetActive(this.needsBack);
			this.closeButton.gameObject.SetActive(true);
			this.HardRefresh();
			this.closeButton.gameObject.SetActive(true);
			this.closeButtonText.text = "好的";
			this.closeButton.animator.Play("Idle", 0);
		}
		else
		{
			this.backButton.gameObject.SetActive(false);
			this.closeButton.gameObject.SetActive(false);
			this.closeButtonText.text = "继续";
			for (int i = 0; i < this.missions.Count; i++)
			{
				this.missions[i].Setup(i + 1, false);
			}
			base.StartCoroutine(this.MissionUpdateSequence());
		}
		this.incrementTimerCoroutine = base.StartCoroutine(this.IncrementTimer());
	}

	public override void Close(bool useAnimation = true)
	{
		base.Close(useAnimation);
		if (this.incrementTimerCoroutine != null)
		{
			base.StopCoroutine(this.incrementTimerCoroutine);
		}
		if (The.gameLogic.gameState == GameState.MainMenu)
		{
			The.guiControl.UnhideProgressBar();
		}
	}

	public override void Back()
	{
		base.Back();
		The.guiControl.mainScreen.Open(true, true);
	}

	/// <summary>
	/// Returns true for an empty list. A row with current value 3 and complete value 5 makes the
	/// result false.
	/// </summary>
	public bool AllMissionsComplete()
	{
		bool result = true;
        foreach (MissionObjectUI m in this.missions)
		{
			if (m.challangeCurrentValue < m.challangeCompleteValue)
			{
				result = false;
				break;
			}
		}
		return result;
	}

	private void HardRefresh()
	{
		this.CheckNewMissions();
		for (int i = 0; i < this.missions.Count; i++)
		{
			this.missions[i].Setup(i + 1, true);
		}
	}

    /// <summary>
    /// Counts down to 23:59:59 today. For example, at 22:30:15 the text reads 01:29:44.
    /// </summary>
    private IEnumerator IncrementTimer()
	{
		DateTime newMissionDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59);
		int initialDay = DateTime.Now.DayOfYear;
		while (true)
		{
			if (newMissionDate > DateTime.Now)
			{
                this.bottomText.text = "新的任务即将刷新 " + newMissionDate.Subtract(DateTime.Now).Hours.ToString("00") + ":" + newMissionDate.Subtract(DateTime.Now).Minutes.ToString("00") + ":" + newMissionDate.Subtract(DateTime.Now).Seconds.ToString("00");
			}
			else if (DateTime.Now.DayOfYear != initialDay)
			{
				break;
			}
			yield return new WaitForSecondsRealtime(1f);
		}
		this.backButton.interactable = false;
		this.closeButton.interactable = false;
		this.bottomText.text = "New missions available!";
		this.anim.SetTrigger("Refresh");
		yield return new WaitForSecondsRealtime(0.5f);
		this.HardRefresh();
		yield return new WaitForSecondsRealtime(0.5f);
		// Starts a new countdown for the new day and stores it for Close, and this run then ends.
		this.incrementTimerCoroutine = base.StartCoroutine(this.IncrementTimer());
		this.backButton.interactable = true;
		this.closeButton.interactable = true;
    }

	public IEnumerator CoinFlyEffect(Vector3 pos, int pointsToAdd)
	{
		Audio.PlayClip(The.sound.coinExplosion, 1f);
		// Spawns at most 15 particles, each with a random speed of 4 to 8 and a backward z
		// tripled, plus an upward push of 0 to 14.
		for (int i = 0; i < Mathf.Min(15, pointsToAdd); i++)
		{
			CurrencyParticle currencyParticle = The.guiControl.CreateCurrencyParticle(pos, The.guiControl.SecondaryCurrencyImage.transform, CurrencyType.Secondary);
			currencyParticle.velocity = UnityEngine.Random.insideUnitSphere.normalized * (float)UnityEngine.Random.Range(4, 9);
			currencyParticle.velocity.z = -Mathf.Abs(currencyParticle.velocity.z);
			currencyParticle.velocity.z *= 3f;
			currencyParticle.velocity.y += UnityEngine.Random.Range(0, 15);
		}
		yield return new WaitForSecondsRealtime(1f);
		float secondaryCurrencyFXT = 0f;
		double secondaryCurrencyFXValue = Var.totalScore;
		while (secondaryCurrencyFXT < 1f)
		{
			secondaryCurrencyFXT += Time.deltaTime / 0.5f;
			// Expects Var.secondCurrency to already include pointsGained, and counts the text up
			// from the old total to the new one over 0.5 seconds.
			secondaryCurrencyFXValue = Math.Round(Mathf.Lerp((float)(Var.secondCurrency - this.pointsGained), (float)Var.secondCurrency, secondaryCurrencyFXT));
			The.guiControl.secondaryCurrencyText.text = Rennotra.Math.Math.GetNumberWithSuffix(secondaryCurrencyFXValue, 2, false, Var.suffixSize, false);
			yield return null;
		}
		// Puts the displayed value back in line with the stored currency once the count-up ends.
		The.guiControl.RefreshCurrency();
		yield break;
	}

	/// <summary>
	/// Clears the old rows before building new ones, so the list always ends with exactly three
	/// rows.
	/// </summary>
	public void GenerateMissions()
	{
		foreach (MissionObjectUI oldMission in this.missions)
		{
			UnityEngine.Object.Destroy(oldMission.gameObject);
		}
		this.missions.Clear();
		for (int i = 0; i < 3; i++)
		{
			MissionObjectUI mission = UnityEngine.Object.Instantiate(this.missionTemplate, this.missionTemplate.transform.position, UnityEngine.Quaternion.identity);
			mission.transform.SetParent(this.missionHolder);
			// The scale is reset because SetParent keeps the world transform, which can distort
			// the local scale under the holder.
			mission.transform.localScale = Vector3.one;
			// The clone copies the template, which Awake deactivated, so it has to be switched on.
			mission.gameObject.SetActive(true);
			this.missions.Add(mission);
		}
	}
}
