/*
 * Shows one mission row with a description, a progress counter, a reward and a two-layer bar that
 * animates from the previously shown progress to the live value. SetNewMission or LoadMission
 * fills the target, progress, reward and completion flag first. Setup then snapshots the old
 * progress, reads the live one and optionally runs AnimateBar. The animation pays the reward once,
 * restyles the row, logs an analytics event and, outside the main menu, checks every row on the
 * shared mission screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;

public class MissionObjectUI : MonoBehaviour
{
	public Text missionDescription;

	public Text completionPercent;

	public Text rewardText;

	public Image gemIcon;

	public ChallengeType challenge;

	[HideInInspector]
	public double challangeCompleteValue;

	[HideInInspector]
	public double challangeCurrentValue;

	[HideInInspector]
	public double challangeOldValue;

	/// <summary>
	/// Set when the reward is paid or when the mission was already at its target during Setup, so
	/// BarAnim never pays it twice.
	/// </summary>
	[HideInInspector]
	public bool complete;

	public RectTransform distanceFillArea;

	public RectTransform distanceSlider;

	public RectTransform maximumSlider;

	[Header("graphics")]
	public Image frame;

	public Sprite completeFrameSprite;

	public Sprite inProgressFrameSprite;

	public Image endButton;

	public Sprite completeEndBtnSprite;

	public Sprite inProgressEndBtnSprite;

	public GameObject fillBar;

	public Sprite inProgressBarSprite;

	public GameObject inProgressObjects;

	public GameObject completedObjects;

	[HideInInspector]
	public int reward;

	private int objectCount;

	public void Setup(int id, bool animate = true)
	{
		// The old value drives the base slider and the counter, while the top slider later
		// animates toward the new value.
		challangeOldValue = challangeCurrentValue;
		SetDistanceSlider((float)(challangeOldValue / challangeCompleteValue), distanceSlider);
		objectCount = id;
		completionPercent.text = challangeOldValue.ToString("F0") + "/" + challangeCompleteValue.ToString("F0");
		rewardText.text = reward.ToString();
		// Capped at the target, so a target of 50 never shows more than 50/50 and the bar fraction
		// stays at or below 1.
		challangeCurrentValue = Math.Min(challangeCompleteValue, Challenges.GetProgress(challenge));
		SetDistanceSlider(0f, maximumSlider);
		// A mission already finished before this refresh is flagged here, before BarAnim can see
		// it and pay again.
		if (challangeOldValue >= challangeCompleteValue)
		{
			complete = true;
		}
		// Without animation the counter keeps the old value and no reward is paid.
		if (animate)
		{
			AnimateBar();
		}
		SetCompletionState();
		missionDescription.text = Challenges.GetDescription(challenge, challangeCompleteValue);
	}

	public void AnimateBar()
	{
		completionPercent.text = challangeCurrentValue.ToString("F0") + "/" + challangeCompleteValue.ToString("F0");
		StartCoroutine(BarAnim((float)(challangeOldValue / challangeCompleteValue), Mathf.Clamp01((float)(challangeCurrentValue / challangeCompleteValue))));
	}

	private IEnumerator BarAnim(float oldVal, float newVal)
	{
		SetDistanceSlider(oldVal, distanceSlider);
		SetDistanceSlider(oldVal, maximumSlider);
		yield return new WaitForSecondsRealtime(The.missionScreen.animTime);
		if (oldVal != newVal)
		{
			Audio.PlayClip(The.sound.getCrown);
		}
		// t advances by deltaTime/animTime, so the sweep takes about animTime seconds, shaped by
		// the screen's curve.
		for (float t = 0f; t < 1f; t += Time.deltaTime / The.missionScreen.animTime)
		{
			float val = Mathf.Lerp(oldVal, newVal, The.missionScreen.curve.Evaluate(t));
			SetDistanceSlider(val, maximumSlider);
			yield return null;
		}
		// The first time the target is reached, the reward goes to the second currency and to the
		// screen's tally, then gems fly and the row waits two seconds before restyling.
		if (challangeCurrentValue >= challangeCompleteValue && !complete)
		{
			complete = true;
			Var.secondCurrency += reward;
			The.missionScreen.pointsGained += reward;
			StartCoroutine(The.missionScreen.CoinFlyEffect(gemIcon.transform.position, reward));
			yield return new WaitForSeconds(2f);
		}
		SetCompletionState();
		Analytics.CustomEvent("mission_completed", new Dictionary<string, object>
		{
			{
				"Set number",
				Var.missionsSeen
			},
			{
				"Mission number",
				objectCount.ToString()
			},
			{
				"Mission objective",
				challenge.ToString()
			}
		});
		if (The.gameLogic.gameState != GameState.MainMenu)
		{
			CheckAllComplete();
		}
	}

	private void SetDistanceSlider(float value, RectTransform slider)
	{
		// Pulls the slider's right edge left by the unfilled share of the fill area: with a
		// 400-unit area, 0.5 gives -200 and 1 gives 0, and Mathf.Lerp clamps values outside 0..1.
		slider.offsetMax = new Vector2(Mathf.Lerp(0f - distanceFillArea.rect.width, 0f, value), 0f);
	}

	private void SetCompletionState()
	{
		if (complete)
		{
			frame.sprite = completeFrameSprite;
			endButton.sprite = completeEndBtnSprite;
			endButton.color = new Color(1f, 1f, 1f, 0.25f);
		}
		else
		{
			frame.sprite = inProgressFrameSprite;
			endButton.sprite = inProgressEndBtnSprite;
			endButton.color = new Color(1f, 1f, 1f, 0.5f);
		}
		completedObjects.SetActive(complete);
		inProgressObjects.SetActive(!complete);
		fillBar.SetActive(!complete);
	}

	private void CheckAllComplete()
	{
		bool allComplete = true;
		foreach (MissionObjectUI missionObjectUI in The.missionScreen.missions)
		{
			if (!missionObjectUI.complete)
			{
				allComplete = false;
				break;
			}
		}
		// The activeSelf check stops the effect and the camera finish effect from firing again
		// when later rows finish.
		if (allComplete && !The.missionScreen.allCompleteEffect.activeSelf)
		{
			The.missionScreen.allCompleteEffect.SetActive(true);
			The.gameCamera.FinishlineEffects();
		}
	}

	public void SetNewMission(MissionData mission)
	{
		challenge = mission.misionType;
		challangeCompleteValue = mission.challangeCompleteValue;
		// Coin targets scale by the earnings multiplier, floored at 1, then rounded: 50 × 1.25 =
		// 62.5, which Math.Round turns into 62 by rounding to even.
		if (challenge == ChallengeType.CoinsFromFlips || challenge == ChallengeType.CoinsOnTrack || challenge == ChallengeType.CoinsTotal)
		{
			challangeCompleteValue = Math.Round(Mathf.Max(1f, Var.GetEarningsMultiplier(Var.earningLevel)) * challangeCompleteValue);
		}
		challangeCurrentValue = 0.0;
		reward = mission.reward;
		complete = false;
	}

	public void LoadMission(MissionSaveData mission)
	{
		challenge = mission.challenge;
		challangeCompleteValue = mission.challangeCompleteValue;
		// Progress is read again from Challenges rather than restored from the save.
		challangeCurrentValue = Math.Min(challangeCompleteValue, Challenges.GetProgress(challenge));
		complete = mission.complete;
		reward = mission.reward;
	}
}
