/*
 * Holds a list of end-point transforms and no logic.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrackScript : MonoBehaviour
{
	public List<Transform> endPoints = new List<Transform>();
}
