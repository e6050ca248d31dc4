using System;

/// <summary>
/// The layout of a localization file, read by JsonUtility.
/// </summary>
[Serializable]
public class LocalizationData
{
	public LocalizationItem[] items;
}
