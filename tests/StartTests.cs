/*
 * Checks the first launch and later starts: the tutorial with no prefs, skipping it for good, the
 * default or saved planet and satellite in the action scene, and coins for a watched video.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void TutorialSendsAnAlienAtMessageEightAndOpensActionOnceItIsGone()
	{
		Play.Start();
		string screen = Play.Do("screen");
		Assert.Contains("scene Tutorial", screen);
		Assert.Contains("Thanks for downloading", screen);
		Assert.Contains("button \"Back To Game\"", screen);
		// The eighth click on the message sends an Assault toward the planet at about 4, with 300
		// health.
		Play.Do(Enumerable.Repeat("click 20 580", 8).ToArray());
		GameObject alien = Play.Find("Assault(Clone)");
		Assert.True(alien.rigidbody.velocity.z < -3.9f);
		Assert.Equal(300, alien.GetComponent<EnemyAssault>().health);

		// Once that alien is gone the tutorial ends and saves Tutorial as 1, so later starts skip
		// it.
		Play.Do("click 20 580", "frames 750");
		Assert.Equal("Action", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("Tutorial"));
		Assert.NotNull(Play.Find("Green Planet(Clone)"));
	}

	[Fact]
	public void BackToGameSkipsTheTutorialForGood()
	{
		Play.Start();
		Play.Do("click Back To Game");
		Assert.Equal("Action", Application.loadedLevelName);
		Assert.Contains("Wave : 1", Play.Do("screen"));
		PlayerPrefs.SetInt("Coins", 30);

		// Restarting from the same prefs file text acts as a new launch: the tutorial stays
		// skipped and the saved 30 coins remain.
		Play.Start(File.ReadAllText(PlayerPrefs.FilePath));
		Play.Do("frames 1");
		Assert.Equal("Action", Application.loadedLevelName);
		Assert.Equal(30, PlayerPrefs.GetInt("Coins"));
	}

	[Fact]
	public void ActionSpawnsTheDefaultPlanetAndShipAndMarksThemOwned()
	{
		Play.Start(Play.Played);
		Play.Do("frames 1");
		Assert.Equal("Action", Application.loadedLevelName);
		Vector3 start = Play.Find("White Ship(Clone)").transform.position;
		Play.Do("frames 50");
		GameObject planet = Play.Find("Green Planet(Clone)"), ship = Play.Find("White Ship(Clone)");
		Assert.NotEqual(start, ship.transform.position);
		// The ship moves yet stays the same distance from the planet, to two places, so it orbits.
		Assert.Equal(Vector3.Distance(start, planet.transform.position), Vector3.Distance(ship.transform.position, planet.transform.position), 2);
		Assert.Equal(1, PlayerPrefs.GetInt("Green Planet"));
		Assert.Equal(1, PlayerPrefs.GetInt("White Ship"));
	}

	[Fact]
	public void ActionSpawnsTheSavedPlanetAndSatellite()
	{
		Play.Start(Play.Played + "string\tPlanet\tDark Moon\nstring\tSatellite\tDuck\n");
		Play.Do("frames 1");
		Assert.NotNull(Play.Find("Dark Moon(Clone)"));
		Assert.NotNull(Play.Find("Duck(Clone)"));
		Assert.Null(Play.Find("Green Planet(Clone)"));
		Assert.Null(Play.Find("White Ship(Clone)"));
	}

	[Fact]
	public void AWatchedVideoAddsTwoHundredSavedCoins()
	{
		Play.Start(Play.Played + "int\tCoins\t50\n");
		// Each 200 Coins click saves 200 more: 50 + 2 × 200 = 450.
		Play.Do("frames 1", "click Pause", "click 200 Coins", "click 200 Coins");
		Assert.Equal(450, PlayerPrefs.GetInt("Coins"));
	}
}
