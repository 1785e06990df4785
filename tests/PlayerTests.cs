/*
 * Checks the player's moves, ladders, combat, death and respawn, the camera and the health bar by
 * holding keys for a number of frames on a freshly built level. Positions are read from transforms
 * and health from MovePlayer or StatManager. GUI.Drawn lists what the HUD drew on the last frame,
 * as strings. Texture2D.Live, counted before and after a run of frames, shows whether drawing
 * keeps making textures.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Player, camera and HUD jobs, played on the level.
/// </summary>
public class PlayerTests {
	[Fact]
	public void SpaceJumpsFromTheGroundOnlyAndThePlayerLands () {
		Level.Build();
		Transform player = GameObject.Find("Player").transform;
		Level.Play(2);
		Level.Play(1, KeyCode.Space);
		// The player stands at y −2, so the peak starts there.
		float highest = -2f;
		for (int i = 0; i < 120; i++) {
			// The second Space comes while the player is in the air and must not start another
			// jump.
			Level.Play(1, i == 30 ? new[] { KeyCode.Space } : new KeyCode[0]);
			// With the running peak as the lower bound, the clamp keeps the highest y seen so far.
			highest = Mathf.Clamp(player.position.y, highest, 100f);
		}
		Assert.InRange(highest, 2.5f, 3.2f);
		Assert.Equal(-2f, player.position.y, 2);
		Assert.True(player.GetComponent<MovePlayer>().grounded);
	}

	[Fact]
	public void LadderClimbsWithoutGravityUntilLeft () {
		Level.Build();
		Transform player = GameObject.Find("Player").transform;
		Rigidbody2D body = player.GetComponent<Rigidbody2D>();
		Level.Play(28, KeyCode.RightArrow);
		// 28 frames to the right bring the player to the ladder, and Up then climbs it.
		Level.Play(30, KeyCode.UpArrow);
		Assert.InRange(player.position.y, 3.5f, 4.5f);
		Assert.Equal(0f, body.gravityScale);
		// With no key held on the ladder, gravity is off, so the player stays at the same height.
		Level.Play(20);
		Assert.InRange(player.position.y, 3.5f, 4.5f);
		Level.Play(10, KeyCode.DownArrow);
		Assert.InRange(player.position.y, 1.5f, 2.5f);
		// Walking off the ladder ends the climb and turns gravity back on, so the player falls to
		// the ground at y −2.
		Level.Play(15, KeyCode.LeftArrow);
		Assert.False(player.GetComponent<MovePlayer>().isClimbing);
		Assert.Equal(1f, body.gravityScale);
		Level.Play(60);
		Assert.Equal(-2f, player.position.y, 2);
	}

	[Theory]
	[InlineData(-1f)]
	[InlineData(1f)]
	public void TwoHitsKillADragonAndKnockItAway (float side) {
		Level.Build();
		Level.Play(1);
		StatManager dragon = GameObject.Find("dragon").GetComponent<StatManager>();
		Rigidbody2D body = dragon.GetComponent<Rigidbody2D>();
		// K pressed with the dragon out of reach leaves its 25 health unchanged.
		Level.Play(10, KeyCode.K);
		Assert.Equal(25f, dragon.health);
		for (int hit = 1; hit <= 2; hit++) {
			Act.Hit(dragon.transform, side);
			// Each hit takes 20: 25 gives 5, then −15.
			Assert.Equal(25f - 20f * hit, dragon.health);
		}
		Assert.False(dragon.isAlive);
		// A dead dragon is flipped upside down by a negative y scale.
		Assert.True(dragon.transform.localScale.y < 0f);
		Vector2 before = body.velocity;
		Act.Put("Player", -14f);
		Level.Play(1);
		// Multiplying by side measures the push away from the player. For side −1, with the player
		// on the left, x velocity grows by about 6, to the right.
		Assert.InRange((before.x - body.velocity.x) * side, 5.5f, 6.5f);
		Assert.InRange(body.velocity.y - before.y, 3.5f, 4f);
		Assert.True(dragon.GetComponent<BoxCollider2D>().isTrigger && dragon.GetComponent<CircleCollider2D>().isTrigger);
	}

	[Fact]
	public void LivingEnemiesHurtAndPushDeadOnesDoNot () {
		Level.Build();
		Level.Play(1);
		MovePlayer player = GameObject.Find("Player").GetComponent<MovePlayer>();
		Transform dragon = GameObject.Find("dragon").transform;
		// Two units left of the dragon; up to 30 frames are played until the first contact costs
		// health.
		float start = Act.Put("Player", dragon.position.x - 2f).position.x;
		for (int i = 0; i < 30 && player.health == 100f; i++)
			Level.Play(1);
		Assert.Equal(95f, player.health);
		Level.Play(1);
		// On the frame after the hit, the player is thrown upward and pushed left by more than
		// 0.2.
		Assert.True(player.GetComponent<Rigidbody2D>().velocity.y > 3f);
		Assert.True(player.transform.position.x < start - 0.2f);
		StatManager squid = GameObject.Find("squid").GetComponent<StatManager>();
		// 43 is the squid's full health, so this kills it.
		squid.TakeDamage(43f);
		Level.Play(1);
		Act.Put("Player", squid.transform.position.x - 2f);
		Level.Play(60, KeyCode.RightArrow);
		Assert.Equal(95f, player.health);
		// The dead squid neither hurts nor pushes, and its circle still stops the player about one
		// unit short of its centre.
		Assert.InRange(squid.transform.position.x - player.transform.position.x, 0.9f, 1.3f);
	}

	[Fact]
	public void SpikesKillAndThePlayerRespawnsAtTheLastPointTouched () {
		Level.Build();
		Level.Play(1);
		MovePlayer player = GameObject.Find("Player").GetComponent<MovePlayer>();
		Act.Put("Player", 26f);
		// Two frames at x 26 touch the checkpoint there.
		Level.Play(2);
		Act.Put("Player", 18f, -1f);
		Level.Play(115);
		// The spikes at x 18 leave the player dead at −50 health, lying where it died.
		Assert.Equal(-50f, player.health);
		Assert.Equal(true, player.GetComponent<Animator>().parameters["Dead"]);
		Assert.Equal(18f, player.transform.position.x, 1);
		Level.Play(10);
		// Ten more frames bring it back at the checkpoint with full health.
		Assert.Equal(100f, player.health);
		Assert.Equal(26f, player.transform.position.x, 1);
		Assert.Equal(false, player.GetComponent<Animator>().parameters["Dead"]);
		// Killed beside a living squid, it stays where it fell until it comes back at the checkpoint.
		player.health = 5f;
		Act.Put("Player", GameObject.Find("squid").transform.position.x - 1.2f);
		for (int frame = 0; frame < 100 && player.health > 0; frame++)
			Level.Play(1);
		float fell = player.transform.position.x;
		Level.Play(100);
		Assert.Equal(true, player.GetComponent<Animator>().parameters["Dead"]);
		Assert.InRange(player.transform.position.x, fell - 2f, fell + 2f);
		Level.Play(30);
		Assert.Equal(26f, player.transform.position.x, 1);
	}

	[Fact]
	public void CameraFollowsPastTheDeadZoneAndStopsAtTheLeftEdge () {
		Level.Build();
		Transform camera = GameObject.Find("Main Camera").transform;
		Level.Play(5, KeyCode.RightArrow);
		// In the first 5 frames to the right the camera has not moved from −14.
		Assert.Equal(-14f, camera.position.x);
		Level.Play(20, KeyCode.RightArrow);
		float lag = GameObject.Find("Player").transform.position.x - camera.position.x;
		Assert.InRange(lag, 1f, 3f);
		Level.Play(400, KeyCode.LeftArrow);
		// After a long run left, the camera stops at −45 while the player goes on to −49.5.
		Assert.Equal(-45f, camera.position.x);
		Transform player = GameObject.Find("Player").transform;
		Assert.Equal(-49.5f, player.position.x, 2);
		Assert.Equal(-2f, player.position.y, 2);
	}

	[Fact]
	public void HealthBarIsARedBoxUnderAGreenBoxTwiceTheHealth () {
		Level.Build();
		Level.Play(1);
		// A red box 200 wide and a green box 200 wide, twice the player's 100 health, drawn in
		// that order.
		Assert.Equal(new[] { "box (x:5, y:10, width:200, height:20) RGBA(1, 0, 0, 1)", "box (x:5, y:10, width:200, height:20) RGBA(0, 1, 0, 1)" }, GUI.Drawn);
		int textures = Texture2D.Live;
		Level.Play(10);
		// No new textures are made over 10 more frames.
		Assert.Equal(textures, Texture2D.Live);
		Act.Put("Player", 18f, -1f);
		Level.Play(2);
		// At −50 health the green box is −100 wide.
		Assert.Equal("box (x:5, y:10, width:-100, height:20) RGBA(0, 1, 0, 1)", GUI.Drawn[1]);
	}
}
