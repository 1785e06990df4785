// Example: the host's part of the game. The engine would load the level as a scene; here it is built in code.
using UnityEngine;

/// <summary>
/// Builds the level on a ground that runs from x -50 to 245 between two walls, past the player's start
/// at (-14, -2), with every object that the scripts look up, and plays it a number of frames with keys
/// held.
/// </summary>
public static class Level {
	/// <summary>
	/// Layer numbers; every mask handed to a script is one bit shifted by its layer, so ground 8
	/// gives 256, player 9 gives 512 and enemies 10 gives 1024.
	/// </summary>
	const int GroundLayer = 8, PlayerLayer = 9, EnemiesLayer = 10, LadderLayer = 11;
	const float groundTop = -3f;

	public static void Build () {
		// New GameObjects join the engine's list as they are made, so the old scene must go first
		// or a second Build would double every object; the order of making below is also the order
		// in which the scripts run each frame.
		Engine.Clear();
		// The dropped hall ladder's feet fill the socket at 232 flush with the ground's top.
		Ground("ground", -50f, 231.75f, groundTop);
		// With top -4 the socket spans y -5 to -4 and x 231.75 to 232.25, so its bottom matches
		// the other pieces' bottom at -5.
		Ground("hall ladder socket", 231.75f, 232.25f, groundTop - 1f);
		Ground("ground past the hall ladder", 232.25f, 245f, groundTop);
		// Walls are 40 high centred at y 15, so they cover y -5 to 35; they keep layer 0, not
		// GroundLayer.
		Box(Make("left wall", -51f, 15f), 2f, 40f);
		Box(Make("right wall", 246f, 15f), 2f, 40f);

		// The 2-high box centred at y -2 puts the player's feet on the ground's top at -3.
		GameObject player = Make("Player", -14f, -2f);
		player.tag = "Player";
		player.layer = PlayerLayer;
		Box(player, 1f, 2f);
		Body(player, false);
		player.AddComponent<Animator>();
		MovePlayer move = player.AddComponent<MovePlayer>();
		move.whatIsGround = 1 << GroundLayer;
		move.ladders = 1 << LadderLayer;
		move.enemies = 1 << EnemiesLayer;
		// Make sets local positions after parenting, so this child sits one unit under the
		// player's centre, at its feet.
		Make("groundCheck", 0f, -1f, player);
		Make("attackRegion", 1f, 0f, player);
		Respawn(0, -14f);
		Respawn(1, 26f);

		GameObject camera = Make("Main Camera", -14f, -2f);
		camera.tag = "MainCamera";
		camera.AddComponent<CameraScript>();
		Make("HUD", 0f, 0f).AddComponent<HealthBar>();
		Make("cloud", 0f, 8f).AddComponent<Cloud>();

		// Each villager is 3 high at y -1.5, so it stands on the ground from -3 to 0.
		Villager<Viking1>("Viking1", "viking1", 12f);
		Villager<Viking2>("Viking2", "viking2", 32f);
		Villager<Viking3>("Viking3", "viking3", 82f);

		// The 10-high trigger spans y -3 to 7 above the ground.
		GameObject ladder = Make("Ladder", -8f, 2f);
		ladder.tag = "Ladder";
		ladder.layer = LadderLayer;
		Box(ladder, 1.5f, 10f, true);
		Spikes("Spikes", 18f, 1f);
		Dragon("dragon", 40f);
		// A height of 1.5 centred at -2.25 rests the squid's bottom on -3; the detection child is
		// offset one unit to its left.
		GameObject squid = Enemy("squid", 56f, -2.25f, -1f);
		Box(squid, 1f, 1.5f);
		Circle(squid, 0.5f);
		squid.AddComponent<Squid>().playerLayerMask = 1 << PlayerLayer;
		Knight("knight", 70f);
		// The prefab copies come from the same builders at x 0 and are registered under these
		// names; Instantiate later clones each one with its children and components.
		Resources.Add("KnightPrefab", Knight("KnightPrefab", 0f));
		Resources.Add("EnemyDragonPrefab", Dragon("EnemyDragonPrefab", 0f));

		Switch("SwitchLeft", 90f);
		Switch("SwitchMiddle", 93f);
		Switch("SwitchRight", 96f);
		// The 5 by 3 rock spans x 98 to 103 and y -3 to 0, a raised step on GroundLayer, and the
		// fish's trigger sits inside it.
		Box(Make("fish rock", 100.5f, -1.5f), 5f, 3f).gameObject.layer = GroundLayer;
		GameObject fish = Make("fish", 100f, -1.5f);
		Box(fish, 1f, 1f, true);
		fish.AddComponent<Fish>();
		Icon(Make("fish_single", 0f, 0f, fish));

		// Each pillar is placed 3 units right of its activator, at x 119 and 127.
		Activator("pillar activator1", "rising_pillar1", 116f).AddComponent<PillarActivatorOne>();
		Activator("pillar activator2", "rising_pillar2", 124f).AddComponent<PillarActivatorTwo>();

		Spikes("boss spikes", 138f, 1.5f);
		// A radius of 1.5 at y -1.5 rests the boss on the ground's top.
		GameObject boss = Enemy("purple monster", 178f, -1.5f, -2f);
		Circle(boss, 1.5f);
		boss.GetComponent<Rigidbody2D>().freezeRotation = true;
		boss.AddComponent<PurpleMonster>().playerLayerMask = 1 << PlayerLayer;
		GameObject panda = Make("red panda", 184f, 6f);
		Box(panda, 1f, 1f);
		Body(panda, true);
		panda.AddComponent<RedPanda>();
		Icon(Make("panda_single", 0f, 0f, panda));

		Princess();
		Make("enemy spawner", 216f, 0f).AddComponent<EnemySpawner>().playerLayerMask = 1 << PlayerLayer;
		Ending(232f);
	}

