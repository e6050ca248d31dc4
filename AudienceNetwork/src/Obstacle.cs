/*
 * Builds each obstacle's model from a prefab, restyles it for the current level, and in play mode
 * registers any physics body with its track. Awake clears and rebuilds the children, which also
 * runs in the editor. GetMesh picks a replacement mesh by the model name.
 */
using Rennotra;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[ExecuteInEditMode]
public class Obstacle : MonoBehaviour
{
	public enum pushDir
	{
		left,
		right,
		defaultDir
	}

	public GameObject obstacleObject;

	private GameObject createdObject;

	private Rigidbody body;

	private TrackScript parentTrack;

	[HideInInspector]
	public float pushForce = 50f;

	public Obstacle.pushDir dir = Obstacle.pushDir.defaultDir;

	public Obstacle() {

	}

	private void Awake()
	{
		foreach (Transform child in base.transform.Cast<Transform>().ToList())
		{
			UnityEngine.Object.DestroyImmediate(child.gameObject);
		}
		if (this.createdObject == null)
		{
			this.createdObject = UnityEngine.Object.Instantiate(this.obstacleObject, base.transform);
			this.createdObject.transform.localPosition = Vector3.zero;
			Animator animator = this.createdObject.GetComponent<Animator>();
			if (animator)
			{
				// A random start time puts the Bob animation of each obstacle out of step with the
				// others.
				animator.Play("Bob", 0, UnityEngine.Random.value);
			}
			// If a mesh or renderer is missing, or no level is loaded, the error is caught and
			// logged, and the prefab keeps its own look.
			try
			{
				Mesh mesh = this.GetMesh();
				if (mesh != null)
				{
					this.createdObject.GetComponentInChildren<MeshFilter>().mesh = mesh;
				}
				this.createdObject.GetComponentInChildren<MeshRenderer>().material = The.generateTrack.currentlevel.obstacleMaterial;
			}
			catch
			{
				Debug.Log("Counldnt find obstacle object");
			}
		}
		if (Application.isPlaying)
		{
			this.body = base.GetComponentInChildren<Rigidbody>();
			// A kinematic body is treated as no body, so only moving obstacles are added to the
			// track's endPoints.
			if (this.body && this.body.isKinematic)
			{
				this.body = null;
			}
			if (this.body)
			{
				this.parentTrack = base.transform.GetComponentInParent<TrackScript>();
				if (this.parentTrack)
				{
					this.parentTrack.endPoints.Add(this.body.transform);
				}
			}
		}
	}

	/// <summary>
	/// Matches case-insensitive substrings of the clone's name, which still match with the
	/// "(Clone)" suffix, to the current level's meshes. Any other name or any error returns null,
	/// and the prefab mesh is kept.
	/// </summary>
	private Mesh GetMesh()
	{
		Mesh result;
		try
		{
			if (this.createdObject.name.ToLower().Contains("big bouy 2"))
			{
				result = The.generateTrack.currentlevel.barrel;
			}
			else if (this.createdObject.name.ToLower().Contains("big buoy 1"))
			{
				result = The.generateTrack.currentlevel.bigBouy;
			}
			else if (this.createdObject.name.ToLower().Contains("candy buoy"))
			{
				result = The.generateTrack.currentlevel.pole;
			}
			else if (this.createdObject.name.ToLower().Contains("net trap"))
			{
				result = The.generateTrack.currentlevel.net;
			}
			else if (this.createdObject.name.ToLower().Contains("small bouy 1"))
			{
				result = The.generateTrack.currentlevel.smallTriangleBouy;
			}
			else if (this.createdObject.name.ToLower().Contains("small bouy 2"))
			{
				result = The.generateTrack.currentlevel.smallRoundBouy;
			}
			else
			{
				result = null;
			}
		}
		catch
		{
			result = null;
		}
		return result;
	}

	private void Update()
	{
		if (Application.isPlaying && this.createdObject)
		{
		}
	}
}
