/*
 * Lays out the level: Awake places tileCount tiles tileLength apart along z, cycling through the
 * level's tile prefabs, and sets the finish distance; Start spawns a racer at each tile except the
 * first; Update drops one mystery box halfway once the run is marked for it. Example: 5 tiles from
 * 3 prefabs go 0,1,2,0,1.
 */
using UnityEngine;

public class GenerateTrack : MonoBehaviour
{
	public Level currentlevel;

	public JumpRamp smallRampPrefab;

	public JumpRamp bigRampPrefab;

	public MysteryBox mysteryBoxPrefab;

	private void Awake()
	{
		The.generateTrack = this;
		for (int i = 0; i < this.currentlevel.tileCount; i++)
		{
			GameObject tile = this.currentlevel.tiles[i % this.currentlevel.tiles.Length];
			Instantiate(tile, new Vector3(0f, 0f, i * Var.tileLength), Quaternion.identity, this.transform);
		}
		Var.levelDistanceStart = 0f;
		Var.levelCompleteDistance = this.currentlevel.tileCount * Var.tileLength;
	}

	private void Start()
	{
		for (int i = 1; i < this.currentlevel.tileCount; i++)
		{
			The.racingControl.GenerateRacer(new Vector3(0f, 0f, i * Var.tileLength));
		}
	}

	private void Update()
	{
		// GuiControl.Start decides the mystery-box run, so the box is laid once that has happened.
		if (Var.mysteryBoxRun && !Var.mysteryBoxSpawned)
		{
			Var.mysteryBoxSpawned = true;
			Instantiate(this.mysteryBoxPrefab, new Vector3(0f, 0f, Var.levelCompleteDistance * 0.5f), Quaternion.identity, this.transform);
		}
	}
}
