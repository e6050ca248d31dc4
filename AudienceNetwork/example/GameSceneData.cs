/*
 * Builds, once, the shared data that Build and BuildCanvas read: five boat skins, three tiers of
 * missions, store offers, and template objects for the bot, ramps, buoys, track tiles, the mystery
 * box and the currency particle. All of it lives under one inactive Prefabs root that is kept
 * across scene loads, so none of the templates wake. Model gives an object a blank mesh and
 * material, and Skin, Ramp and Tile build on it with the Go, Add and Fill helpers.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static partial class GameScene
{
	/// <summary>
	/// This stays null until the first BuildPrefabs, and Build tests it to decide whether the data
	/// still has to be built.
	/// </summary>
	private static GameObject prefabs;
	private static ShipSkin[] skins;
	private static MissionData[][] missions;
	private static OfferData[] offers;
	private static OfferData gemOffer;
	private static GameObject bot;
	private static JumpRamp smallRamp, bigRamp;
	private static GameObject[] tiles;
	private static MysteryBox box;
	private static CurrencyParticle particle;

	private static void BuildPrefabs()
	{
		prefabs = Root("Prefabs");
		// Kept across scene loads because later Builds skip BuildPrefabs and reuse these objects.
		Object.DontDestroyOnLoad(prefabs);
		Transform p = prefabs.transform;
		// Order matters: index 1 becomes GuiControl.testSkin, and shop button n selects skins[n].
		// The prices are 0, 200, 5000, 500 and 5000.
		skins = new[] { Skin(p, "Jetski4", "JET SKI", 0), Skin(p, "Speedboat", "SPEEDBOAT", 200), Skin(p, "Speedster", "SPEEDSTER", 5000), Skin(p, "FlipMaster", "FLIP MASTER", 500), Skin(p, "Tweety", "TWEETY", 5000) };
		skins[2].buyForRealCurrency = true;
		skins[2].androidPurchaseString = "boat.speedster";
		skins[2].canTry = true;
		// Only Speedster gets powers: a 1.2 boost (described as Boost +20%), a head start of 40,
		// and LuckyFind.
		skins[2].powers = new[] { new BoatPower { type = BoatPower.Type.Boost, value = 1.2f }, new BoatPower { type = BoatPower.Type.HeadStart, value = 40f }, new BoatPower { type = BoatPower.Type.LuckyFind } };
		skins[3].challengeType = ChallengeType.TotalFlips;
		skins[3].challengeTarget = 10;
		skins[4].challengeType = ChallengeType.Twitter;
		skins[4].challengeTarget = 1;
		// Row 0 goes to easy, row 1 to medium and row 2 to hard missions, with rewards of 10, 20
		// and 30 by tier.
		missions = new[]
		{
			new[] { Mission(ChallengeType.TotalFlips, 3, 10), Mission(ChallengeType.Jumps, 3, 10) },
			new[] { Mission(ChallengeType.RampJumps, 5, 20), Mission(ChallengeType.ReachFinishXTimes, 2, 20), Mission(ChallengeType.CoinsFromFlips, 100, 20) },
			new[] { Mission(ChallengeType.Wins, 3, 30), Mission(ChallengeType.OvertakeOpponents, 6, 30), Mission(ChallengeType.CrashOutXTimes, 3, 30) }
		};
		offers = new[] { Offer("gems.pack", StoreCard.ButtonType.Purchase, 500, 1000), Offer("gems.video", StoreCard.ButtonType.Ad, 20, 0), Offer("gems.free", StoreCard.ButtonType.Timed, 15, 0) };
		gemOffer = Offer("gems.offer", StoreCard.ButtonType.Purchase, 1600, 0);
		bot = Model(p, "Bot");
		bot.AddComponent<BotBoat>();
		bot.AddComponent<Rigidbody>().isKinematic = true;
		bot.AddComponent<Collider>();
		smallRamp = Ramp(p, 20f);
		bigRamp = Ramp(p, 30f);
		GameObject bigBuoy = Model(p, "Big Buoy 1");
		bigBuoy.AddComponent<Rigidbody>();
		bigBuoy.AddComponent<Animator>();
		GameObject smallBuoy = Model(p, "Small Bouy 1");
		smallBuoy.AddComponent<Rigidbody>().isKinematic = true;
		Transform line = Model(p, "Buoy Line").transform;
		// Both tiles share the Buoy Line object as decoration. Tile A uses the big buoy with a
		// Small ramp and spawns on awake; Tile B uses the small buoy with a Big ramp and spawns on
		// start.
		tiles = new[] { Tile(p, "Tile A", RampSpawner.Type.Small, bigBuoy, line, PrefabSpawner.SpawnType.OnAwake), Tile(p, "Tile B", RampSpawner.Type.Big, smallBuoy, line, PrefabSpawner.SpawnType.OnStart) };
		// Tile B also gets a second spawner, of type Long, next to its Big one.
		Add<RampSpawner>(tiles[1].transform, "LongRampSpawner").type = RampSpawner.Type.Long;
		box = Add<MysteryBox>(p, "BOX");
		box.gameObject.AddComponent<Collider>();
		box.boxObject = Model(p, "Box Model");
		box.collectEffect = Add<GameEffect>(p, "LuckyFindEffect");
		particle = Add<CurrencyParticle>(p, "CurrencyParticle");
		particle.gameObject.AddComponent<Image>();
	}

	private static ShipSkin Skin(Transform parent, string name, string title, int price)
	{
		ShipSkin skin = Go(parent, name).AddComponent<ShipSkin>();
		skin.shipTitle = title;
		skin.price = price;
		skin.androidPurchaseString = "";
		// The Model child is made before Fill, and each placeholder Fill creates is named after
		// its field.
		Model(skin.transform, "Model");
		Fill(skin, skin.transform);
		return skin;
	}

	private static GameObject Model(Transform parent, string name)
	{
		GameObject model = Go(parent, name);
		model.AddComponent<MeshFilter>().mesh = new Mesh { name = name };
		model.AddComponent<MeshRenderer>().material = new Material { name = name };
		return model;
	}

	private static JumpRamp Ramp(Transform parent, float push)
	{
		JumpRamp ramp = Model(parent, "RAMP").AddComponent<JumpRamp>();
		ramp.gameObject.AddComponent<Collider>();
		ramp.pushMultiplier = push;
		return ramp;
	}

	private static GameObject Tile(Transform parent, string name, RampSpawner.Type ramp, GameObject model, Transform deco, PrefabSpawner.SpawnType spawn)
	{
		GameObject tile = Go(parent, name);
		tile.AddComponent<TrackScript>();
		Model(tile.transform, "Water");
		RampSpawner spawner = Add<RampSpawner>(tile.transform, "RampSpawner");
		spawner.type = ramp;
		spawner.transform.localPosition = new Vector3(0f, 0f, 8f);
		Obstacle obstacle = Add<Obstacle>(tile.transform, "OBSTACLE");
		obstacle.gameObject.AddComponent<Collider>();
		obstacle.obstacleObject = model;
		obstacle.transform.localPosition = new Vector3(3f, 0f, 18f);
		PrefabSpawner decoration = Add<PrefabSpawner>(tile.transform, "PrefabSpawner");
		decoration.spawn = spawn;
		decoration.prefab = deco;
		decoration.setSparent = true;
		decoration.transform.localPosition = new Vector3(-6f, 0f, 14f);
		return tile;
	}

	private static MissionData Mission(ChallengeType type, float target, int reward)
	{
		// The name joins type and target; for example, Mission(ChallengeType.Wins, 3, 30) is named
		// "Wins 3".
		return new MissionData { misionType = type, challangeCompleteValue = target, reward = reward, name = type + " " + target };
	}

	private static OfferData Offer(string id, StoreCard.ButtonType type, int gems, int coins)
	{
		// One id serves both store platforms and the asset name, and every offer is consumable.
		return new OfferData { purchaseIdAndroid = id, purchaseIdIos = id, buttonType = type, gems = gems, coins = coins, consumable = true, name = id };
	}
}
