using System.Collections;
using UnityEngine;

public partial class MissionScreen
{
	private IEnumerator MissionUpdateSequence()
	{
		pointsGained = 0;
		foreach (MissionObjectUI mission in missions)
		{
			bool paysReward = !mission.complete && mission.challangeCurrentValue >= mission.challangeCompleteValue;
			mission.AnimateBar();
			// BarAnim waits animTime, fills over animTime, and waits 2 s more when it pays.
			yield return new WaitForSecondsRealtime(animTime * 2f + 0.1f + (paysReward ? 2f : 0f));
		}
		Var.SaveData();
		closeButton.gameObject.SetActive(true);
	}
}
