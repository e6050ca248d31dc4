using System;
using UnityEngine;

/// <summary>
/// Art that scripts pick at run time: icons and button sprites, the shader for UI boat previews and
/// the icon of each boat power.
/// </summary>
public class ResourceManager : MonoBehaviour
{
	[Serializable]
	public class Sprites
	{
		public Sprite gemIcon;

		public Sprite coinIcon;

		public Sprite buttonGreen;

		public Sprite buttonGreenPressed;

		public Sprite buttonBlue;

		public Sprite buttonBluePressed;

		public Sprite rateIcon;

		public Sprite facebookButtonIcon;

		public Sprite instagramButtonIcon;

		public Sprite twitterButtonIcon;

		public Sprite facebookIcon;

		public Sprite instagramIcon;
	}

	[Serializable]
	public class Shaders
	{
		public Shader standardOpaque;
	}

	[Serializable]
	public class BoatPowerDetails
	{
		public BoatPower.Type powerType;

		public Sprite icon;
	}

	public Sprites sprites = new Sprites();

	public Shaders shaders = new Shaders();

	public BoatPowerDetails[] powers = new BoatPowerDetails[0];

	private void Awake()
	{
		The.resources = this;
	}
}
