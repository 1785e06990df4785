/*
 * Holds Right and then Left and checks that the player moves each way and faces it. The assembly
 * attribute turns off parallel runs, since every test builds and plays one shared static level.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The start: the level plays from held keys.
/// </summary>
public class StartTests {
	[Fact]
	public void PlayerRunsRightThenTurnsLeft () {
		Level.Build();
		Transform player = GameObject.Find("Player").transform;
		Level.Play(50, KeyCode.RightArrow);
		float right = player.position.x;
		Assert.True(right > -10f);
		// The sign of the x scale shows which way the player faces.
		Assert.True(player.localScale.x > 0f);
		Level.Play(20, KeyCode.LeftArrow);
		Assert.True(player.position.x < right - 3f);
		Assert.True(player.localScale.x < 0f);
	}
}
