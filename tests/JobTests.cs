/*
 * Plays the game end to end through Play's helpers, with one test per job the player sees. Each
 * test starts a fresh run with Host.Start, either through Menus, which waits past the loading
 * screen, or through Level, which stores PlayerLoadLevel and loads a zone scene. Commands then go
 * to Host.Do as text, and Run returns what the game printed, so sound and ad lines are checked as
 * substrings of that output. The tests share static game state and saved preferences, which is why
 * Play turns off parallel test runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Play;

/// <summary>One short test for each job the game offers, through the host's scenes and commands.</summary>
public class JobTests
{
	[Fact]
	public void LoadingScreenThenMainMenu()
	{
		// The output of Host.Start is captured only to keep it out of the test log. The two waits
		// place the switch from the loading scene to the main menu after 0.9 s but no later than
		// 1.1 s.
		Capture(() => Host.Start(null));
		Run("wait 0.9");
		Assert.Equal("Loading", Loop.scene);
		Run("wait 0.2");
		Assert.Equal("MainGamePlay", Loop.scene);
		// Menus are told apart by height here: the start-up menu must be at y 0 and the chapter
		// menu at y 1000, and later asserts read y 0 as the menu in front.
		Assert.Equal(0, Y("MenuGroup/StartUpMenu"));
		Assert.Equal(1000, Y("MenuGroup/ChapterSelectionMenu"));
	}

	[Fact]
	public void MenuNavigation()
	{
		Menus();
		// Chapter03 brings the Chapter_03 level page to y 0, and BackBtn and back then step out
		// one menu at a time.
		Run("tap PlayBtn", "tap Chapter03");
		Assert.Equal(0, Y("LevelSelectionMenu/Chapter_03"));
		Run("tap Chapter_03/Buttons/BackBtn");
		Assert.Equal(0, Y("MenuGroup/ChapterSelectionMenu"));
		Run("back");
		Assert.Equal(0, Y("MenuGroup/StartUpMenu"));
		Run("tap ShopBtn");
		Assert.Equal(0, Y("MenuGroup/ShopMenu"));
		Run("back");
		Assert.Equal(0, Y("MenuGroup/StartUpMenu"));
		// From the start-up menu one more back has nowhere to go, so it sets Loop.quit.
		Assert.False(Loop.quit);
		Run("back");
		Assert.True(Loop.quit);
	}

	[Fact]
	public void LevelLocksFollowTheSavedLevel()
	{
		Menus(2);
		Run("tap PlayBtn", "tap Chapter01");
		// With PlayerCurrentLevel 2 saved, Level03 has no Lock child and Level04 keeps one.
		// Tapping the locked button prints no sound and stays on the menu, while tapping Level03
		// loads VillageZone and stores 2 as PlayerLoadLevel.
		Assert.Null(Find("Chapter_01/Levels/Level03/Lock"));
		Assert.NotNull(Find("Chapter_01/Levels/Level04/Lock"));
		Assert.DoesNotContain("sound", Run("tap Chapter_01/Levels/Level04"));
		Assert.Equal("MainGamePlay", Loop.scene);
		Run("tap Chapter_01/Levels/Level03");
		Assert.Equal("VillageZone", Loop.scene);
		Assert.Equal(2, PlayerPrefs.GetInt("PlayerLoadLevel"));
	}

	[Fact]
	public void StartingALevelFromTheMenu()
	{
		Menus(15);
		// Chapter one's Level04 starts the ball at x 62 with obstacles 03 and 04 shown. Chapter
		// two's Level01 goes to IndustrialZone with the ball at x 2.
		Run("tap PlayBtn", "tap Chapter01", "tap Chapter_01/Levels/Level04", "wait 1");
		Assert.Equal("VillageZone", Loop.scene);
		Assert.Equal(62, Ball.x);
		Assert.Equal(new[] { "Obstacle03", "Obstacle04" }, ObstaclesShown);
		Run("back", "tap PlayBtn", "tap Chapter02", "tap Chapter_02/Levels/Level01", "wait 1");
		Assert.Equal("IndustrialZone", Loop.scene);
		Assert.Equal(2, Ball.x);
	}

	[Fact]
	public void SoundOnAndOffIsKeptBetweenScenes()
	{
		Menus();
		// Tapping SoundBtn saves SoundEnabled as 0, after which taps, a new scene and a coin print
		// no sound at all.
		Assert.Contains("sound ButtonTap", Run("tap ShopBtn", "back"));
		Run("tap SoundBtn");
		Assert.Equal(0, PlayerPrefs.GetInt("SoundEnabled"));
		Assert.DoesNotContain("sound", Run("tap PlayBtn", "tap Chapter01", "tap Chapter_01/Levels/Level01", "wait 1", "touch Coin"));
		Run("pause");
		// The pause menu's sound button shows the saved off state, and tapping it turns sound back
		// on. The coin collected after the 3 s resume countdown then plays CurrencyCollection.
		Assert.False(Get<Animator>("PauseMenu/Buttons/SoundBtn").GetBool("bSound"));
		Assert.Contains("sound ButtonTap", Run("tap PauseMenu/Buttons/SoundBtn"));
		Assert.Contains("sound CurrencyCollection", Run("tap Resumebtn", "wait 3", "touch Coin"));
	}

	[Fact]
	public void RollingAndJumping()
	{
		Level(0);
		Run("right 1");
		// The ball starts at x 2, so x above 3 after one second of right input shows it rolled.
		// Three seconds of left input must then reverse its velocity, and a jump lifts it above y
		// 5.
		Assert.True(Ball.x > 3 && Get<Rigidbody2D>("Roller").velocity.x > 0);
		Run("left 3");
		Assert.True(Get<Rigidbody2D>("Roller").velocity.x < 0);
		Run("jump");
		Assert.True(Ball.y > 5);
	}

	[Fact]
	public void CameraFollowsTheBall()
	{
		Level(1);
		Run("right 2");
		var camera = Find("Main Camera").transform.position;
		Assert.Equal(Ball.x, camera.x);
		// The camera keeps the ball's x and sits 2 above its y, with y compared to three decimals.
		Assert.Equal(Ball.y + 2, camera.y, 3);
	}

	[Fact]
	public void PauseMenu()
	{
		Level(0);
		Run("pause");
		Assert.Equal(0, Y("LocalMenuGroup/PauseMenu"));
		// Pausing brings PauseMenu to y 0 and removes _GUI, and right input while paused is
		// answered with output containing hidden.
		Assert.Null(Find("_GUI"));
		Assert.Contains("hidden", Run("right 1"));
		Run("tap Resumebtn");
		// Resume does not unpause at once: the game stays paused through the countdown and plays
		// again within 3 s.
		Assert.True(Paused);
		Run("wait 3");
		Assert.False(Paused);
		Run("right 2", "pause", "tap PlayAgainBtn", "wait 0.5");
		// PlayAgainBtn returns the ball to within one unit of x 2. MenuBtn, and back inside a
		// level, both lead to MainGamePlay.
		Assert.Equal(2, Ball.x, 1);
		Run("pause", "tap MenuBtn");
		Assert.Equal("MainGamePlay", Loop.scene);
		Level(0);
		Run("back");
		Assert.Equal("MainGamePlay", Loop.scene);
	}

	[Fact]
	public void DeathsLivesRespawnAndGameOver()
	{
		Level(0);
		Run("right 1", "touch DeathZone", "wait 1");
		// A level starts with 4 lives, so one death leaves 3, and the ball respawns at x 2 with
		// Roller active.
		Assert.Equal(3, Lives);
		Assert.Equal(2, Ball.x);
		Assert.True(Find("Roller").activeSelf);
		Run("touch DeathZone", "wait 1", "touch DeathZone", "wait 1");
		// After three deaths GameOverMenu is still at y 1000. The fourth death brings it to y 0,
		// and Roller can no longer be found.
		Assert.Equal(1000, Y("LocalMenuGroup/GameOverMenu"));
		Run("touch DeathZone");
		Assert.Equal(0, Y("LocalMenuGroup/GameOverMenu"));
		Assert.False(Find("Roller"));
		Run("tap GameOverMenu/Buttons/BackBtn");
		Assert.Equal("MainGamePlay", Loop.scene);
	}

	[Fact]
	public void CheckpointsSaveTheRespawnPointAndUnlock()
	{
		Level(0);
		Run("touch Mark03/Finish");
		// Touching a checkpoint's Finish shows its GreenArrow. Leaving Mark03/Finish makes the
		// next respawn use x 62 and saves 3, and leaving Mark15/Finish moves on to IndustrialZone
		// with 15 saved.
		Assert.True(Find("Mark03/Finish/GreenArrow").activeSelf);
		Run("leave Mark03/Finish", "touch DeathZone", "wait 1");
		Assert.Equal(62, Ball.x);
		Assert.Equal(3, PlayerPrefs.GetInt("PlayerCurrentLevel"));
		Run("leave Mark15/Finish");
		Assert.Equal("IndustrialZone", Loop.scene);
		Assert.Equal(15, PlayerPrefs.GetInt("PlayerCurrentLevel"));
	}

	[Fact]
	public void CoinsAddFiftyOnTheHud()
	{
		Level(0);
		Run("touch Coin");
		// Each coin adds 50: the HUD reads 50 after one coin, and CurrencyCollected is 100 after
		// two.
		Assert.Equal("50", Get<UnityEngine.UI.Text>("HUD_Currency_Text").text);
		Assert.Equal(2, Find("PFHandlesGroup").transform.childCount);
		Run("touch Coin");
		Assert.Equal(100, PlayerPrefs.GetInt("CurrencyCollected"));
	}

	[Fact]
	public void EnemiesPatrolAreCrushedAndKill()
	{
		Level(0);
		var enemy = Find("Enemy").transform;
		var x = enemy.position.x;
		Run("wait 1");
		// The enemy moves without input within a second. DieSwitch leaves EnemyGroup with one
		// child, and KilSwitch costs a life, from 4 to 3.
		Assert.NotEqual(x, enemy.position.x);
		Run("touch DieSwitch");
		Assert.Equal(1, Find("EnemyGroup").transform.childCount);
		Run("touch KilSwitch");
		Assert.Equal(3, Lives);
		// A level whose one prefab is the enemy places its enemies, and again on play again.
		Capture(() => {
			Host.Start(null);
			SceneManager.LoadScene("VillageZone");
			Loop.Step();
		});
		var manager = Get<GameManager>("GameManager");
		// gPrefabs is cut down to its first entry before the first wait, so both the first
		// placement and the rebuild on play again draw from that one entry, and EnemyGroup must
		// end with 2 children.
		manager.gPrefabs = new[] { manager.gPrefabs[0] };
		Run("wait 1", "pause", "tap PlayAgainBtn", "wait 0.5");
		Assert.Equal(2, Find("EnemyGroup").transform.childCount);
	}

	[Fact]
	public void TntBoxes()
	{
		Level(2);
		// A second touch within the countdown starts no second one, for either box.
		Run("touch TNTPrefab", "wait 0.5", "touch TNTPrefab", "wait 1.2");
		var tnt = Find("TNTPrefab");
		// 1.7 s after the first touch the box is on layer 10 and exactly one unparented KillEffect
		// exists. Two seconds later the box is back on layer 9 and Lives is still 4.
		Assert.Equal(10, tnt.layer);
		Assert.Equal(1, Effects);
		Run("wait 2");
		Assert.Equal(9, tnt.layer);
		Assert.Equal(4, Lives);
		// The Crate, also touched twice, costs one life (4 to 3) and is gone after the wait.
		Run("touch Crate", "wait 0.5", "touch Crate", "wait 3");
		Assert.Equal(3, Lives);
		Assert.Null(Find("Crate"));
	}

	[Fact]
	public void ObstaclesAreShownPerLevel()
	{
		Level(0);
		// Level 0 shows obstacles 00 and 01. Leaving Mark03 and then Mark01 shows 01 and 02, so
		// the pair follows the checkpoint left last, not the highest one.
		Assert.Equal(new[] { "Obstacle00", "Obstacle01" }, ObstaclesShown);
		Run("leave Mark03/Finish", "leave Mark01/Finish");
		Assert.Equal(new[] { "Obstacle01", "Obstacle02" }, ObstaclesShown);
		// Level 17 in IndustrialZone shows 02 and 03, as 17 less 15, while level 14 shows
		// Obstacle14 alone.
		Level(17, "IndustrialZone");
		Assert.Equal(new[] { "Obstacle02", "Obstacle03" }, ObstaclesShown);
		Level(14);
		Assert.Equal(new[] { "Obstacle14" }, ObstaclesShown);
	}

	[Fact]
	public void WaterCartGearAnimationAndPlayAgain()
	{
		Level(0);
		Run("touch Water");
		// Touching Water raises Roller's mass to 8. Touching Cart makes it non-kinematic, and
		// leaving makes it kinematic again.
		Assert.Equal(8, Get<Rigidbody2D>("Roller").mass);
		Run("touch Cart");
		Assert.False(Get<Rigidbody2D>("Cart").isKinematic);
		Run("leave Cart");
		Assert.True(Get<Rigidbody2D>("Cart").isKinematic);
		// Gear sits at y -10, compared to whole units, with motor speed 100. Windmill's bPlayAnim
		// stays set only while the ball is inside AnimTrigger.
		Assert.Equal(-10, Y("Gear"), 0);
		Assert.Equal(100, Get<HingeJoint2D>("Gear").motor.motorSpeed);
		Run("touch AnimTrigger");
		Assert.True(Get<Animator>("Windmill").GetBool("bPlayAnim"));
		Run("leave AnimTrigger");
		Assert.False(Get<Animator>("Windmill").GetBool("bPlayAnim"));
		// A push by the ball, which the physics stand-in does not give.
		Find("Cart").transform.position = new Vector3(43, 0.5f, 0);
		Run("pause", "tap PlayAgainBtn", "wait 0.5");
		// Play again must put the moved cart back at x 40.
		Assert.Equal(40, Find("Cart").transform.position.x);
	}

	[Fact]
	public void AdsBannerInterstitialLoadedAtTwoShownAtGameOver()
	{
		var output = Level(0);
		// The banner is shown as the level starts, and a single death loads no interstitial. Over
		// the next deaths, the load must be printed before the show at game over.
		Assert.Contains("ad banner shown", output);
		output = Run("touch DeathZone", "wait 1");
		Assert.DoesNotContain("interstitial", output);
		output = Run("touch DeathZone", "wait 1", "touch DeathZone", "wait 1", "touch DeathZone");
		Assert.True(output.IndexOf("ad interstitial loaded") < output.IndexOf("ad interstitial shown"));
	}

	[Fact]
	public void BallControl3D()
	{
		Level(0);
		var ball = new GameObject("Ball3D", typeof(Rigidbody));
		var control = ball.AddComponent<BallControl>();
		var body = ball.GetComponent<Rigidbody>();
		Loop.Step();
		// The stub step gives a 3D Rigidbody no gravity, so these vertical speeds are exact. After
		// one step BallControl has set maxAngularVelocity to 10, and right input gives a negative
		// z spin.
		Assert.Equal(10, body.maxAngularVelocity);
		control.RightInputKey();
		Loop.Step();
		Assert.True(body.angularVelocity.z < 0);
		control.JumpFlag();
		Loop.Step();
		Assert.Equal(2, body.velocity.y);
		// A second jump before any contact leaves the speed at 2. After an OnCollisionStay message
		// the next jump adds 2 again, giving 4.
		control.JumpFlag();
		Loop.Step();
		Assert.Equal(2, body.velocity.y);
		ball.SendMessage("OnCollisionStay", null);
		control.JumpFlag();
		Loop.Step();
		Assert.Equal(4, body.velocity.y);
	}
}
