/*
 * Rate prompt menu: a star click fills the stars up to the clicked one and shows the post-rate
 * controls. Opening the menu resets the stars and fades in the cancel button after a delay.
 * Closing records analytics, and ratings above three go on to the store.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Analytics;
 
public class RateUs : MenuScreen 
{
	public Sprite fullStar;
	public Sprite emptyStar;
	public Star[] stars;
	public GameObject preRateBottom;
	public GameObject postRateBottom;
	public CanvasGroup cancelButton;

	private int rating;
	private bool rated;

	public void StarClick(int id)
	{
        // id is zero-based, so clicking the third star (id 2) gives a rating of 3.
        rating = id+1;
		for(int i = 0; i < stars.Length; i++)
		{
			if(i > id)
			{
				stars[i].icon.sprite = emptyStar;
				stars[i].animator.SetBool("Active", false);
			}
			else
			{
				stars[i].icon.sprite = fullStar;
				stars[i].animator.SetBool("Active", true);
				// Each filled star starts its shine at normalized time 1 - i/5, staggering them:
				// star 0 at 1.0, star 2 at 0.6.
				stars[i].animator.Play("Shine", 0, 1f - (i / (float)5));
			}
		}

		preRateBottom.SetActive(false);
		postRateBottom.SetActive(true);
	}

	public override void Open (bool useAnimation = true, bool setPreviousMenu = true)
	{
		base.Open (useAnimation, setPreviousMenu);

		for(int i = 0; i < stars.Length; i++)
		{
			stars[i].icon.sprite = emptyStar;
		}

		preRateBottom.SetActive(true);
		postRateBottom.SetActive(false);


		cancelButton.gameObject.SetActive(false);
		// After 3 s of real time, the cancel button appears at zero alpha and fades to full over
		// 0.5 s.
		LeanTween.delayedCall(3f, () => {cancelButton.alpha = 0f; LeanTween.value(this.gameObject, val => cancelButton.alpha = val, 0f, 1f, 0.5f).setEaseOutQuad().setUseEstimatedTime(true); cancelButton.gameObject.SetActive(true);}).setUseEstimatedTime(true);
        Analytics.CustomEvent("rate_visit");
	}

	public void CloseMenu()
	{
        // A close that is not preceded by OpenStore counts as a failed rating.
        if(!rated)
            Analytics.CustomEvent("rate_fail");
		The.guiControl.ClickFeedback();
		this.Close(true);
		MenuScreen.Open(The.guiControl.mainScreen);
	}

	public void OpenStore()
	{
        // Only 4 or 5 stars lead on to the store rating button; every rating is still recorded.
        if(rating > 3) 
            The.guiControl.RateButton();

        Analytics.CustomEvent("rate_complete", new Dictionary<string, object>
        {
            {"stars", rating}
        });
		rated = true;
		CloseMenu();
	}

	void OnEnable()
	{
		CloseMenu();
	}

	void Start()
	{
		this.gameObject.SetActive(false);
	}

	[System.Serializable]
	public class Star
	{
		public Image icon;
		public Animator animator;
	}
}