	/// <summary>
	/// Holds the keys for that many frames of 0.02 s.
	/// </summary>
	public static void Play (int frames, params KeyCode[] keys) {
		// Hold replaces every held key and presses these anew, so GetKeyDown is true on the first
		// frame only, and Play with no keys releases them all.
		Input.Hold(keys);
		for (int i = 0; i < frames; i++)
			Engine.Step();
	}

	static void Princess () {
		GameObject rocks = Make("carving rocks", 198f, -2f);
		rocks.tag = "CarvingRocks";
		Box(rocks, 2f, 2f, true);
		GameObject world = Make("world", 198f, 0.5f);
		Circle(world, 1f, true);
		Body(world, true);
		world.AddComponent<World>();
		Icon(world);

		GameObject rope = Make("rope", 203f, -1f);
		rope.layer = EnemiesLayer;
		Box(rope, 0.4f, 4f, true);
		Body(rope, true);
		// Like Hittable, the rope is on the enemies layer with a StatManager.
		rope.AddComponent<StatManager>();
		rope.AddComponent<Rope>();

		GameObject princess = Make("princess", 204f, -2f);
		Box(princess, 1f, 2f);
		Body(princess, true);
		princess.AddComponent<Animator>();
		GameObject rotationPoint = Make("axe-rotation-point", 0f, 0f, princess);
		// The rotation point sits at the princess's origin, so the axe lands at world (202.5,
		// -1.5).
		GameObject axe = Make("double-axe", -1.5f, 0.5f, rotationPoint);
		Box(axe, 1f, 1.5f, true);
		axe.AddComponent<Axe>();
		Bubbles(princess, "princess_speech_bubble", 4, 0f, 2.5f);
		princess.AddComponent<Princess>();
	}

	static void Ending (float x) {
		GameObject ladder = Make("hall ladder", x, 13f);
		ladder.tag = "Ladder";
		ladder.layer = LadderLayer;
		Box(ladder, 3f, 12f, true);
		Body(ladder, true);
		ladder.AddComponent<VikingHallLadder>();
		// The feet hang 6.5 below the ladder at y 13, at y 6.5, and count as ground.
		GameObject feet = Make("hall ladder feet", 0f, -6.5f, ladder);
		feet.layer = GroundLayer;
		Box(feet, 0.5f, 1f);

		Make("Viking1_final_scene", x - 4f, 10f);
		Make("Viking2_final_scene", x + 4f, 10f);
		GameObject end = Make("ending", x, 9.5f);
		Box(end, 4f, 2f, true);
		// Each bubble stands at its speaker's place: princess, yellow, blue (3), green (2), princess (5).
		float[] places = { -1f, -3f, 3f, 3f, 3f, 1f, 1f, -1f, -1f, -1f, -1f, -1f };
		// Each bubble rises with its distance from the centre: x 3 gives y 2 + 1 = 3, x 1 gives
		// about 2.33; they are numbered from 1 to 12.
		for (int i = 0; i < places.Length; i++)
			Make("end_speech_bubble" + (i + 1), places[i], 2f + Mathf.Abs(places[i]) / 3f, end);
		end.AddComponent<EndScene>();
	}

	// A piece of ground from left to right, with its bottom at the ground's bottom.
	static void Ground (string name, float left, float right, float top) {
		// The centre is halfway between the top and the common bottom at groundTop - 2 = -5; for
		// top -3 that is -4, with a height of 2.
		GameObject piece = Make(name, (left + right) / 2f, (top + groundTop - 2f) / 2f);
		Box(piece, right - left, top - groundTop + 2f).gameObject.layer = GroundLayer;
	}

