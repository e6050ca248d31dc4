/*
 * Main menu screen holding shop and store exclamation-mark objects.
 */
using UnityEngine;

public class MainMenu : MenuScreen
{
	public GameObject shopExclamationMark;

	public GameObject storeExclamationMark;
}
