/*
 * Plays the quest chain on a freshly built level: villager talks, the switch puzzle and fish, the
 * pillar activators, the boss and panda, the princess's rescue and rage, the hall ladder and the
 * ending. A speech bubble counts as hidden once it sits at y 100 or above, so Shown only compares
 * heights. Bubble waits are counted in frames of 0.02 s, so 150 frames are 3 s. Items are checked
 * through MovePlayer's flags and the icon strings that GUI.Drawn lists.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Villager, puzzle, boss, princess and ending jobs, played on the level.
/// </summary>
public class QuestTests {
	/// <summary>
	/// Looked up again on every use, so it always reads the current player object.
	/// </summary>
	static MovePlayer Player {
		get { return GameObject.Find("Player").GetComponent<MovePlayer>(); }
	}

	static bool Shown (string bubble) {
		return GameObject.Find(bubble).transform.position.y < 100f;
	}

	/// <summary>
	/// The last value is how many seconds the sixth bubble of that villager stays up.
	/// </summary>
	[Theory]
	[InlineData("Viking1", 12f, 3f)]
	[InlineData("Viking2", 32f, 3f)]
	[InlineData("Viking3", 82f, 4.2f)]
	public void VillagerPausesThePlayerForSixBubblesInTurn (string villager, float x, float last) {
		Level.Build();
		Level.Play(1);
		Act.Put("Player", x);
		Level.Play(1);
		string bubble = villager.ToLower() + "_speech_bubble";
		Vector3 place = GameObject.Find(bubble + "1").transform.position;
		for (int shown = 1; shown <= 6; shown++) {
			// The first bubble appears after 1.5 s and each later one 3 s after the one before.
			// Exactly one is shown at a time, and all six use the first bubble's place.
			Level.Play(shown == 1 ? 75 : 150);
			Assert.True(Player.beingSpokenTo);
			for (int i = 1; i <= 6; i++)
				Assert.Equal(i == shown, Shown(bubble + i));
			Assert.Equal(place, GameObject.Find(bubble + shown).transform.position);
		}
		// For Viking1, last 3 gives 150 − 80 = 70 frames: the player is still held then and free
		// 10 frames later.
		Level.Play((int)(last * 50) - 80);
		Assert.True(Player.beingSpokenTo);
		Level.Play(10);
		Assert.False(Player.beingSpokenTo);
	}

	[Fact]
	public void VillagerSpeaksAgainOnlyWithRHeld () {
		Level.Build();
		Level.Play(1);
		Act.Put("Player", 12f);
		// 75 + 5 × 150 + 80 = 905 frames, which plays out Viking1's whole talk.
		Level.Play(905);
		Level.Play(30, KeyCode.LeftArrow);
		Level.Play(30, KeyCode.RightArrow);
		Assert.InRange(Player.transform.position.x, 11f, 13f);
		// Walking away and back without R does not start the talk again.
		Assert.False(Player.beingSpokenTo);
		Level.Play(20, KeyCode.RightArrow, KeyCode.R);
		Level.Play(20, KeyCode.LeftArrow, KeyCode.R);
		Assert.True(Player.beingSpokenTo);
		Assert.True(Shown("viking1_speech_bubble1"));
	}

	[Fact]
	public void SwitchesWrapAndTwoOneFourRevealTheFishToTake () {
		Transform fish;
		// The switches start at random, one time in 64 at the answer, which frees the fish at once.
		do {
			Level.Build();
			Level.Play(1);
			fish = GameObject.Find("fish").transform;
		} while (fish.position.x != 100f);
		// The middle switch is first turned to 0, which wraps it past 4 unless it starts at 0, and
		// the fish must not move while the puzzle is unsolved. It ends at 1, so left to right the
		// answer is 2, 1, 4.
		foreach ((string name, int answer) in new[] { ("SwitchMiddle", 0), ("SwitchLeft", 2), ("SwitchRight", 4), ("SwitchMiddle", 1) }) {
			Switch lever = GameObject.Find(name).GetComponent<Switch>();
			Animator panel = lever.transform.Find("panel_wall").GetComponent<Animator>();
			while (lever.getIndex() != answer) {
				Assert.Equal(100f, fish.position.x);
				int before = lever.getIndex();
				Act.Hit(lever.transform);
				Level.Play(1);
				// Each hit moves the switch on by one, from 4 back to 0, and its panel's Index
				// follows.
				Assert.Equal((before + 1) % 5, lever.getIndex());
				Assert.Equal(lever.getIndex(), panel.parameters["Index"]);
			}
		}
		Level.Play(120);
		// Once solved, the fish moves from 100 to between 110 and 110.2 within 120 frames.
		Assert.InRange(fish.position.x, 110f, 110.2f);
		Act.Put("Player", 106f);
		Level.Play(30, KeyCode.RightArrow);
		Assert.True(Player.aquiredFish);
		// The HUD then draws the fish icon at x 210.
		Assert.Contains("texture (x:210, y:10, width:40, height:40) fish_single", GUI.Drawn);
	}

	[Theory]
	[InlineData("pillar activator1", "rising_pillar1")]
	[InlineData("pillar activator2", "rising_pillar2")]
	public void HitActivatorSinksAndItsPillarRisesThenBothReturn (string activator, string pillar) {
		Level.Build();
		Level.Play(1);
		Transform hit = GameObject.Find(activator).transform, raised = GameObject.Find(pillar).transform;
		Act.Hit(hit);
		Level.Play(1);
		// On the next frame the activator has sunk to −4 and its pillar has risen to −2; 40 frames
		// later both are back.
		Assert.Equal(-4f, hit.position.y);
		Assert.Equal(-2f, raised.position.y);
		Level.Play(40);
		Assert.Equal(-2f, hit.position.y);
		Assert.Equal(-4f, raised.position.y);
	}

	[Fact]
	public void BossHealsEveryHit () {
		Level.Build();
		Level.Play(1);
		StatManager stats = GameObject.Find("purple monster").GetComponent<StatManager>();
		Act.Hit(stats.transform);
		Level.Play(1);
		// After one hit the boss's health is still at least 999.
		Assert.True(stats.health >= 999f);
	}

	[Fact]
	public void BossLoopsRestBlinkChargeAndDiesOnSpikesFreeingThePanda () {
		Level.Build();
		Level.Play(1);
		GameObject boss = GameObject.Find("purple monster");
		Animator anim = boss.GetComponent<Animator>();
		StatManager stats = boss.GetComponent<StatManager>();
		Act.Put("Player", 172f);
		// Two frames at 172 before the player moves to 186, beside the boss.
		Level.Play(2);
		Act.Put("Player", 186f);
		string phases = "";
		// The loop ends early once the boss's PurpleMonster component is gone.
		for (int i = 0; i < 600 && boss.GetComponent<PurpleMonster>(); i++) {
			Level.Play(1);
			string phase = new[] { "Resting", "Blinking", "Charging" }.FirstOrDefault(p => anim.parameters.TryGetValue(p, out object on) && (bool)on);
			// Only changes are recorded, so a phase held for many frames appears once.
			if (phase != null && !phases.EndsWith(phase))
				phases += phase;
		}
		Assert.Equal("RestingBlinkingChargingResting", phases);
		Assert.False(stats.isAlive);
		Assert.Equal(true, anim.parameters["Dead"]);
		Transform panda = GameObject.Find("red panda").transform;
		Level.Play(100);
		// Once the boss is dead, the panda falls to about y −2.5 within 100 frames.
		Assert.Equal(-2.5f, panda.position.y, 1);
		Act.Put("Player", 182f);
		Level.Play(30, KeyCode.RightArrow);
		Assert.True(Player.aquiredMonster);
		Assert.Contains("texture (x:270, y:10, width:40, height:40) panda_single", GUI.Drawn);
	}

	[Fact]
	public void FreedPrincessRagesRightAndBackKillsEnemiesBreaksTheRocksAndSpeaks () {
		Level.Build();
		Level.Play(1);
		Act.Put("Player", 195f);
		Level.Play(150);
		Princess princess = GameObject.Find("princess").GetComponent<Princess>();
		// Act.Hit keeps the player beside the rope while it strikes, then the player is put at
		// 190.
		Act.Hit(GameObject.Find("rope").transform);
		Act.Put("Player", 190f);
		Level.Play(30);
		Assert.False(princess.isCaptured());
		Assert.True(princess.ragingRight);
		float farthest = 0f;
		Transform axe = GameObject.Find("double-axe").transform;
		Vector3 swing = axe.position - princess.transform.position;
		int swings = 0;
		for (int i = 0; i < 400; i++) {
			Level.Play(1);
			// The clamp keeps the princess's farthest x so far.
			farthest = Mathf.Clamp(princess.transform.position.x, farthest, 1000f);
			Vector3 now = axe.position - princess.transform.position;
			// Each frame on which the axe's offset from the princess changes counts as a swing.
			if (now != swing)
				swings++;
			swing = now;
		}
		Assert.InRange(farthest, 224f, 225.4f);
		// The axe swings every 0.5 s of the rage, not every frame.
		Assert.InRange(swings, 10, 18);
		Assert.False(princess.ragingRight);
		Assert.Equal(false, princess.GetComponent<Animator>().parameters["Enraged"]);
		// The rocks are gone, moved to y 1000.
		Assert.Equal(1000f, GameObject.Find("carving rocks").transform.position.y);
		// Some spawned clone has been killed, with its health at −900 or below.
		Assert.Contains(Engine.Objects.Where(o => o.name.EndsWith("(Clone)")), o => o.GetComponent<StatManager>().health <= -900f);
		Assert.True(Shown("princess_speech_bubble1") || Shown("princess_speech_bubble2"));
		Level.Play(600);
		Assert.Equal(4, princess.numberOfFramesSpoken);
		Level.Play(60, KeyCode.RightArrow);
		Assert.True(Player.aquiredWorld);
		Assert.Contains("texture (x:330, y:10, width:40, height:40) world", GUI.Drawn);
	}

	[Fact]
	public void HallLadderDropsOnceAllThreeItemsAreTakenAndReachesTheEnding () {
		Level.Build();
		Level.Play(1);
		Transform ladder = GameObject.Find("hall ladder").transform;
		// Two of the three items are not enough: the ladder stays at 13.
		Player.AquireFish();
		Player.AquireMonster();
		Level.Play(50);
		Assert.Equal(13f, ladder.position.y);
		Player.AquireWorld();
		Level.Play(150);
		// With the third item, the ladder comes down to y 3 within 150 frames.
		Assert.Equal(3f, ladder.position.y, 2);
		Act.Put("Player", 206f);
		Level.Play(250, KeyCode.RightArrow);
		// Running right stops the player between 233 and 244.51, with the ladder at x 232.
		Assert.InRange(Player.transform.position.x, 233f, 244.51f);
		Assert.Equal(232f, ladder.position.x, 2);
		Assert.Equal(3f, ladder.position.y, 2);
		Act.Put("Player", 231f);
		Level.Play(70, KeyCode.UpArrow);
		Assert.True(Player.beingSpokenTo);
	}

	[Fact]
	public void EndingRunsTwelveBubblesAtTheirSpeakersThenThanksThePlayer () {
		Level.Build();
		Level.Play(1);
		// Standing at 232, 9.5 starts the ending at once.
		Act.Put("Player", 232f, 9.5f);
		Level.Play(1);
		Assert.True(Player.beingSpokenTo);
		Assert.True(GameObject.Find("Viking1_final_scene").transform.localScale.x < 0f);
		// The x that each of the 12 ending bubbles must sit at, in order.
		float[] speakers = { 231f, 229f, 235f, 235f, 235f, 233f, 233f, 231f, 231f, 231f, 231f, 231f };
		for (int shown = 1; shown <= 12; shown++) {
			// The first ending bubble appears after 105 frames and each later one 210 frames after
			// the one before.
			Level.Play(shown == 1 ? 105 : 210);
			for (int i = 1; i <= 12; i++)
				Assert.Equal(i == shown, Shown("end_speech_bubble" + i));
			Assert.Equal(speakers[shown - 1], GameObject.Find("end_speech_bubble" + shown).transform.position.x, 2);
		}
		Assert.DoesNotContain(GUI.Drawn, d => d.Contains("Thank You"));
		Level.Play(110);
		// Skip(2) passes over the two health boxes; after them come a black box over the screen
		// and the two closing labels.
		Assert.Equal(new[] { "box (x:0, y:0, width:2000, height:2000) RGBA(0, 0, 0, 1)", "label (x:20, y:20, width:500, height:500) \"To Be Continued..?\"", "label (x:20, y:540, width:200, height:200) \"Thank You For Playing\"" }, GUI.Drawn.Skip(2));
		int textures = Texture2D.Live;
		Level.Play(10);
		// The ending screen makes no new textures over 10 more frames.
		Assert.Equal(textures, Texture2D.Live);
	}
}
