/*
 * Drives the theme-selection and shop scenes through scripted taps and waits, then checks saved
 * preferences, active objects, on-screen labels and the loaded scene. Each test opens a scene with
 * Play.Start, passing key/value pairs, and Play.Do runs its steps in the given order.
 * Billing.SetPaid(true) changes the outcome of the second coin-pack purchase.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreTests
{
	/// <summary>
	/// Uses activeInHierarchy, so an object under an inactive parent also counts as hidden.
	/// </summary>
	static bool Shown(string name) { return Play.Find(name).activeInHierarchy; }

	/// <summary>
	/// Needs an exact text match on an active object's GUIText; objects without one yield null and
	/// never match.
	/// </summary>
	static bool Label(string text) { return Engine.Objects.Any(o => o.activeInHierarchy && o.GetComponent<GUIText>()?.text == text); }

	[Fact]
	public void ALockedThemeIsBoughtThenRaced()
	{
		Play.Start("ThemeSelection", false, ("availableCash", 40000), ("themeStatus_1", 1));
		Play.Do("wait 40", "tap Theme2", "wait 1");
		Assert.True(Shown("Alert"));
		Assert.True(Play.Find<GUITexture>("Confirm").enabled);
		// With 40000 cash, paying the shown 35000 leaves the 5000 asserted after Confirm.
		Assert.True(Label("35000"));
		Play.Do("tap Confirm", "wait 2");
		Assert.Equal(1, PlayerPrefs.GetInt("themeStatus_2"));
		Assert.Equal(5000, PlayerPrefs.GetInt("availableCash"));
		Assert.False(Shown("Alert"));
		Assert.False(Label("35000"));
		Assert.Equal("theme2", Play.Texture("Theme2"));
		Play.Do("tap Theme2");
		Assert.Equal(2, PlayerPrefs.GetInt("selectedTheme"));
		Assert.Equal("GamePlay_2", Application.loadedLevelName);
	}

	[Fact]
	public void WithoutEnoughCashAThemeOffersCoinsAndCancelCloses()
	{
		// 89999 cash is too little for theme 4, so the alert shows GetCoins instead of an enabled
		// Confirm.
		Play.Start("ThemeSelection", false, ("availableCash", 89999));
		Play.Do("wait 40", "tap Theme4", "wait 1");
		Assert.False(Play.Find<GUITexture>("Confirm").enabled);
		Assert.True(Play.Find<GUITexture>("GetCoins").enabled);
		Play.Do("tap Cancel", "wait 1");
		Assert.False(Shown("Alert"));
		Assert.Equal(0, PlayerPrefs.GetInt("themeStatus_4"));
		Play.Do("tap Theme4", "wait 1", "tap GetCoins", "wait 20");
		Assert.Equal("Shop", Application.loadedLevelName);

		Play.Start("ThemeSelection");
		Play.Do("wait 40", "tap Back", "wait 20");
		Assert.Equal("VehicleSelection", Application.loadedLevelName);
	}

	[Fact]
	public void ACoinPackIsUnpaidUnlessTheStorePays()
	{
		Play.Start("Shop", false, ("availableCash", 500));
		Play.Do("wait 40");
		Assert.True(Label("100000 - $1.99"));
		Play.Do("tap Pack2", "wait 1");
		// Unpaid, the tap leaves cash at 500 and opens no overlay.
		Assert.Equal(500, PlayerPrefs.GetInt("availableCash"));
		Assert.False(Shown("HideBg"));
		Assert.False(Shown("Alert"));

		Billing.SetPaid(true);
		Play.Do("tap Pack2", "wait 1");
		// Once paid, 500 + 100000 gives 100500, which the label then shows.
		Assert.Equal(100500, PlayerPrefs.GetInt("availableCash"));
		Assert.True(Label("100500"));
		Assert.True(Shown("Alert"));
		Play.Do("tap Ok", "wait 1");
		Assert.False(Shown("Alert"));
		Play.Do("tap Back", "wait 20");
		Assert.Equal("Menu", Application.loadedLevelName);

		Play.Start("Shop");
		Play.Do("wait 40", "tap PlayRace", "wait 20");
		Assert.Equal("VehicleSelection", Application.loadedLevelName);
	}
}
