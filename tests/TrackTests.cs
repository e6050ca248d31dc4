/*
 * Builds track pieces by hand or through a launched level and checks how they set themselves up.
 * It covers ramp spawners turning into the level's ramps, obstacles taking the level's meshes and
 * registering moving bodies, and PrefabSpawner timing, placement, parenting and replacement.
 * Mystery boxes, timed self-destruction and racer placement after the tutorial are checked too.
 * Make adds the component to an inactive object, so a test can fill fields before activation runs
 * Awake; EngineHost.Frame and EngineHost.Run advance the engine between steps.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class TrackTests
{
	private static T Make<T>(string name, Transform parent = null) where T : Component
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		go.transform.SetParent(parent, false);
		return go.AddComponent<T>();
	}

	[Fact]
	public void LevelTilesLayRampsAndObstacles()
	{
		using (GameRun run = new GameRun())
		{
			Level level = The.generateTrack.currentlevel;
			// A launched level has no spawners left: each has become a ramp, five pushing 20 and
			// five pushing 30.
			Assert.Empty(Object.FindObjectsOfType<RampSpawner>());
			Assert.Equal(new[] { 20f, 20f, 20f, 20f, 20f, 30f, 30f, 30f, 30f, 30f }, Object.FindObjectsOfType<JumpRamp>().Select(r => r.pushMultiplier).OrderBy(p => p));
			TrackScript[] tiles = Object.FindObjectsOfType<TrackScript>();
			Assert.Equal(10, tiles.Length);
			// Half of the ten tiles carry one end point, which a moving obstacle body adds, as the
			// obstacle test below shows.
			Assert.Equal(5, tiles.Count(t => t.endPoints.Count == 1));
			Obstacle obstacle = Program.Find("OBSTACLE").GetComponent<Obstacle>();
			Assert.Equal(1, obstacle.transform.childCount);
			GameObject model = obstacle.transform.GetChild(0).gameObject;
			// The model gets the level's big or small buoy mesh depending on its name.
			Assert.Same(model.name.StartsWith("Big Buoy 1") ? level.bigBouy : level.smallTriangleBouy, model.GetComponent<MeshFilter>().mesh);
			// StartsWith is used because reading renderer.material gives an instance whose name
			// has an added suffix.
			Assert.StartsWith(level.obstacleMaterial.name, model.GetComponent<MeshRenderer>().material.name);
			Animator bob = Program.Find("Big Buoy 1(Clone)").GetComponent<Animator>();
			// Reads the animator's non-public state field to confirm the buoy plays Bob.
			Assert.Equal("Bob", typeof(Animator).GetField("state", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(bob));
		}
	}

	[Theory]
	[InlineData(RampSpawner.Type.Small, 1.5f, 30f)]
	[InlineData(RampSpawner.Type.Big, 2f, 60f)]
	[InlineData(RampSpawner.Type.Long, 2f, 0f)]
	public void RampSpawnerReplacesItselfByTheLevelsRamp(RampSpawner.Type type, float power, float push)
	{
		using (GameRun run = new GameRun())
		{
			Transform parent = new GameObject("Tile").transform;
			RampSpawner spawner = Make<RampSpawner>("Spawner", parent);
			spawner.transform.localScale = new Vector3(2f, 1f, 3f);
			spawner.type = type;
			spawner.power = power;
			spawner.gameObject.SetActive(true);
			EngineHost.Frame();
			Assert.Null(parent.GetComponentInChildren<RampSpawner>());
			JumpRamp ramp = parent.GetComponentInChildren<JumpRamp>();
			Assert.Equal(push, ramp == null ? 0f : ramp.pushMultiplier);
			// A ramp, when present, keeps the spawner's local scale.
			Assert.Equal("(2.0, 1.0, 3.0)", ramp == null ? "(2.0, 1.0, 3.0)" : ramp.transform.localScale.ToString());
		}
	}

	[Theory]
	[InlineData("Big Bouy 2", "barrel", false)]
	[InlineData("candy buoy", "pole", true)]
	[InlineData("Net Trap", "net", false)]
	[InlineData("Small Bouy 2", "smallRoundBouy", true)]
	[InlineData("Rock", null, false)]
	public void ObstacleTakesTheLevelsMeshByNameAndRegistersMovingBodies(string modelName, string mesh, bool moving)
	{
		using (GameRun run = new GameRun())
		{
			GameObject prefab = new GameObject(modelName);
			Mesh own = prefab.AddComponent<MeshFilter>().mesh = new Mesh();
			prefab.AddComponent<MeshRenderer>();
			// A non-kinematic body counts as moving and adds one end point to the parent tile.
			prefab.AddComponent<Rigidbody>().isKinematic = !moving;
			TrackScript tile = Make<TrackScript>("Tile");
			Obstacle obstacle = Make<Obstacle>("Obstacle", tile.transform);
			obstacle.obstacleObject = prefab;
			obstacle.gameObject.SetActive(true);
			tile.gameObject.SetActive(true);
			object expected = mesh == null ? own : typeof(Level).GetField(mesh).GetValue(The.generateTrack.currentlevel);
			Assert.Same(expected, obstacle.GetComponentInChildren<MeshFilter>().mesh);
			Assert.Equal(moving ? 1 : 0, tile.endPoints.Count);
		}
	}

	[Theory]
	[InlineData(PrefabSpawner.SpawnType.OnAwake, 1, 1)]
	[InlineData(PrefabSpawner.SpawnType.OnStart, 0, 1)]
	[InlineData(PrefabSpawner.SpawnType.Manually, 0, 0)]
	public void PrefabSpawnerSpawnsWhenItsTypeSays(PrefabSpawner.SpawnType type, int afterAwake, int afterStart)
	{
		using (GameRun run = new GameRun(false))
		{
			PrefabSpawner spawner = Make<PrefabSpawner>("Spawner");
			spawner.spawn = type;
			spawner.prefab = new GameObject("Deco").transform;
			spawner.setSparent = true;
			spawner.gameObject.SetActive(true);
			Assert.Equal(afterAwake, spawner.transform.childCount);
			EngineHost.Frame();
			Assert.Equal(afterStart, spawner.transform.childCount);
		}
	}

	[Theory]
	[InlineData(PrefabSpawner.TransformType.Spawner, "(1.0, 2.0, 3.0)", "(2.0, 2.0, 2.0)")]
	[InlineData(PrefabSpawner.TransformType.Original, "(5.0, 0.0, 0.0)", "(3.0, 3.0, 3.0)")]
	[InlineData(PrefabSpawner.TransformType.Reset, "(0.0, 0.0, 0.0)", "(1.0, 1.0, 1.0)")]
	public void PrefabSpawnerPlacesTheCloneBySpawnerOriginalOrReset(PrefabSpawner.TransformType type, string position, string scale)
	{
		using (GameRun run = new GameRun(false))
		{
			PrefabSpawner spawner = Make<PrefabSpawner>("Spawner");
			spawner.spawn = PrefabSpawner.SpawnType.Manually;
			spawner.transform.position = new Vector3(1f, 2f, 3f);
			spawner.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
			spawner.transform.localScale = Vector3.one * 2f;
			spawner.prefab = new GameObject("Deco").transform;
			spawner.prefab.position = new Vector3(5f, 0f, 0f);
			spawner.prefab.rotation = Quaternion.Euler(0f, 0f, 90f);
			spawner.prefab.localScale = Vector3.one * 3f;
			spawner.position = spawner.rotation = spawner.scale = type;
			Transform rotatedBy = type == PrefabSpawner.TransformType.Spawner ? spawner.transform : type == PrefabSpawner.TransformType.Original ? spawner.prefab : new GameObject("Identity").transform;
			Transform clone = spawner.Spawn();
			Assert.Equal(position, clone.position.ToString());
			Assert.Equal(scale, clone.localScale.ToString());
			Assert.Equal((rotatedBy.rotation * new Vector3(1f, 0f, 0f)).ToString(), (clone.rotation * new Vector3(1f, 0f, 0f)).ToString());
		}
	}

	[Fact]
	public void PrefabSpawnerParentsReplacesAndPicksFromItsList()
	{
		using (GameRun run = new GameRun(false))
		{
			Transform tile = new GameObject("Tile").transform;
			PrefabSpawner spawner = Make<PrefabSpawner>("Spawner", tile);
			spawner.spawn = PrefabSpawner.SpawnType.Manually;
			spawner.gameObject.SetActive(true);
			// With no prefab and no list, Spawn returns null.
			Assert.Null(spawner.Spawn());
			spawner.prefabList = new[] { new GameObject("A").transform, new GameObject("B").transform };
			// With two prefabs in the list, indexes 2 and -1 are both out of range and return
			// null.
			Assert.Null(spawner.Spawn(2));
			Assert.Null(spawner.Spawn(-1));
			spawner.spawnTransform = new GameObject("At").transform;
			spawner.spawnTransform.position = new Vector3(7f, 0f, 0f);
			spawner.setSparent = true;
			// With spawnTransform and setSparent set, the clone goes under spawnTransform, at its
			// position.
			Transform b = spawner.Spawn(1);
			Assert.Equal("B(Clone)", b.name);
			Assert.Same(spawner.spawnTransform, b.parent);
			Assert.Equal("(7.0, 0.0, 0.0)", b.position.ToString());
			spawner.transform.position = new Vector3(0f, 0f, 9f);
			spawner.replace = true;
			// With replace on, the clone takes the spawner's parent and position, and the spawner
			// is gone after a frame.
			Transform a = spawner.Spawn(0);
			EngineHost.Frame();
			Assert.Same(tile, a.parent);
			Assert.Equal("(0.0, 0.0, 9.0)", a.position.ToString());
			Assert.True(spawner == null);
		}
	}

	[Fact]
	public void MysteryBoxBuildsItsBoxOnce()
	{
		using (GameRun run = new GameRun())
		{
			// Copying an already built box must not build a second one. Both hold one child, and
			// the copy's createdObject is its own child.
			MysteryBox box = Object.Instantiate(The.generateTrack.mysteryBoxPrefab);
			MysteryBox copy = Object.Instantiate(box);
			Assert.Equal(1, box.transform.childCount);
			Assert.Equal(1, copy.transform.childCount);
			Assert.Same(copy.transform.GetChild(0).gameObject, copy.createdObject);
		}
	}

	[Theory]
	[InlineData(false, 1f, true)]
	[InlineData(false, 0f, false)]
	[InlineData(true, 0f, true)]
	public void DestroyAfterTimeCountsScaledOrUnscaledTime(bool unscaled, float timeScale, bool destroyed)
	{
		using (GameRun run = new GameRun(false))
		{
			DestroyAfterTime timer = Make<DestroyAfterTime>("Effect");
			timer.time = 1f;
			timer.useUnscaledTime = unscaled;
			timer.gameObject.SetActive(true);
			Time.timeScale = timeScale;
			EngineHost.Run(0.9f);
			Assert.False(timer == null);
			EngineHost.Run(0.2f);
			Assert.Equal(destroyed, timer == null);
		}
	}

	[Theory]
	[InlineData(false, 0)]
	[InlineData(true, 3)]
	public void RacingControlPlacesRacersAfterTheTutorialTheLastOneTheBoss(bool tutorialCompleted, int racers)
	{
		using (GameRun run = new GameRun())
		{
			Var.tutorialCompleted = tutorialCompleted;
			Var.SaveData();
			run.Launch();
			The.racingControl.GenerateRacer(new Vector3(0f, 0f, 500f));
			BotBoat[] bots = Object.FindObjectsOfType<BotBoat>().OrderBy(b => b.transform.position.z).ToArray();
			Assert.Equal(racers, bots.Length);
			Assert.Equal(racers == 0 ? 0 : 1, bots.Count(b => b.isBoss));
			Assert.True(racers == 0 || bots[racers - 1].isBoss);
		}
	}
}
