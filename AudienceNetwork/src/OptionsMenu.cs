/*
 * Options screen that toggles sound and vibration, sets control sensitivity and shows the ad
 * removal state. Toggles are saved at once through Prefs, and sensitivity is written to Var and
 * saved when the screen closes. ToggleAnimator shows the state at once on open and animates it on
 * a tap.
 */
using Rennotra;
using UnityEngine;
using UnityEngine.UI;

public class OptionsMenu : MenuScreen
{
	public Button soundButton;

	public Button vibrationButton;

	public Animator soundToggleAnimator;

	public Animator vibrationToggleAnimator;

	public Button removeAdsButton;

	public GameObject removeAdsActive;

	public GameObject removeAdsInactive;

	public Slider sensitivitySlider;

	public Text sensitivityText;

	public OptionsMenu() {

	}

	public override void Awake()
	{
		base.Start();
		The.optionsMenu = this;
		// The vibration toggle is hidden on iPad.
		if (Rennotra.Device.IsIpad())
		{
			vibrationButton.gameObject.SetActive(false);
		}
	}

	public override void Open(bool useAnimation = true, bool setPreviousMenu = true)
	{
		base.Open(useAnimation, setPreviousMenu);
		this.removeAdsButton.gameObject.SetActive(false);
		GameObject.Find("EULA")?.SetActive(false);
		ToggleAnimator(this.vibrationToggleAnimator, Vibration.isEnabled, false);
		ToggleAnimator(this.soundToggleAnimator, Audio.enabled, false);
		this.removeAdsInactive.SetActive(!Var.adsEnabled);
		The.guiControl.HideProgressBar();
		// A sensitivity of 0 is taken as not set, and the slider shows 3300 instead.
		if (Var.controlSensitivity == 0f)
		{
			this.sensitivitySlider.value = 3300f;
		}
		else
		{
			this.sensitivitySlider.value = Var.controlSensitivity;
		}
	}

	public override void Close(bool useAnimation = true)
	{
		base.Close(useAnimation);
		Var.SaveData();
	}

	public void SetSensitivity(float sensitivity)
	{
		Var.controlSensitivity = sensitivity;
	}

	public void VibrateButton()
	{
		Vibration.isEnabled = !Vibration.isEnabled;
		Prefs.SaveGameSettings();
		The.guiControl.ClickFeedback();
		ToggleAnimator(vibrationToggleAnimator, Vibration.isEnabled, true);
	}

	public void SoundButton()
	{
		Audio.enabled = !Audio.enabled;
		Prefs.SaveGameSettings();
		The.guiControl.ClickFeedback();
		ToggleAnimator(soundToggleAnimator, Audio.enabled, true);
	}

	public override void Back()
	{
		base.Back();
		The.guiControl.mainScreen.Open(true, true);
	}
	
	/// <summary>
	/// When trigger is true the On or Off transition is animated, and when false that state is
	/// played at once with no transition.
	/// </summary>
	private void ToggleAnimator(Animator anim, bool t, bool trigger)
	{
		if (trigger)
		{
			if (t)
			{
				anim.SetTrigger("On");
				return;
			}
			anim.SetTrigger("Off");
			return;
		}
		else
		{
			if (t)
			{
				anim.Play("On");
				return;
			}
			anim.Play("Off");
			return;
		}
	}
}
