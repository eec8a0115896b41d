// Each test plays a job through the example's command runner, as a player does.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests
{
	/// <summary>
	/// Index 0 is empty so that Play can pick a scene's menu button as buttons[scene], for scenes 1
	/// to 4.
	/// </summary>
	static readonly string[] buttons = { "", "Level 1 'Easy Stuff!'", "Level 2 'HMMMMMM'", "Level 3 'Uh-Oh!'", "Load Highscores" };

	// A clean start with ann's stored scores, then the menu's button for that scene.
	static Runner Play(int scene, params float[] scores)
	{
		// A null file keeps PlayerPrefs in memory, and the constructor resets the values and the
		// engine, so each test starts with no scores although all this state is static.
		var runner = new Runner(null);
		for (int i = 0; i < scores.Length; i++)
			PlayerPrefs.SetFloat("ann" + i, scores[i]);
		// Each command runs at least one frame, and GUI.typed and GUI.clicked are cleared at its
		// end, so the name and the click land in separate frames.
		runner.Run("type 0 ann");
		runner.Run("click " + buttons[scene]);
		return runner;
	}

	static List<GameObject> Named(string name) => Engine.Scene().Where(g => g.name == name).ToList();

	static GameObject Tank => GameObject.FindGameObjectWithTag("Tank");

	static int Lives => ((tankController)Tank.GetComponent(typeof(tankController))).lifes;

	static float[] Scores => Enumerable.Range(0, 5).Select(i => PlayerPrefs.GetFloat("ann" + i)).ToArray();

	[Fact]
	public void MenuSavesDetailsUnderTheName()
	{
		var runner = new Runner(null);
		runner.Run("type 0 ann");
		runner.Run("type 1 likes tanks");
		runner.Run("click Save Details");
		Assert.Equal("likes tanks", PlayerPrefs.values["ann"]);
	}

	[Fact]
	public void MenuOpensEachSceneWithTheNameAndQuits()
	{
		for (int scene = 1; scene <= 4; scene++)
		{
			Play(scene);
			// Each Play builds a new Runner, so one scene's objects don't carry into the next.
			Assert.Equal(scene, Application.loadedLevel);
			Assert.Equal("ann", storePlayerController.player);
		}
		new Runner(null).Run("click Quit");
		Assert.True(Application.quit);
	}

	[Fact]
	public void HighscoresShowTheNamesScoresAndGoBackToTheMenu()
	{
		var runner = Play(4, 540, 300);
		Assert.Contains("ann's Highscores : \nScore 0 : 540\n \nScore 1 : 300\n \nScore 2 : 0", runner.screen);
		Assert.Contains("Score 4 : 0", runner.screen);
		runner.Run("click Go to Menu");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Contains("field 0: ann", runner.screen);
	}

	[Fact]
	public void LevelThreeBuildsWallsCloudsMinesAndPlanes()
	{
		var runner = Play(3);
		var walls = Named("wall(Clone)").Select(g => g.transform.position.x).ToList();
		Assert.Equal(15, walls.Count);
		Assert.All(walls, x => Assert.InRange(x, -270, 300));
		Assert.NotEmpty(Named("cloud(Clone)"));
		Assert.All(Named("cloud(Clone)"), g => Assert.Equal(7, g.transform.position.y));
		Assert.Equal(walls.Take(5).Select(x => x + 2), Named("mine(Clone)").Select(g => g.transform.position.x));
		// wait 1 is Frames(1) = 1 / 0.02 = 50 frames: 49 in the loop and the one that Run always
		// adds.
		runner.Run("wait 1");
		// Vector3 prints whole coordinates without decimals, so the text compares exactly.
		Assert.Equal("(306, 6, 0)", Named("plane(Clone)").Single().transform.position.ToString());
		runner.Run("wait 4");
		Assert.Equal(2, Named("plane(Clone)").Count);
	}

	[Theory]
	[InlineData(1, 5, -71, 0, 537)]
	[InlineData(2, 10, -149, 1, 1074)]
	[InlineData(3, 15, -299, 1, 1611)]
	public void EachLevelSetsWallsFloorPlanesAndScoreFactor(int level, int walls, float tankX, int planes, float score)
	{
		var runner = Play(level);
		Assert.Equal(walls, Named("wall(Clone)").Count);
		Assert.Equal(tankX, Tank.transform.position.x);
		runner.Run("wait 1");
		Assert.Equal(planes, Named("plane(Clone)").Count);
		runner.Run("move Tank 300 -9 0");
		// In each row the expected score is 537 times the level: 537, 1074, 1611.
		Assert.Equal(score, Scores[0], 0.1);
	}

	[Fact]
	public void LevelShowsLivesAndAFallingClock()
	{
		var runner = Play(1);
		Assert.Equal("ann's lives : 3\nTime Left: 180\nESC = Quit to Menu\nlifes : 3", runner.screen);
		runner.Run("wait 1");
		// After the 50 frames of wait 1, the clock has dropped by one second.
		Assert.Contains("Time Left: 179\n", runner.screen);
	}

	[Fact]
	public void EscapeAndTheTimeOutReturnToTheMenu()
	{
		Play(1).Run("press escape");
		Assert.Equal(0, Application.loadedLevel);
		// wait 180 runs Frames(180) = 9000 frames.
		Play(1).Run("wait 180");
		Assert.Equal(0, Application.loadedLevel);
		// new float[5] is five zeros, which GetFloat also gives for unset keys, so this checks
		// that nothing was saved.
		Assert.Equal(new float[5], Scores);
	}

	[Fact]
	public void TankDrivesAtItsSpeedAndIsHeldAtTheFloorsBegin()
	{
		var runner = Play(1);
		runner.Run("axis Horizontal 1");
		runner.Run("wait 1");
		// 51 frames ran, one for the axis command and 50 for wait 1, so -60.8 is -71 + 51 × 0.02 ×
		// speed 10.
		Assert.Equal(-60.8f, Tank.transform.position.x, 0.01f);
		runner.Run("axis Horizontal -1");
		runner.Run("wait 2");
		Assert.InRange(Tank.transform.position.x, -72, -71);
	}

	[Fact]
	public void LevelEndJoinsTheScoreToTheTopFive()
	{
		Play(1, 500, 400, 300, 200, 100).Run("move Tank 72 -9 0");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(new float[] { 540, 500, 400, 300, 200 }, Scores);
		Play(1, 1000, 900, 800, 700, 600).Run("move Tank 72 -9 0");
		Assert.Equal(new float[] { 1000, 900, 800, 700, 600 }, Scores);
	}

	[Fact]
	public void NoLivesLeftReturnsToTheMenuWithNothingSaved()
	{
		var runner = Play(1);
		for (int i = 0; i < 3; i++)
			runner.Run("hit Tank Wall");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(new float[5], Scores);
	}

	[Fact]
	public void WallAndMineHitsCostTheTankALife()
	{
		var runner = Play(3);
		runner.Run("hit Tank Wall");
		Assert.Equal(2, Lives);
		runner.Run("hit Tank Mine");
		Assert.Equal(1, Lives);
		// The mine that was hit is gone, leaving 4 of the 5.
		Assert.Equal(4, Named("mine(Clone)").Count);
	}

	[Fact]
	public void BarrelFiresWithTheChargeAndThenStartsAgainFromZero()
	{
		var runner = Play(1);
		runner.Run("press space");
		runner.Run("wait 1");
		runner.Run("release space");
		var shot = (Rigidbody)Named("projectile(Clone)").Single().GetComponent(typeof(Rigidbody));
		Assert.Equal(5100, shot.force.x, 1);
		Assert.Equal(-71, shot.transform.position.x);
		runner.Run("wait 0.1");
		runner.Run("press space");
		runner.Run("release space");
		// The second projectile is at index 1, because Copy appends each clone to Engine.objects
		// and Named keeps that order.
		Assert.Equal(100, ((Rigidbody)Named("projectile(Clone)")[1].GetComponent(typeof(Rigidbody))).force.x, 1);
	}

	[Fact]
	public void ProjectileHitsRemoveItAndWallsAndMines()
	{
		var runner = Play(3);
		void Fire(string target)
		{
			runner.Run("press space");
			runner.Run("release space");
			runner.Run("hit projectile(Clone) " + target);
			Assert.Empty(Named("projectile(Clone)"));
		}
		Fire("Floor");
		Fire("Wall");
		Assert.Equal(15, Named("wall(Clone)").Count);
		runner.Run("wait 1");
		// The hit wall is not gone right after the hit; it is gone once wait 1 has run its frames.
		Assert.Equal(14, Named("wall(Clone)").Count);
		Fire("Wall");
		runner.Run("hit Wall Wall");
		runner.Run("hide wall(Clone)");
		runner.Run("hit Wall Wall");
		runner.Run("wait 1");
		Assert.Equal(11, Named("wall(Clone)").Count);
		Fire("Mine");
		Assert.Equal(4, Named("mine(Clone)").Count);
	}

	[Fact]
	public void PlanesFlyLeftAndDropABombEachSecond()
	{
		var runner = Play(2);
		runner.Run("wait 1");
		runner.Run("wait 2.1");
		Assert.Equal(114, Named("plane(Clone)").Single().transform.position.x, 0.01);
		Assert.Equal(2, Named("bomb(Clone)").Count);
	}

	[Fact]
	public void BombsChangeMaterialAndBurstTakingOneLifeOnce()
	{
		var runner = Play(2);
		runner.Run("wait 2.1");
		runner.Run("move bomb(Clone) 0 2 0");
		var bomb = Named("bomb(Clone)").Single();
		// Component.renderer looks up the Renderer on the bomb's own object.
		Assert.Equal("bomb2", bomb.transform.renderer.material.name);
		runner.Run("move bomb(Clone) 0 5 0");
		runner.Run("hit bomb(Clone) Tank");
		Assert.Equal(("Explosion", "explosion", 2), (bomb.tag, bomb.transform.renderer.material.mainTexture.name, Lives));
		runner.Run("hit Explosion Tank");
		Assert.Equal(2, Lives);
		runner.Run("wait 0.5");
		// wait 0.5 is Frames(0.5) = 25 frames, plus the one that Run adds.
		Assert.DoesNotContain(bomb, Engine.Scene());
	}

	[Fact]
	public void WallsPlanesBombsAndProjectilesGoWhenOutOfView()
	{
		var runner = Play(2);
		runner.Run("wait 2.1");
		runner.Run("press space");
		runner.Run("release space");
		foreach (var name in new[] { "wall(Clone)", "plane(Clone)", "bomb(Clone)", "projectile(Clone)" })
		{
			// hide sends OnBecameInvisible only to the first object with that name, so each count
			// should drop by exactly one.
			int before = Named(name).Count;
			runner.Run("hide " + name);
			Assert.Equal(before - 1, Named(name).Count);
		}
	}

	[Fact]
	public void PlayerStoreOutlivesSceneLoads()
	{
		var runner = new Runner(null);
		var store = GameObject.FindGameObjectWithTag("PlayerStore");
		runner.Run("click " + buttons[1]);
		// Engine.Load removes only scene objects not marked kept, so the store stays while the
		// menu is removed.
		Assert.Contains(store, Engine.Scene());
		Assert.Empty(Named("Menu"));
	}
}
