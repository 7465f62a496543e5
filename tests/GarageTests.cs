using System.Linq;
using UnityEngine;
using Xunit;

public class GarageTests
{
	/// <summary>
	/// Uses activeInHierarchy, so an object under a hidden parent also counts as hidden.
	/// </summary>
	static bool Shown(string name) { return Play.Find(name).activeInHierarchy; }

	static int Cash() { return PlayerPrefs.GetInt("availableCash"); }

	[Fact]
	public void BrowsingShowsOneCarItsBarsAndLockAndKeepsTheChoice()
	{
		Play.Garage(0);
		// The first garage visit sets the first-time flag to 2 and owns car 1 from the start.
		Assert.Equal(2, PlayerPrefs.GetInt("firstTimeFlag"));
		Assert.Equal(1, PlayerPrefs.GetInt("vehicleStatus1"));
		Play.Do("tap Next", "wait 1");
		Assert.Equal(new[] { "Car2" }, Engine.Objects.Where(o => o.name.StartsWith("Car") && o.activeSelf).Select(o => o.name).ToArray());
		// The bar is 48 pixels wide, 40 percent of 120. The max line sits at 20 plus 55 percent of
		// 120, which is 86.
		Assert.Equal(120 * 40 / 100f, Play.Find<GUITexture>("SpeedBar").pixelInset.width, 3);
		Assert.Equal(20 + 120 * 55 / 100f, Play.Find<GUITexture>("SpeedMaxLine").pixelInset.x, 3);
		Assert.Equal(2, PlayerPrefs.GetInt("selectedCar"));
		Play.Do("tap Next", "wait 1");
		Assert.True(Shown("Lock"));
		Assert.Contains(Engine.Objects, o => o.activeInHierarchy && o.GetComponent<GUIText>()?.text == "2000");
		// From car 3, two Prevs reach car 1, and the test expects the third Prev to leave car 1
		// selected.
		Play.Do("tap Prev", "tap Prev", "tap Prev", "wait 1");
		Assert.Equal(1, PlayerPrefs.GetInt("selectedCar"));
		Assert.False(Shown("Lock"));

		Play.Do("down 300 200", "drag 250 180");
		Assert.NotEqual(Quaternion.identity, Play.Find("Showroom").transform.rotation);
		Assert.Equal(9f, SmoothFollowCopy.zCor, 3);
	}

	[Fact]
	public void BuyingACarTakesItsPriceAndShowsItsFeatures()
	{
		Play.Garage(10000);
		Play.Do("tap Next", "tap Next", "tap Buy", "wait 1");
		Assert.True(Shown("Alert"));
		Play.Do("tap Confirm", "wait 2");
		// Car 3 costs 2000, so 10000 leaves 8000. Features at y 0 is its shown position.
		Assert.Equal(8000, Cash());
		Assert.Equal(1, PlayerPrefs.GetInt("vehicleStatus3"));
		Assert.False(Shown("Lock"));
		Assert.False(Shown("Alert"));
		Assert.Equal(0f, Play.Find("Features").transform.position.y);

		// Cancel on car 4 spends nothing and leaves the car locked.
		Play.Do("tap Next", "tap Buy", "wait 1", "tap Cancel", "wait 2");
		Assert.False(Shown("Alert"));
		Assert.Equal(8000, Cash());
		Assert.Equal(0, PlayerPrefs.GetInt("vehicleStatus4"));
	}

	[Fact]
	public void WithoutEnoughCashBuyOnlyTicks()
	{
		// 1999 is one short of car 3's 2000, so Buy only plays the tick and no alert opens. An
		// unaffordable paint likewise leaves colour 1 selected.
		Play.Garage(1999);
		Play.Do("tap Next", "tap Next", "tap Buy", "wait 1");
		Assert.False(Shown("Alert"));
		Assert.Equal("tick", Play.Find<AudioSource>("Showroom").lastOneShot.name);
		Assert.Equal(1999, Cash());
		Play.Do("tap Paint6", "wait 1");
		Assert.False(Shown("Alert"));
		Assert.Equal(1, PlayerPrefs.GetInt("selectedColour1"));
	}

