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
		// Because the box runs in edit mode too, its children are cleared on every Awake so the
		// instance is not duplicated when the scene reloads.
		IEnumerator enumerator = base.transform.Cast<Transform>().ToList().GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				Transform transform = (Transform)enumerator.Current;
				UnityEngine.Object.DestroyImmediate(transform.gameObject);
			}
		}
		finally
		{
			IDisposable disposable;
			if ((disposable = (enumerator as IDisposable)) != null)
			{
				disposable.Dispose();
			}
		}
		if (this.createdObject == null)
		{
			this.createdObject = (GameObject)UnityEngine.Object.Instantiate(this.boxObject, base.transform);
			this.createdObject.transform.localPosition = Vector3.zero;
		}
	}

	/// <summary>
	/// The box is destroyed after the effect is parented to the player, so the effect outlives it.
	/// </summary>
	public override void Collect()
	{
		Var.luckyFindCount++;
		Var.luckyFindCountTotal++;
		Var.mysteryBoxCollected = true;
		Audio.PlayClip(The.sound.luckyFindCollect, 1f);
		GameEffect obj = (GameEffect)UnityEngine.Object.Instantiate(this.collectEffect, The.player.transform.position, UnityEngine.Quaternion.identity);
		obj.transform.SetParent(The.player.transform);
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
