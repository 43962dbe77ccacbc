/*
 * Each test builds a Host for one level, feeds it command lines through Play, then checks the
 * level name, the show output or the stub scene's components directly. The constructor resets
 * quit, axes and the mouse, and Load destroys every live object, so each Play starts from an empty
 * static scene and later finds see only what it left.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays a level through the host's own commands, as typed on standard input.
public class GamesTests {
	static Host Play(string level, params string[] commands) {
		Host host = new Host(level);
		foreach(string command in commands) {
			host.Run(command);
		}
		return host;
	}

	[Fact]
	public void LauncherButtonsLoadTheGamesAndEscEnds() {
		Host host = Play("Launcher", "mouse 300 320", "click");
		Assert.Equal("Launcher", host.level);
		Assert.Contains("label: [Esc] returns here from each game", host.Run("show"));

		// GUI.Button counts y from the top of the 600-pixel screen, so mouse y 320 is GUI y 280
		// and 250 is GUI y 350.
		Assert.Equal("Game01", Play("Launcher", "mouse 400 320", "click").level);
		Assert.Equal("Game04", Play("Launcher", "mouse 400 250", "click").level);

		Play("Launcher", "key Escape");
		Assert.True(Application.quit);
	}

	[Fact]
	public void FlipTurnsTheTileAndItsNeighboursAndCountsTheShareOn() {
		// ScreenToWorldPoint maps pixels at 1/60 unit from the centre (400, 300), so (436, 336)
		// becomes world (0.6, 0.6), inside the tile placed there.
		Host host = Play("Game01", "mouse 436 336", "click", "frames 50");
		string screen = host.Run("show");
		Assert.Contains("label: 7.8% complete", screen);
		Assert.Contains("Tile(Clone) (0.6, 0.6, 0.0) rotation (180.0, 0.0, 0.0)", screen);
		Assert.Contains("Tile(Clone) (0.6, -0.6, 0.0) rotation (180.0, 0.0, 0.0)", screen);
		Assert.Contains("Tile(Clone) (1.8, 1.8, 0.0) rotation (0.0, 0.0, 0.0)", screen);
		Assert.Single(Object.FindObjectsOfType<AudioSource>(), a => a.isPlaying);

		host.Run("click");
		Assert.Contains("label: 0.0% complete", host.Run("show"));
		host.Run("key Escape");
		Assert.Equal("Launcher", host.level);
	}

	[Fact]
	public void FlipCornerTileFlipsOnlyTwoNeighbours() {
		Assert.Contains("label: 4.7% complete", Play("Game01", "mouse 148 48", "click").Run("show"));
	}

	[Fact]
	public void ShooterMovesFiresAndSpawnsEnemies() {
		string screen = Play("Game02", "axis Vertical 1", "axis Horizontal 1", "frames 10", "key LeftControl").Run("show");
		Assert.Contains("Ship (1.1, -1.1, 0.0)", screen);
		Assert.Contains("Bullet(Clone) (1.1, -1.1, 0.0)", screen);

		Play("Game02", "frames 3000");
		G02EnemyBehaviour[] enemies = Object.FindObjectsOfType<G02EnemyBehaviour>();
		Assert.NotEmpty(enemies);
		foreach(G02EnemyBehaviour enemy in enemies) {
			Vector3 p = enemy.transform.position;
			Assert.True(p.x < 20 && p.y == Math.Round(p.y) && p.y >= -8 && p.y <= 7);
		}
	}

	[Fact]
	public void BalanceDropsBlocksAndTracksStability() {
		Host host = Play("Game04", "mouse 400 400", "click", "mouse 100 100", "frames 1");
		string screen = host.Run("show");
		// Mouse (100, 100) maps to world (-5.0, -3.33), which matches the block's printed
		// position.
		Assert.Contains("Block(Clone) (-5.0, -3.3, 0.0)", screen);
		Assert.Contains("label: 1 blocks dropped", screen);
		Assert.Contains("label: STABLE", screen);
		Rigidbody dropped = Object.FindObjectsOfType<Rigidbody>().Single(r => r.gameObject.name == "Block(Clone)");
		Assert.Equal(0.1f, dropped.mass);
		Assert.Equal(RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY, dropped.constraints);

		host.Run("spin Platform 0 0 1");
		host.Run("frames 1");
		Assert.Contains("label: Unstable - last stable with 1 blocks", host.Run("show"));

		// the dropped block falls below y -5 and is taken off the count
		host.Run("frames 60");
		Assert.Contains("label: 0 blocks dropped", host.Run("show"));
		// The reference is still set, but its implicit bool is false once Destroy has marked it
		// destroyed.
		Assert.False(dropped.gameObject);

		host.Run("key R");
		// The frames command prints nothing, so this reads show after one more frame, whose OnGUI
		// pass refills GUI.lines.
		Assert.Contains("label: STABLE", host.Run("frames 1") + host.Run("show"));
		host.Run("key Escape");
		Assert.Equal("Launcher", host.level);
	}

	[Fact]
	public void GoalsCountsFallingBallsAndMovesThePlayer() {
		Host host = Play("Game05", "frames 30");
		string screen = host.Run("show");
		Assert.Contains("label: 1 goals scored", screen);
		// 30 frames of 0.02 s make 0.6 s, and one goal in 0.6 s is 100 a minute.
		Assert.Contains("label: 100 goals/min", screen);
		Assert.Contains("label: [R] to restart", screen);
		// the ball comes back at rest, so the next goal takes as long as the first
		host.Run("frames 30");
		Assert.Contains("label: 2 goals scored", host.Run("show"));

		host.Run("axis Horizontal 1");
		host.Run("frames 50");
		host.Run("axis Horizontal 0");
		host.Run("axis Vertical 1");
		host.Run("frames 50");
		// The numbers match 50 × 0.02 × 90 = 90 degrees of turn, then 50 × 0.02 × 5 = 5 units
		// along forward, which a 90-degree turn about y carries from (0, 0, 1) to (1, 0, 0).
		Assert.Contains("Player (5.0, 0.0, 0.0) rotation (0.0, 90.0, 0.0)", host.Run("show"));

		host.Run("key R");
		Assert.Contains("Ball (0.0, 0.5, 3.0)", host.Run("show"));
		host.Run("key Escape");
		Assert.Equal("Launcher", host.level);
	}
}