	[Fact]
	public void OwnedPaintAndTyresApplyAndOthersAreBought()
	{
		Play.Garage(3000);
		// Paint 2 is already owned, so it applies with no alert. Paint 4 costs 1000, leaving 2000,
		// and tyre 5 takes another 1000, leaving 1000.
		Play.Do("tap Paint2", "wait 2");
		Assert.Equal("car1_paint2", Play.Find<Renderer>("Car1").material.mainTexture.name);
		Assert.Equal(2, PlayerPrefs.GetInt("selectedColour1"));
		Play.Do("tap Paint4", "wait 1");
		Assert.True(Shown("Alert"));
		Play.Do("tap Confirm", "wait 2");
		Assert.Equal(2000, Cash());
		Assert.Equal(1, PlayerPrefs.GetInt("paintStatus1_4"));
		Assert.Equal("car1_paint4", Play.Find<Renderer>("Car1").material.mainTexture.name);

		Play.Do("tap Tyres", "tap Tyre3", "wait 2");
		Assert.Equal("car1_tyre3", Play.Find("Car1").GetComponent<VehicleTextureLinks>().wheels.GetChild(0).GetComponent<Renderer>().material.mainTexture.name);
		Play.Do("tap Tyre5", "wait 1", "tap Confirm", "wait 2");
		Assert.Equal(1000, Cash());
		Assert.Equal(5, PlayerPrefs.GetInt("selectedTyre1"));
	}

	[Fact]
	public void UpgradesAddFiveRaiseThePriceAndStopAtTheMaximum()
	{
		Play.Garage(10000);
		Play.Do("tap Upgrade", "wait 1");
		// The speed upgrade costs 500, 1000 and 1500, which is 3000 in all. After the third, a
		// price of -1 marks the maximum: the button glows and no alert opens.
		foreach (int price in new[] { 500, 1000, 1500 })
		{
			Assert.Equal(price, VehicleDisplayRotation.upgradePrice[1]);
			Play.Do("tap UpgradeSpeed", "wait 1", "tap Confirm", "wait 2");
		}
		Assert.Equal(10000 - 3000, Cash());
		Assert.Equal(50, PlayerPrefs.GetInt("speedPercernt1"));
		Assert.Equal(-1, VehicleDisplayRotation.upgradePrice[1]);
		Assert.Equal("upgradespeed_glow", Play.Texture("UpgradeSpeed"));
		Play.Do("tap UpgradeSpeed", "wait 1");
		Assert.False(Shown("Alert"));
		// The entry at index 2 stays at 500.
		Assert.Equal(500, VehicleDisplayRotation.upgradePrice[2]);
	}

	[Fact]
	public void UnlockAllIsUnpaidUnlessTheStorePaysAndRestores()
	{
		Play.Garage(0);
		Play.Do("tap UnlockAll", "wait 1");
		Assert.False(Shown("HideBg"));
		Assert.Equal(0, PlayerPrefs.GetInt("vehicleStatus3"));
		Play.Do("tap Restore", "wait 1");
		Assert.Equal(0, PlayerPrefs.GetInt("vehicleStatus8"));

		Billing.SetPaid(true);
		Play.Do("tap UnlockAll", "wait 1");
		// Range(3, 6) covers cars 3 to 8. Car 2, the login car, stays locked.
		Assert.All(Enumerable.Range(3, 6), i => Assert.Equal(1, PlayerPrefs.GetInt("vehicleStatus" + i)));
		Assert.Equal(0, PlayerPrefs.GetInt("vehicleStatus2"));

		Play.Garage(0);
		Billing.SetPaid(true);
		Billing.Purchase("unlockall");
		Play.Do("tap Restore", "wait 1");
		Assert.Equal(1, PlayerPrefs.GetInt("vehicleStatus5"));
	}

	[Fact]
	public void BackShopAndPlayLoadTheirScenes()
	{
		Play.Garage(0);
		Play.Do("tap Back", "wait 20");
		Assert.Equal("Menu", Application.loadedLevelName);
		Play.Garage(0);
		Play.Do("tap Shop", "wait 20");
		Assert.Equal("Shop", Application.loadedLevelName);
		Play.Garage(0);
		// There is no wait here, because the tap alone already sets the race scene's name.
		Play.Do("tap PlayRace");
		Assert.StartsWith("GamePlay_", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("selectedTheme"));
	}

	[Fact]
	public void TheFacebookCarUnlocksOnLogin()
	{
		Play.Garage(0);
		Play.Do("tap Next", "wait 1");
		Assert.True(Shown("Lock"));
		// Car 2's Buy button is the Facebook login button.
		Assert.Equal("facebookLogin", Play.Texture("Buy"));
		Play.Do("tap Buy", "wait 2");
		Assert.True(FacebookInterface.isLoggedIn);
		Assert.False(Shown("Lock"));
		Assert.Equal(0f, Play.Find("Features").transform.position.y);
	}
}
