/*
 * Checks the enemies and the spawner by building the level, holding keys and moving objects, then
 * asserting on their fields and places. Each test starts with Level.Build and one played frame, so
 * every object the test looks up exists and has run once. Frames are 0.02 s of game time, so 50
 * frames are one second. Act.Put and Act.Hit place the player or hit a target between plays.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Enemy and spawner jobs, played on the level.
/// </summary>
public class EnemyTests {
	[Fact]
	public void DragonPatrolsItsRouteAndTurnsAtEachEnd () {
		Level.Build();
		Level.Play(1);
		EnemyDragon dragon = GameObject.Find("dragon").GetComponent<EnemyDragon>();
		int turns = 0;
		bool facing = dragon.facingRight;
		for (int i = 0; i < 500; i++) {
			Level.Play(1);
			// The dragon must stay within walkRadius of x 40, with 0.3 of slack for the frame on
			// which it turns.
			Assert.InRange(dragon.transform.position.x, 40f - dragon.walkRadius - 0.3f, 40f + dragon.walkRadius + 0.3f);
			turns += dragon.facingRight != facing ? 1 : 0;
			facing = dragon.facingRight;
		}
		Assert.True(turns >= 2);
		Assert.False(dragon.alerted);
	}

	[Fact]
	public void DragonIgnoresAPlayerSpokenToThenChasesAndGoesBackToItsPost () {
		Level.Build();
		Level.Play(1);
		EnemyDragon dragon = GameObject.Find("dragon").GetComponent<EnemyDragon>();
		Act.Put("Player", 31f);
		// 850 frames are 17 s beside the dragon at x 31; it must not become alerted at any point
		// in that time.
		for (int i = 0; i < 850; i++) {
			Level.Play(1);
			Assert.False(dragon.alerted);
		}
		Level.Play(100);
		Transform circle = dragon.transform.Find("DetectionCircle");
		// This gives 4c − 3d, four times as far from the dragon as the circle's centre, on the
		// circle's side: dragon 40 and circle 42 give 48.
		Act.Put("Player", circle.position.x + 3f * (circle.position.x - dragon.transform.position.x));
		Level.Play(1);
		Assert.True(dragon.alerted);
		Level.Play(100);
		Assert.True(GameObject.Find("Player").GetComponent<MovePlayer>().health < 100f);
		// Far to the left, out of reach, so within 300 frames the dragon must give up and be back
		// inside its patrol range.
		Act.Put("Player", -14f);
		Level.Play(300);
		Assert.False(dragon.alerted);
		Assert.InRange(dragon.transform.position.x, 40f - dragon.walkRadius - 0.3f, 40f + dragon.walkRadius + 0.3f);
	}

	[Fact]
	public void SquidSeesFartherTakesThreeHitsAndKeepsItsSolidCircle () {
		Level.Build();
		Level.Play(1);
		Squid squid = GameObject.Find("squid").GetComponent<Squid>();
		StatManager stats = squid.GetComponent<StatManager>();
		Assert.Equal(43f, stats.health);
		// Nine units away, where the squid must already be alerted.
		Act.Put("Player", squid.transform.position.x - 9f);
		Level.Play(2);
		Assert.True(squid.alerted);
		Act.Hit(squid.transform);
		Act.Hit(squid.transform);
		// Two hits leave it alive and the third kills it, so its 43 health needs three hits.
		Assert.True(stats.isAlive);
		Act.Hit(squid.transform);
		Assert.False(stats.isAlive);
		Level.Play(1);
		Assert.True(squid.GetComponent<BoxCollider2D>().isTrigger);
		Assert.False(squid.GetComponent<CircleCollider2D>().isTrigger);
	}

	[Fact]
	public void KnightWaitsThenChasesAtItsSpeedAndStopsWhenThePlayerLeaves () {
		Level.Build();
		Level.Play(100);
		Knight knight = GameObject.Find("knight").GetComponent<Knight>();
		Rigidbody2D body = knight.GetComponent<Rigidbody2D>();
		Assert.Equal(52f, knight.GetComponent<StatManager>().health);
		Assert.Equal(70f, knight.transform.position.x, 2);
		Act.Put("Player", 62f);
		Level.Play(50);
		Assert.True(knight.alerted);
		// A velocity of −3 moves the knight left, toward the player at 62.
		Assert.Equal(-3f, body.velocity.x, 2);
		Assert.InRange(knight.transform.position.x, 66.5f, 67.5f);
		Act.Put("Player", -14f);
		Level.Play(60);
		Assert.False(knight.alerted);
		Assert.Equal(0f, body.velocity.x);
	}

	[Fact]
	public void DeadBodiesFallToTheirFloorAndSpikesKillWhatLandsOnThem () {
		Level.Build();
		Level.Play(1);
		StatManager knight = GameObject.Find("knight").GetComponent<StatManager>();
		// The knight is dropped at the spot at x 18 that also kills the player in PlayerTests.
		Act.Put("knight", 18f, -1f);
		Level.Play(20);
		Assert.False(knight.isAlive);
		Level.Play(300);
		// Dead, it has fallen to y −100 and stopped.
		Assert.Equal(-100f, knight.transform.position.y);
		Assert.Equal(Vector2.zero, knight.GetComponent<Rigidbody2D>().velocity);
	}

	[Fact]
	public void SpawnerSendsAnEnemyEveryTwoSecondsUntilThePrincessIsFree () {
		Level.Build();
		Level.Play(1);
		Act.Put("Player", 187f);
		// 250 frames are 5 s next to the spawner, and three spawned clones are expected.
		Level.Play(250);
		GameObject[] spawned = Engine.Objects.Where(o => o.name.EndsWith("Prefab(Clone)")).ToArray();
		Assert.Equal(3, spawned.Length);
		Assert.All(spawned, o => Assert.NotNull(o.transform.Find("DetectionCircle")));
		// The GetComponent result is used as a condition, so a clone without Knight is checked as
		// a dragon.
		Assert.All(spawned, o => Assert.True(o.GetComponent<Knight>() ? o.GetComponent<StatManager>().health == 52f : o.GetComponent<EnemyDragon>().walkRadius >= 2.5f));
		Act.Hit(GameObject.Find("rope").transform);
		Level.Play(300);
		// The count stays at three over 6 s after the rope is hit.
		Assert.Equal(3, Engine.Objects.Count(o => o.name.EndsWith("Prefab(Clone)")));
	}
}
