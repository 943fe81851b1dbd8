/*
 * Checks the narrower rules the job tests rest on: how unlocks are saved, respawn and enemy
 * removal, the camera's limits, the speed clamp and jumping in the air, enemy patrol turns, audio
 * on pause and the resume countdown. Seven of the eight tests start from Level(0) and then step
 * the loop directly or through timed waits.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The rules, branches and error paths the jobs rest on.</summary>
public class RuleTests
{
	[Fact]
	public void UnlockLevelKeepsTheHighestAndOverwritesTheCurrent()
	{
		Capture(() => Host.Start(null));
		var manager = new GameObject("Manager").AddComponent<GameManager>();
		manager.UnlockLevel(5);
		manager.UnlockLevel(3);
		// Saving 5 and then 3 leaves PlayerCurrentLevel at 5 but PlayerOnCurrentLevel at 3: only
		// the first keeps the highest value.
		Assert.Equal(5, PlayerPrefs.GetInt("PlayerCurrentLevel"));
		Assert.Equal(3, PlayerPrefs.GetInt("PlayerOnCurrentLevel"));
	}

	[Fact]
	public void RespawnedBallRollsAndCanBeKilledAgain()
	{
		Level(0);
		Run("touch Spikes", "wait 1", "right 1");
		Assert.Equal(3, Lives);
		// After a spike death the respawned ball rolls past x 2.5 and can die again, from 3 lives
		// to 2, and DieSwitch still removes an enemy.
		Assert.True(Ball.x > 2.5f);
		Run("touch Spikes", "wait 1");
		Assert.Equal(2, Lives);
		Run("touch DieSwitch");
		Assert.Equal(1, Find("EnemyGroup").transform.childCount);
	}

	[Fact]
	public void CameraStaysRightOfItsThresholdAndAboveItsFloor()
	{
		Level(0);
		Run("left 3");
		Assert.True(Ball.x < 0);
		// While the ball is left of 0 the camera holds x 0. Far right, past the ground, the ball
		// drops below -30 while the camera stops at y -17.8.
		Assert.Equal(0, Find("Main Camera").transform.position.x);
		// Past the end of the ground, the ball falls.
		Find("Roller").transform.position = new Vector3(400, 0.5f, 0);
		Run("wait 3");
		Assert.True(Ball.y < -30);
		Assert.Equal(-17.8f, Find("Main Camera").transform.position.y);
	}

	[Fact]
	public void SpeedClampKeepsTheVerticalSpeedAndNoJumpInTheAir()
	{
		Level(0);
		var body = Get<Rigidbody2D>("Roller");
		body.velocity = new Vector2(15, 5);
		Loop.Step();
		// A horizontal speed of 15 is cut below 12 in one step, while the vertical speed loses
		// only one step of gravity. A jump made in the air at y 5 lifts nothing.
		Assert.True(body.velocity.x < 12);
		Assert.Equal(5 - 9.81f * Loop.step, body.velocity.y, 3);
		body.velocity = Vector2.zero;
		Find("Roller").transform.position = new Vector3(2, 5, 0);
		Run("jump");
		Assert.True(Ball.y < 5);
	}

	[Fact]
	public void EnemyTurnsAtMaxDistanceAndAtAWallAndDiesWhenSqueezed()
	{
		Level(0);
		var enemy = Find("Enemy").transform;
		float low = 0, high = 0;
		for (var i = 0; i < 500; i++) {
			Loop.Step();
			low = System.Math.Min(low, enemy.localPosition.x);
			high = System.Math.Max(high, enemy.localPosition.x);
		}
		// Over 500 steps the patrol stays within about 3 either side of its start.
		Assert.InRange(high, 2.9f, 3.05f);
		Assert.InRange(low, -3.05f, -2.9f);
		var x = enemy.position.x;
		// A wall 1 ahead turns the enemy back, and a second wall behind it leaves EnemyGroup with
		// one child.
		Wall(x + 1);
		Run("wait 0.2");
		var turned = enemy.position.x;
		Run("wait 0.2");
		Assert.True(enemy.position.x < turned);
		Wall(enemy.position.x - 1);
		Run("wait 0.5");
		Assert.Equal(1, Find("EnemyGroup").transform.childCount);
	}

	static void Wall(float x)
	{
		var wall = new GameObject("Wall", typeof(BoxCollider2D)) { layer = 8 };
		wall.transform.position = new Vector3(x, 0.5f, 0);
	}

	[Fact]
	public void PauseStopsTheSoundsAndMusicOffStopsTheMusic()
	{
		Level(0);
		Run("touch Coin");
		Assert.True(Get<AudioSource>("CurrencyCollection").isPlaying);
		Run("pause");
		// Pausing stops playing sound effects but not Music. The pause sound button then stops
		// Music and saves MusicEnabled as 0.
		Assert.False(Get<AudioSource>("CurrencyCollection").isPlaying);
		Assert.True(Get<AudioSource>("Music").isPlaying);
		Run("tap PauseMenu/Buttons/SoundBtn");
		Assert.False(Get<AudioSource>("Music").isPlaying);
		Assert.Equal(0, PlayerPrefs.GetInt("MusicEnabled"));
	}

	[Fact]
	public void ResumeCountsDownThreeSecondsBeforePlay()
	{
		Level(0);
		Run("pause", "tap Resumebtn");
		var counter = Get<UnityEngine.UI.Text>("HUDPauseCounter");
		// Both 3 and 4 are accepted as the counter's first reading. The counter is empty once play
		// resumes within 3 s.
		Assert.Contains(counter.text, new[] { "3", "4" });
		Run("wait 1");
		Assert.True(Paused);
		Run("wait 2");
		Assert.False(Paused);
		Assert.Equal("", counter.text);
	}
}
