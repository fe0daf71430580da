/*
 * Opens the shop from a paused action run and checks banking of coins, stepping through items,
 * buying, selecting and how bought decorations show. OpenShop starts with the given prefs, sets
 * the run's coins, runs a frame, then clicks Pause and MoneyMoney; results come from the drawn GUI
 * and saved prefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
	/// <summary>
	/// Items in the order &gt;&gt;&gt; steps through them, with Prices at the same index; the two
	/// zero prices are the default planet and ship.
	/// </summary>
	static readonly string[] Items = { "Dark Moon", "Duck", "Duck Secondary Guns", "Green Planet", "Green Planet Airplane", "Green Planet Boat",
		"Green Planet Clouds", "Green Planet Clouds_2", "Green Planet Hot_Air_Balloon", "Green Planet Kame_s_House_1", "SacMan",
		"SacMan Secondary Guns", "Star Ship", "Star Ship Secondary Guns", "The Moon", "White Ship", "White Ship Secondary Guns" };
	static readonly int[] Prices = { 250000, 86500, 6000, 0, 2500, 1400, 1800, 2100, 1800, 1800, 99990, 5010, 65000, 2500, 99999, 0, 3600 };

	static void OpenShop(string prefs, int runCoins)
	{
		Play.Start(Play.Played + prefs);
		World.Coins = runCoins;
		Play.Do("frames 1", "click Pause", "click MoneyMoney");
	}

	static string Item()
	{
		// The item panel is the one drawn label with a line break: the name, a newline, then the
		// description.
		return GUI.Drawn.Find(d => d.Label.Contains("\n")).Label;
	}

	static void Step(string button, int times)
	{
		Play.Do(Enumerable.Repeat("click " + button, times).ToArray());
	}

	[Fact]
	public void TheShopBanksTheRunsCoinsAndStepsThroughAllItemsBothWays()
	{
		// Opening the shop banks the run: 1000 saved plus 30 run coins gives 1030.
		OpenShop("int\tCoins\t1000\n", 30);
		string screen = Play.Do("screen");
		Assert.Contains("scene Shopping", screen);
		Assert.Contains("Alien Money In Account :1030", screen);
		Assert.Equal("Dark Moon\nA moon with Purple trees and Yellow Leaves.", Item());
		// Eighteen steps pass every item and wrap from the last back to Dark Moon; a price shows
		// only while its item is not owned.
		for (int i = 0; i <= 17; i++)
		{
			Assert.StartsWith(Items[i % 17] + "\n", Item());
			Assert.Equal(PlayerPrefs.GetInt(Items[i % 17]) != 1, Play.Do("screen").Contains("text \"" + Prices[i % 17] + "\""));
			Step(">>>", 1);
		}
		// After the loop the shop is on index 1, Duck, so two steps back wrap round to index 16,
		// and sixteen more reach index 0.
		Step("<<<", 2);
		Assert.StartsWith("White Ship Secondary Guns\nThe duo Cannons", Item());
		Step("<<<", 16);
		Assert.StartsWith("Dark Moon\n", Item());
	}

	[Fact]
	public void BuyingTakesThePriceAndOwnsTheItemOrSaysYoureBroke()
	{
		OpenShop("int\tCoins\t3000\n", 0);
		Play.Do("click Buy");
		Assert.Contains("text \"Not Enough Coins. You're Broke\" red", Play.Do("screen"));
		Assert.Contains("Not Enough Coins", Play.Do("frames 240", "screen"));
		Assert.DoesNotContain("Not Enough Coins", Play.Do("frames 20", "screen"));
		Assert.Equal(3000, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(0, PlayerPrefs.GetInt("Dark Moon"));

		// Five steps reach Green Planet Boat at 1400, which 3000 covers, leaving 1600 saved.
		Step(">>>", 5);
		Play.Do("click Buy");
		Assert.Equal(1600, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("Green Planet Boat"));
		string screen = Play.Do("screen");
		Assert.DoesNotContain("Buy This Awesomeness", screen);
		Assert.DoesNotContain("\"1400\"", screen);
		Assert.Contains("Alien Money In Account :1600", screen);
	}

	[Fact]
	public void AnOwnedSatelliteOrPlanetCanBeSelectedForTheNextRun()
	{
		// Dark Moon, the first item, is not owned, so no Select shows; one step reaches Duck and
		// thirteen more reach The Moon at index 14.
		OpenShop("int\tDuck\t1\nint\tThe Moon\t1\n", 0);
		Assert.DoesNotContain("\"Select\"", Play.Do("screen"));
		Step(">>>", 1);
		Assert.Contains("Duck Selected", Play.Do("click Select", "screen"));
		Step(">>>", 13);
		Assert.StartsWith("The Moon\n", Item());
		Play.Do("click Select", "click Back To Game", "frames 1");
		Assert.NotNull(Play.Find("Duck(Clone)"));
		Assert.NotNull(Play.Find("The Moon(Clone)"));
		Assert.Null(Play.Find("White Ship(Clone)"));
	}

	[Fact]
	public void BoughtDecorationsShowOnTheGreenPlanetAndOrbitersCircleIt()
	{
		OpenShop("int\tCoins\t5000\n", 0);
		// Five steps buy the Boat at 1400, and three more the Hot_Air_Balloon at 1800; the other
		// decorations stay hidden.
		Step(">>>", 5);
		Play.Do("click Buy");
		Step(">>>", 3);
		Play.Do("click Buy", "click Back To Game", "frames 1");
		Transform planet = Play.Find("Green Planet(Clone)").transform;
		foreach (string decoration in new[] { "Airplane", "Clouds", "Kame_s_House_1", "Clouds_2" })
		{
			Assert.False(planet.FindChild(decoration).gameObject.activeSelf);
		}
		Transform boat = planet.FindChild("Boat"), balloon = planet.FindChild("Hot_Air_Balloon");
		Assert.True(boat.gameObject.activeSelf && balloon.gameObject.activeSelf);
		float apart = Vector3.Distance(boat.position, balloon.position), radius = Vector3.Distance(planet.position, balloon.position);
		Play.Do("frames 50");
		Assert.NotEqual(apart, Vector3.Distance(boat.position, balloon.position), 1);
		Assert.Equal(radius, Vector3.Distance(planet.position, balloon.position), 3);
	}

	[Fact]
	public void GoingToTheShopTwiceBanksTheRunsCoinsOnce()
	{
		// Coming back and opening the shop again must not bank the run's 30 twice: 100 + 30 = 130,
		// not 160.
		OpenShop("int\tCoins\t100\n", 30);
		Play.Do("click Back To Game", "frames 1", "click Pause", "click MoneyMoney");
		Assert.Contains("Alien Money In Account :130", Play.Do("screen"));
		Assert.Equal(130, PlayerPrefs.GetInt("Coins"));
	}
}