	static void Spikes (string name, float x, float height) {
		GameObject spikes = Make(name, x, groundTop + height / 2f);
		spikes.tag = "Spikes";
		Box(spikes, 2f, height);
	}

	static void Respawn (int number, float x) {
		GameObject point = Make("RespawnPoint" + number, x, -2f);
		Box(point, 1f, 2f, true);
		point.AddComponent<RespawnPoint>().respawnPointNumber = number;
	}

	static void Villager<T> (string name, string bubble, float x) where T : MonoBehaviour {
		GameObject villager = Make(name, x, -1.5f);
		Box(villager, 2f, 3f, true);
		Bubbles(villager, bubble + "_speech_bubble", 6, 0f, 3f);
		villager.AddComponent<T>();
	}

	/// <summary>
	/// The enemy has no shape yet; each caller adds its own collider, and detectionX puts the
	/// DetectionCircle in front of or behind it.
	/// </summary>
	static GameObject Enemy (string name, float x, float y, float detectionX) {
		GameObject enemy = Make(name, x, y);
		enemy.tag = "Enemies";
		enemy.layer = EnemiesLayer;
		Body(enemy, false);
		enemy.AddComponent<Animator>();
		enemy.AddComponent<StatManager>();
		Make("DetectionCircle", detectionX, 0f, enemy);
		return enemy;
	}

	static GameObject Dragon (string name, float x) {
		GameObject dragon = Enemy(name, x, -2.5f, -1f);
		Box(dragon, 1.5f, 1f);
		Circle(dragon, 0.5f);
		dragon.AddComponent<EnemyDragon>().playerLayerMask = 1 << PlayerLayer;
		return dragon;
	}

	static GameObject Knight (string name, float x) {
		// The radius 0.75 at y -2.25 rests the knight on -3; its detection child is one unit to
		// its right, where the dragon's and squid's are to their left.
		GameObject knight = Enemy(name, x, -2.25f, 1f);
		Circle(knight, 0.75f);
		knight.AddComponent<Knight>().playerLayerMask = 1 << PlayerLayer;
		return knight;
	}

	static void Switch (string name, float x) {
		GameObject lever = Hittable(name, x);
		Make("panel_wall", 0f, 2f, lever).AddComponent<Animator>();
		Make("panel_floor", 0f, -1f, lever).AddComponent<Animator>();
		lever.AddComponent<Switch>();
	}

	static GameObject Activator (string name, string pillar, float x) {
		Box(Make(pillar, x + 3f, groundTop - 1f), 2f, 2f).gameObject.layer = GroundLayer;
		// The activator is returned so that the caller can add its script.
		return Hittable(name, x);
	}

	static GameObject Hittable (string name, float x) {
		GameObject target = Make(name, x, -2f);
		target.layer = EnemiesLayer;
		// The trigger on the enemies layer with a StatManager lets any mask built from
		// EnemiesLayer, such as the player's enemies mask, take these in.
		Box(target, 1f, 2f, true);
		Body(target, true);
		target.AddComponent<StatManager>();
		return target;
	}

	static void Bubbles (GameObject speaker, string prefix, int count, float x, float y) {
		// Counts from 1, so a count of 6 makes prefix1 to prefix6, all at one spot over the
		// speaker.
		for (int i = 1; i <= count; i++)
			Make(prefix + i, x, y, speaker);
	}

	// A blank placeholder sprite where the art is missing; its texture bears the object's name.
	static void Icon (GameObject owner) {
		// GUI.DrawTexture records the texture's name, so drawn icons show up by their owner's
		// name.
		Texture2D blank = new Texture2D(1, 1) { name = owner.name };
		owner.AddComponent<SpriteRenderer>().sprite = new Sprite { texture = blank };
	}

	static GameObject Make (string name, float x, float y, GameObject parent = null) {
		GameObject made = new GameObject(name);
		made.transform.SetParent(parent?.transform);
		made.transform.localPosition = new Vector3(x, y, 0f);
		return made;
	}

	static BoxCollider2D Box (GameObject owner, float width, float height, bool trigger = false) {
		BoxCollider2D box = owner.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return box;
	}

	static CircleCollider2D Circle (GameObject owner, float radius, bool trigger = false) {
		CircleCollider2D circle = owner.AddComponent<CircleCollider2D>();
		circle.radius = radius;
		circle.isTrigger = trigger;
		return circle;
	}

	static void Body (GameObject owner, bool kinematic) {
		// Body(false) is used only for the player and the enemies; every other object gets a
		// kinematic body.
		owner.AddComponent<Rigidbody2D>().isKinematic = kinematic;
	}
}
