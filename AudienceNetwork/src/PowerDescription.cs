/*
 * Shows a BoatPower's description text and the icon from the first entry in The.resources.powers
 * with a matching type; Refresh does nothing until SetPower provides a power.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowerDescription : MonoBehaviour
{
	public Text descriptionText;
	public Image icon;

	internal BoatPower power;

	public void SetPower(BoatPower newPower)
	{
		power = newPower;
		Refresh();
	}

	public void Refresh()
	{
		if(power == null) return;

		descriptionText.text = power.GetDescription();

		foreach(ResourceManager.BoatPowerDetails details in The.resources.powers)
		{
			if(details.powerType == power.type)
			{
				icon.sprite = details.icon;
				break;
			}
		}
	}
}
