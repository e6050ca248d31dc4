/*
 * Spawns a mystery box model as its only child, in the editor and in play, and on pickup raises
 * the lucky find counters and removes itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class MysteryBox : Item
{
	public GameObject boxObject;

	public GameObject createdObject;

	public MysteryBox() {

	}

	private void Awake()
	{
		// Destroying every child also frees createdObject if it was one, so the null check below
		// rebuilds the model.
		foreach (Transform child in base.transform.Cast<Transform>().ToList())
		{
			UnityEngine.Object.DestroyImmediate(child.gameObject);
		}
		if (this.createdObject == null)
		{
			this.createdObject = UnityEngine.Object.Instantiate(this.boxObject, base.transform);
			this.createdObject.transform.localPosition = Vector3.zero;
		}
	}

	public override void Collect()
	{
		Var.luckyFindCount++;
		Var.luckyFindCountTotal++;
		Var.mysteryBoxCollected = true;
		Audio.PlayClip(The.sound.luckyFindCollect, 1f);
		// The collect effect is parented to the player so it follows them.
		UnityEngine.Object.Instantiate(this.collectEffect, The.player.transform.position, UnityEngine.Quaternion.identity).transform.SetParent(The.player.transform);
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
