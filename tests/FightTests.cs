/*
 * Drives whole runs from a fresh start and checks the satellite's gun and heat, enemy waves,
 * damage to the planet, coin pay, death and restart, the HUD and the pause menu. Each test first
 * calls Play.Start with its prefs lines, then feeds text commands through Play.Do and reads scene
 * objects, GUI.Drawn and the saved prefs. Play.Played marks the tutorial done, so a frame later
 * the run is in the action scene.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class FightTests
{
	static float Heat()
	{
		// The heat bar is drawn with a negative height, so negating it gives the heat.
		return -GUI.Drawn.Find(d => d.Label == "Over Heat Bar").Position.height;
	}

	static void Mode(string mode)
	{
		// Switches mode from the pause menu, then returns to the run.
		Play.Do("click Pause", "click " + mode, "click Get back");
	}

	[Fact]
	public void TheSatelliteAimsFiresAndOverheatsWhileTheMouseIsHeld()
	{
		Play.Start(Play.Played);
		Play.Do("frames 1");
		Mode("Easy");
		Play.Do("hold 700 300 100");
		GameObject ship = Play.Find("White Ship(Clone)");
		// Held at 700,300, the ship must face the world point 40, 0.52, 10, within 0.01 between
		// unit vectors.
		Vector3 aim = new Vector3(40, 0.52f, 10) - ship.transform.position;
		Assert.True(Vector3.Distance(ship.transform.forward, aim.normalized) < 0.01f);
		Assert.True(Play.All("Bullet(Clone)").Count > 40);
		float heat = Heat();
		Assert.InRange(heat, 60, 70);

		Play.Do("hold 700 300 100");
		heat = Heat();
		// Another 100 held frames cap the heat near 100, and 20 more held frames add nothing.
		Assert.InRange(heat, 100, 100.7f);
		Play.Do("hold 700 300 20");
		Assert.Equal(heat, Heat());

		Play.Do("frames 50");
		// Released, it cools 0.85 a frame: 50 frames take off 42.5, checked to one decimal place.
		Assert.Equal(heat - 50 * 0.85f, Heat(), 1);
	}

	[Fact]
	public void SecondaryGunsFireASecondBarrelOnlyWhenBought()
	{
		Play.Start(Play.Played);
		Play.Do("hold 700 300 10");
		Assert.False(Play.Find("Guns_2").activeSelf);
		int single = Play.All("Bullet(Clone)").Count;
		Assert.Equal(9, single);

		// An int 1 under an item's name marks it bought, so here the secondary guns add a second
		// barrel and twice as many bullets.
		Play.Start(Play.Played + "int\tWhite Ship Secondary Guns\t1\n");
		Play.Do("hold 700 300 10");
		Assert.True(Play.Find("Guns_2").activeSelf);
		Assert.Equal(2 * single, Play.All("Bullet(Clone)").Count);
	}

	[Fact]
	public void SacManBulletsGetRandomColours()
	{
		// A Satellite string pref picks SacMan; 30 held frames give 29 bullets, which must not all
		// be one colour.
		Play.Start(Play.Played + "string\tSatellite\tSacMan\n");
		Play.Do("hold 20 580 30");
		List<GameObject> bullets = Play.All("SacMan Bullet(Clone)");
		Assert.Equal(29, bullets.Count);
		Assert.True(bullets.Select(b => b.renderer.material.color).Distinct().Count() > 1);
	}

	[Fact]
	public void WavesOfFiveNEnemiesComeFasterAndTougherFromTheEdgesAtThePlanet()
	{
		Play.Start(Play.Played);
		Play.Do("frames 1");
		Vector3 planet = Play.Find("Green Planet(Clone)").transform.position;
		List<int> spawned = new List<int>(), waves = new List<int>();
		List<GameObject> seen = new List<GameObject>();
		for (int frame = 0; frame < 900; frame++)
		{
			Play.Do("frames 1");
			foreach (GameObject enemy in Engine.Objects.Where(g => (g.name == "Assault(Clone)" || g.name == "Ranger(Clone)") && !seen.Contains(g)).ToList())
			{
				Vector3 at = enemy.transform.position;
				// Each enemy is checked on the frame it appears, at a side edge x = ±30 or the far
				// edge z = 50. Its velocity is read a frame later, which frame++ counts.
				Assert.True(System.Math.Abs(at.x) == 30 || at.z == 50);
				Play.Do("frames 1");
				frame++;
				Vector3 velocity = enemy.rigidbody.velocity;
				Assert.Equal(4, velocity.magnitude, 3);
				Assert.True(Vector3.Distance(velocity.normalized, (planet - at).normalized) < 0.01f);
				EnemyAssault assault = enemy.GetComponent<EnemyAssault>();
				// The wave is taken from health, which is 300 plus two a wave for an Assault and
				// 200 plus two for a Ranger, so an Assault at 304 is in wave 2.
				waves.Add(assault != null ? (int)(assault.health - 300) / 2 : (int)(enemy.GetComponent<EnemyRanger>().health - 200) / 2);
				spawned.Add(frame);
				seen.Add(enemy);
				if (seen.Count == 5)
				{
					Assert.Contains("Wave : 2", Play.Do("screen"));
				}
			}
		}
		// Wave n brings 5n enemies: five in wave 1, then ten in wave 2, and the HUD shows wave 2
		// once the fifth is seen.
		Assert.Equal(Enumerable.Repeat(1, 5).Concat(Enumerable.Repeat(2, 10)), waves.Take(15));
		// Gaps 0 to 3 fall in wave 1 and gaps 5 to 13 in wave 2, skipping gap 4 between the waves;
		// every wave 2 gap must be shorter than any wave 1 gap.
		int[] gaps = spawned.Zip(spawned.Skip(1), (a, b) => b - a).ToArray();
		Assert.True(gaps.Skip(5).Take(9).Max() < gaps.Take(4).Min());
	}

	[Fact]
	public void AnAlienShotDownPaysCoinsAndOneThatRamsThePlanetTakesFiftyAndPaysNothing()
	{
		// Without prefs the tutorial runs; eight clicks send its alien, which rams the planet from
		// 800 to 750 and pays nothing.
		Play.Start();
		Play.Do(Enumerable.Repeat("click 20 580", 8).ToArray());
		Play.Do("frames 700");
		Assert.Equal(750, Play.Health());
		Assert.Equal(0, World.Coins);

		Play.Start();
		Play.Do(Enumerable.Repeat("click 20 580", 8).ToArray());
		// Held on, the alien is shot down instead; the screen dump writes the tab between coins
		// and wave as a backslash and t.
		Play.Do("frames 250", "hold 402 225 150", "frames 100");
		Assert.Equal("Action", Application.loadedLevelName);
		Assert.InRange(World.Coins, 10, 29);
		Assert.Contains("text \"" + World.Coins + "\\tWave : 1\"", Play.Do("screen"));
	}

	/// <summary>
	/// Spawns a Ranger prefab at the given offset from the planet point, sent at it at speed 4.
	/// </summary>
	static void Ranger(Vector3 fromPlanet)
	{
		World world = Play.Find("World").GetComponent<World>();
		GameObject ranger = (GameObject)Object.Instantiate(Play.Find("World").GetComponent<EnemyGenerator>().Ranger, world.planetPoint + fromPlanet, Quaternion.identity);
		ranger.GetComponent<EnemyRanger>().GoTo = world.planetPoint;
		ranger.GetComponent<EnemyRanger>().speed = 4;
	}

	[Fact]
	public void ARangerInRangeFiresItsLaserEveryThreeSecondsAndRamsThePlanet()
	{
		Play.Start(Play.Played);
		Play.Do("frames 1");
		Ranger(new Vector3(0, 0, 24.5f));
		Play.Do("frames 2");
		GameObject laser = Play.Find("Laser(Clone)");
		int shots = 1;
		bool wasActive = true;
		for (int frame = 0; frame < 240; frame++)
		{
			Play.Do("frames 1");
			// A shot counts when the laser goes from inactive to active; the first is the one
			// already live two frames after spawning.
			shots += laser.activeSelf && !wasActive ? 1 : 0;
			wasActive = laser.activeSelf;
			if (frame == 160)
			{
				// Each laser hit takes 50: one has landed by frame 160 and two by the end.
				Assert.Equal(750, Play.Health());
			}
		}
		Assert.Equal(2, shots);
		Assert.Equal(700, Play.Health());

		Ranger(new Vector3(3, 0, 0));
		Play.Do("frames 40");
		Assert.Equal(600, Play.Health());
	}

	[Fact]
	public void ThePlayersBulletsHurtThePlanetOnlyInHardMode()
	{
		Play.Start(Play.Played);
		Play.Do("frames 1");
		Mode("Easy");
		Play.Do("hold 403 400 30");
		Assert.Equal(800, Play.Health());
		Mode("Hard");
		Play.Do("hold 403 400 30");
		Assert.True(Play.Health() < 800);
	}

	[Fact]
	public void ThePlanetDiesOnceBelowZeroAndTheMenuRestartsTheRun()
	{
		// Saved coins are 100 and the run's 40 are set before death, so banking gives 140.
		Play.Start(Play.Played + "int\tCoins\t100\n");
		Play.Do("frames 100");
		Mode("Hard");
		World.Coins = 40;
		Play.Do("hold 403 400 60");
		Assert.True(Play.Health() < 0);
		string screen = Play.Do("screen");
		Assert.Contains("Oh you poor kid. Better luck next time. Your Highest Score 2", screen);
		Assert.Equal(140, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(2, Mathf.FloorToInt(PlayerPrefs.GetFloat("HighScore")));
		// Once dead, holding adds neither heat nor active bullets, and Get back restarts with
		// score, coins and wave cleared and the planet at 800.
		int bullets = Play.All("Bullet(Clone)").Count(b => b.activeSelf);
		float heat = Heat();
		Play.Do("hold 403 400 30");
		Assert.Equal(heat, Heat());
		Assert.Equal(bullets, Play.All("Bullet(Clone)").Count(b => b.activeSelf));

		Play.Do("click Get back");
		screen = Play.Do("screen");
		Assert.Contains("\"Score: 0\"", screen);
		Assert.Contains("\"0\\tWave : 1\"", screen);
		Assert.DoesNotContain("Oh you poor kid", screen);
		Assert.Equal(800, Play.Health());
	}

	[Fact]
	public void TheHudShowsCoinsWaveTheFlooredScoreAndThePauseIcon()
	{
		Play.Start(Play.Played);
		World.Coins = 12;
		string screen = Play.Do("frames 74", "screen");
		Assert.Contains("texture \"Alien Coin\"", screen);
		Assert.Contains("text \"12\\tWave : 1\"", screen);
		Assert.Contains("text \"Score: 1\"", screen);
		Assert.Contains("button \"Pause Icon\"", screen);
	}

	[Fact]
	public void PauseStopsTimeUntilResumed()
	{
		Play.Start(Play.Played);
		string screen = Play.Do("frames 100", "click Pause", "screen");
		Assert.Contains("Game is PAUSED", screen);
		Assert.Contains("\" yellow (", screen);
		GameObject enemy = Engine.Objects.Find(g => g.name == "Assault(Clone)" || g.name == "Ranger(Clone)");
		Vector3 ship = Play.Find("White Ship(Clone)").transform.position, alien = enemy.transform.position;
		float score = World.Score;
		Play.Do("frames 50");
		Assert.Equal(score, World.Score);
		Assert.Equal(ship, Play.Find("White Ship(Clone)").transform.position);
		Assert.Equal(alien, enemy.transform.position);
		Assert.Contains("Wave : 1", Play.Do("screen"));

		Play.Do("click Get back", "frames 10");
		Assert.DoesNotContain("Game is PAUSED", Play.Do("screen"));
		Assert.NotEqual(ship, Play.Find("White Ship(Clone)").transform.position);
	}

	[Fact]
	public void TheMenuSwitchesModesShowsCreditsAndQuits()
	{
		Play.Start(Play.Played);
		Play.Do("frames 1", "click Pause");
		string screen = Play.Do("click Hard", "screen");
		Assert.Contains("button \"Hard\" red", screen);
		Assert.Contains("button \"Easy\" white", screen);
		screen = Play.Do("click Easy", "screen");
		Assert.Contains("button \"Easy\" red", screen);
		Assert.Contains("button \"Hard\" white", screen);
		Assert.True(World.Easy && !World.Hard);

		// Check out swaps the pause menu for the credits and Go Back returns to it; after Quit,
		// frames no longer advance Time.time.
		screen = Play.Do("click Check out", "screen");
		Assert.Contains("Music:", screen);
		Assert.DoesNotContain("Game is PAUSED", screen);
		Assert.Contains("Game is PAUSED", Play.Do("click Go Back", "screen"));

		Play.Do("click Is this the END");
		Assert.True(Engine.Quit);
		float time = Time.time;
		Play.Do("frames 10");
		Assert.Equal(time, Time.time);
	}
}
