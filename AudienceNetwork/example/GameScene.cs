/*
 * Builds the "Game" scene in code and loads it. Start registers Build under that name, loads it
 * and steps two frames. Build makes each top-level object inactive through Root, adds its
 * components and wires fields from the shared prefab data. Fill, Make and Blank then fill the
 * remaining engine-typed inspector fields with blank placeholders, while Put places chosen fields
 * under a given parent. The roots are switched on only at the end of Build, so their components
 * wake after all wiring is done.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The scene "Game" as the engine would load it: the game's objects, their components and the
/// inspector data, built in code under inactive roots and then activated in Awake order.
/// </summary>
public static partial class GameScene
{
	public static void Start()
	{
		// Build is only registered here and runs when LoadScene loads "Game", so both calls must
		// use the same scene name.
		SceneManager.Register("Game", Build);
		SceneManager.LoadScene("Game");
		EngineHost.Frame();
		EngineHost.Frame();
	}

	public static void Build()
	{
		// The prefab data is static and kept across loads, so it is built on the first Build only
		// and reused by every later one.
		if (prefabs == null)
		{
			BuildPrefabs();
		}
		GameObject logicRoot = Root("GameLogic");
		GameLogic logic = logicRoot.AddComponent<GameLogic>();
		// Clone copies the array but not the skins, so GameLogic shares the same ShipSkin objects
		// through its own array.
		logic.shipSkins = (ShipSkin[])skins.Clone();
		logic.easyMissions = missions[0];
		logic.mediumMissions = missions[1];
		logic.hardMissions = missions[2];
		logic.placeBonuses = new[] { 100f, 60f, 40f, 20f };
		logic.waterLayer = 4;

		ResourceManager resources = Root("ResourceManager").AddComponent<ResourceManager>();
		// A null parent puts any object Make creates for these fields at the scene root rather
		// than under ResourceManager.
		Fill(resources.sprites, null);
		Fill(resources.shaders, null);
		// One entry per BoatPower.Type value, in the order Enum.GetValues returns them, each with
		// a blank sprite named after its type; for example, Boost gets "Boost icon".
		resources.powers = Array.ConvertAll((BoatPower.Type[])Enum.GetValues(typeof(BoatPower.Type)), t => new ResourceManager.BoatPowerDetails { powerType = t, icon = new Sprite { name = t + " icon" } });
		Sound sound = Root("Sound").AddComponent<Sound>();
		Fill(sound, sound.transform);
		sound.boostStartSounds = new[] { new AudioClip { name = "boost1" }, new AudioClip { name = "boost2" }, new AudioClip { name = "boost3" } };
		GameObject challenges = Root("Challenges");
		challenges.AddComponent<Challenges>();
		GameObject cameraRoot = Root("GameCamera");
		cameraRoot.AddComponent<GameCamera>();
		Camera camera = cameraRoot.AddComponent<Camera>();
		cameraRoot.transform.position = new Vector3(0f, 6f, -12f);
		GameObject localization = Root("LocalizationManager");
		localization.AddComponent<LocalizationManager>();
		Purchaser purchaser = Root("Purchaser").AddComponent<Purchaser>();
		GameObject canvas = BuildCanvas(purchaser, camera);

		GameObject playerRoot = Root("Player");
		PlayerControl player = playerRoot.AddComponent<PlayerControl>();
		playerRoot.AddComponent<Rigidbody>();
		playerRoot.AddComponent<Collider>();
		// skinHolder is set before Fill, and Fill only fills null fields, so this child stays in
		// place.
		player.skinHolder = Go(playerRoot.transform, "BoatHolder").transform;
		Fill(player, playerRoot.transform);
		// crown and boostParticles exist only as Fill placeholders; they are switched off while
		// the root is still inactive, so they start hidden when the player wakes.
		player.crown.SetActive(false);
		player.boostParticles.SetActive(false);

		RacingControl racing = Root("RacingControl").AddComponent<RacingControl>();
		racing.botPrefab = bot;
		racing.racerCount = 3;
		racing.lastSpawnFormFinish = 2;
		racing.racerParent = Go(racing.transform, "Racers").transform;

		GenerateTrack track = Root("Track").AddComponent<GenerateTrack>();
		Level level = Add<Level>(track.transform, "Level 1");
		level.tiles = tiles;
		level.tileCount = 10;
		Fill(level, level.transform);
		track.currentlevel = level;
		track.smallRampPrefab = smallRamp;
		track.bigRampPrefab = bigRamp;
		track.mysteryBoxPrefab = box;

		// Activation order is wake order, from GameLogic first to Track last. GameObject roots are
		// passed by transform so that every root fits one Component array. The Prefabs root is not
		// listed and stays inactive.
		foreach (Component root in new Component[] { logic, resources, sound, challenges.transform, camera, localization.transform, purchaser, canvas.transform, player, racing, track })
		{
			root.gameObject.SetActive(true);
		}
	}

	private static GameObject Root(string name)
	{
		GameObject root = new GameObject(name);
		// The root is deactivated before any component is added, so nothing on it or under it
		// wakes until Build activates it.
		root.SetActive(false);
		return root;
	}

	private static GameObject Go(Transform parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.SetParent(parent, false);
		return child;
	}

	private static T Add<T>(Transform parent, string name) where T : Component
	{
		return Go(parent, name).AddComponent<T>();
	}

	private static Text Label(Transform parent, string name, string text)
	{
		Text label = Add<Text>(parent, name);
		label.text = text;
		return label;
	}

	private static Button Btn(Transform parent, string name, string label, Object target, string method, object argument = null)
	{
		Button button = Add<Button>(parent, name);
		button.onClick.AddPersistentListener(target, method, argument);
		if (label != null)
		{
			Label(button.transform, "Text", label);
		}
		return button;
	}

	/// <summary>
	/// A blank placeholder for a field the scene would have wired: a child object carrying the
	/// field's type, or a blank asset.
	/// </summary>
	private static object Make(Type type, Transform parent, string name)
	{
		if (type == typeof(GameObject))
		{
			return Go(parent, name);
		}
		if (typeof(Component).IsAssignableFrom(type))
		{
			GameObject child = Go(parent, name);
			// GetComponent is tried first because some component types, such as Transform, are
			// already on every new GameObject; in that case the existing component is returned
			// instead of adding a second one.
			return child.GetComponent(type) ?? child.AddComponent(type);
		}
		// Reached only for assets, so the type needs a public parameterless constructor; Blank
		// checks this for Fill, but Put calls Make without that check.
		Object asset = (Object)Activator.CreateInstance(type);
		asset.name = name;
		return asset;
	}

	private static bool Blank(Type type)
	{
		// Returns true for GameObject and for concrete types from the engine's own assembly that
		// are components or can be built with no arguments. Game types such as GuiControl fail the
		// assembly test, so Fill never creates them, while a Text or Image field passes.
		return type == typeof(GameObject) || (type.Assembly == typeof(Object).Assembly && typeof(Object).IsAssignableFrom(type) && !type.IsAbstract
			&& (typeof(Component).IsAssignableFrom(type) || type.GetConstructor(Type.EmptyTypes) != null));
	}

	/// <summary>
	/// Fills every unassigned inspector field of an engine type (objects, components, art, sounds)
	/// with a blank placeholder under parent.
	/// </summary>
	private static void Fill(object target, Transform parent)
	{
		foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			// Only null public fields are filled, so anything assigned or placed by Put beforehand
			// keeps its value. Each placeholder is named after its field; for example, a field
			// named crown becomes a child named crown.
			if (field.GetValue(target) == null && Blank(field.FieldType) && !field.IsDefined(typeof(HideInInspector), true))
			{
				field.SetValue(target, Make(field.FieldType, parent, field.Name));
			}
		}
	}

	/// <summary>
	/// Places the named fields' objects under parent, so they sit on the screen that shows them.
	/// </summary>
	private static void Put(Component target, Transform parent, params string[] fields)
	{
		foreach (string name in fields)
		{
			// The name must match a public field exactly. Unlike Fill, Put overwrites a field that
			// is already set, so calling Put before Fill puts those fields on the given parent and
			// leaves the rest to Fill.
			FieldInfo field = target.GetType().GetField(name);
			field.SetValue(target, Make(field.FieldType, parent, name));
		}
	}
}
