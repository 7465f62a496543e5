/*
 * Runs the menu scene frame by frame with Play's commands. It checks first-launch defaults, the
 * frames that open and close around a scene change, language choice and reload, the option toggles
 * and their stored values, the menu music, and press and hover feedback. ScreenTests checks layout
 * scaling and the box and button helpers; two of its tests use no scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void FirstLaunchSetsDefaultsOpensFramesAndShowsAnAd()
	{
		Play.Start("Menu");
		Play.Do("wait 60");
		// Reading the language with -1 as the fallback shows the key is actually written as 0, not
		// merely absent.
		Assert.Equal(new[] { 1, 2, 1, 1, 0 }, new[] { PlayerPrefs.GetInt("option1"), PlayerPrefs.GetInt("option2"), PlayerPrefs.GetInt("option3"), PlayerPrefs.GetInt("option4"), PlayerPrefs.GetInt("mylanguage", -1) });
		Assert.Equal("Play_en", Play.Texture("Play"));
		// After 60 frames the frames have opened to x 1 and x -1.
		Assert.Equal(1f, Play.Find("FrameRight").transform.position.x, 3);
		Assert.Equal(-1f, Play.Find("FrameLeft").transform.position.x, 3);
		Assert.Equal(1, GoogleMobileAd.interstitialsShown);
	}

	[Fact]
	public void PlayAndOptionsCloseTheFramesThenLoadTheirScene()
	{
		Play.Start("Menu");
		// Ten frames after Play the frames are still closing and the menu remains; the next scene
		// has loaded by frame 20.
		Play.Do("wait 40", "tap Play", "wait 10");
		Assert.Equal("Menu", Application.loadedLevelName);
		Play.Do("wait 10");
		Assert.Equal("VehicleSelection", Application.loadedLevelName);

		Play.Start("Menu");
		Play.Do("wait 40", "tap Options", "wait 20");
		Assert.Equal("Options", Application.loadedLevelName);
		Play.Do("wait 40", "tap Back", "wait 20");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void ALanguageIsKeptAndTheMenuReloadsWithItsTextures()
	{
		Play.Start("Menu");
		Play.Do("wait 40", "tap Language", "wait 1");
		Assert.Equal(-1, Language.currentLanguage);
		Assert.True(Play.Find<GUITexture>("Border_en").enabled);
		Assert.False(Play.Find<GUITexture>("Border_de").enabled);
		// German is stored as 2 and the reloaded menu uses Play_de. A single Language object shows
		// the reload did not create a copy.
		Play.Do("tap Language_de", "wait 30");
		Assert.Equal(2, PlayerPrefs.GetInt("mylanguage"));
		Assert.Equal("Play_de", Play.Texture("Play"));
		Assert.Single(Engine.Objects, o => o.GetComponent<Language>() != null);
	}

	[Fact]
	public void BackClosesTheLanguagePageWithoutAReload()
	{
		Play.Start("Menu");
		Play.Do("wait 40", "tap Language", "tap Back", "wait 30");
		Assert.False(Play.Find("LanguagePage").activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("mylanguage"));
		// 1 start frame, 40 waited, 4 for the two taps and 30 waited gives 75 frames.
		Assert.Equal(1 + 40 + 4 + 30, Time.frameCount);
		Assert.Equal(0, MainMenu.navigateBackUp);
		Assert.Equal(1f, Play.Find("FrameRight").transform.position.x, 3);
	}

	[Fact]
	public void OptionsFlipBetweenOneAndTwoAndAreKept()
	{
		Play.Start("Menu");
		Play.Do("wait 40", "tap Options", "wait 60");
		Assert.Equal("Tilt_en", Play.Texture("Option1"));
		Play.Do("tap Option1", "tap Option2", "tap Option3", "tap Option4");
		// Starting from the defaults 1, 2, 1, 1, each tap swaps 1 and 2, giving 2, 1, 2, 2. The
		// textures follow, and the values survive leaving and reopening Options.
		Assert.Equal(new[] { 2, 1, 2, 2 }, new[] { 1, 2, 3, 4 }.Select(i => PlayerPrefs.GetInt("option" + i)).ToArray());
		Assert.Equal(new[] { "Touch_en", "Manual_en", "Off_en", "Off_en" }, new[] { 1, 2, 3, 4 }.Select(i => Play.Texture("Option" + i)).ToArray());
		Play.Do("tap Option1", "tap Back", "wait 30", "tap Options", "wait 60");
		Assert.Equal(1, PlayerPrefs.GetInt("option1"));
		Assert.Equal(new[] { "Tilt_en", "Manual_en", "Off_en", "Off_en" }, new[] { 1, 2, 3, 4 }.Select(i => Play.Texture("Option" + i)).ToArray());
		Assert.Equal(0f, Play.Find<AudioSource>("Options").volume);
	}

	[Fact]
	public void APressShrinksAnOptionAndTheReleaseRestoresIt()
	{
		Play.Start("Menu");
		Play.Do("wait 40", "tap Options", "wait 60");
		Rect before = Play.Find<GUITexture>("Option2").pixelInset;
		Play.Do("down 340 200");
		Rect pressed = Play.Find<GUITexture>("Option2").pixelInset;
		// Pressing narrows Option2 and moves its left edge right, so the button shrinks inward.
		// Release restores the exact rectangle.
		Assert.True(pressed.width < before.width && pressed.x > before.x);
		Play.Do("up 340 200");
		Assert.Equal(before, Play.Find<GUITexture>("Option2").pixelInset);
	}

	[Fact]
	public void MenuMusicPlaysStopsInARaceAndFollowsTheMusicOption()
	{
		Play.Start("Menu");
		Play.Do("wait 2");
		AudioSource music = Play.Find<AudioSource>("MusicPlayingScipt");
		Assert.True(music.isPlaying);
		Play.Do("wait 40", "tap Options", "wait 60", "tap Option3", "wait 1");
		Assert.False(music.isPlaying);
		Play.Do("tap Option3", "wait 1");
		Assert.True(music.isPlaying);
		Play.Do("tap Back", "wait 60");
		// Returning to the menu keeps one music object and one live object rather than adding
		// copies.
		Assert.Single(Engine.Objects, o => o.GetComponent<MusicPlayingScipt>() != null);
		Assert.Single(Engine.Objects, o => o.GetComponent<LiveScript>() != null);
		// Setting the flag to game stops the menu music on the next frame.
		MusicPlayingScipt.targetMusicFlag = "game";
		Play.Do("wait 1");
		Assert.False(music.isPlaying);
	}

	[Fact]
	public void ScreenHelpersOnTheMenuAndOptions()
	{
		Play.Start("Menu");
		Play.Do("wait 20");
		Assert.NotEqual(new Vector3(0, 0, 1), Play.Find("Title").transform.localScale);
		Play.Do("wait 40", "down 400 300", "drag 300 300");
		Transform car = Play.Find("MenuCar").transform;
		Assert.True(car.GetComponent<VehicleBase>().speed > 4.9f);
		Assert.NotEqual(Quaternion.identity, car.rotation);
		// The cutoff follows the drag's x position: 300 / 480 = 0.625.
		Assert.Equal(300f / 480f, Play.Find<Renderer>("LifeBar").material.GetFloat("_Cutoff"), 3);
		// 600 frames after release the car has coasted to a speed of about 0.
		Play.Do("up 300 300", "wait 600");
		Assert.Equal(0f, car.GetComponent<VehicleBase>().speed, 1);

		// Dragging onto a flag makes it glow, and dragging off restores its plain texture.
		Play.Do("tap Language", "drag 185 210");
		Assert.Equal("flag_fr_glow", Play.Texture("Language_fr"));
		Play.Do("drag 1 1");
		Assert.Equal("flag_fr", Play.Texture("Language_fr"));

		Play.Do("up 1 1", "tap Back", "tap Options", "wait 60", "down 50 30");
		Assert.Equal("back_glow", Play.Texture("Back"));
	}
}

public class ScreenTests
{
	[Fact]
	public void AdjustGUIScalesTheLayoutToTheScreen()
	{
		Play.Start("Menu");
		Play.Do("wait 40");
		// Changing the screen to 960 by 640 before Options opens makes the new layout scale to
		// that size.
		Screen.width = 960;
		Screen.height = 640;
		Play.Do("tap Options", "wait 40");
		Assert.Equal(new Rect(560, 460, 240, 80), Play.Find<GUITexture>("Option1").pixelInset);
	}

	[Fact]
	public void AKColliderBoxesOverlapUpToTheirTouchingEdges()
	{
		// Size 2, 2, 4 around the centre gives half extents 1, 1, 2. A box at x 2 touches at x 1
		// and counts as colliding, while x 2.01 leaves a 0.01 gap. At z -4.5 the other box spans
		// -6.5 to -2.5, against -2 to 2.
		var box = new AKCollider(new Vector3(0, 0, 0), new Vector3(2, 2, 4));
		Assert.True(box.isCollidingWith(new AKCollider(new Vector3(2, 0, 0), new Vector3(2, 2, 4))));
		Assert.False(box.isCollidingWith(new AKCollider(new Vector3(2.01f, 0, 0), new Vector3(2, 2, 4))));
		Assert.False(box.isCollidingWith(new AKCollider(new Vector3(0, 0, -4.5f), new Vector3(2, 2, 4))));
		// Containment includes the faces, so (-1, 1, 2) on a corner is inside. Points at x -1.5 or
		// z 2.1 are outside.
		Assert.True(box.containsPoint(new Vector3(-1, 1, 2)));
		Assert.False(box.containsPoint(new Vector3(-1.5f, 0, 0)));
		Assert.False(box.containsPoint(new Vector3(0, 0, 2.1f)));
	}

	[Fact]
	public void AKButtonStaysCentredOnItsPositionWhenScaled()
	{
		var prefab = new GameObject("Button");
		prefab.AddComponent<GUITexture>();
		var button = new AKButton(Engine.Prefab(prefab).transform, "play", "play_glow", new Vector2(100, 50));
		button.setScale(new Vector2(2, 2));
		button.setPosition(new Vector2(200, 100));
		// The 128 square inset is centred on (200, 100): 200 - 64 = 136 and 100 - 64 = 36.
		Assert.Equal(new Rect(136, 36, 128, 128), Play.Get<Transform>(button, "self").GetComponent<GUITexture>().pixelInset);
	}
}
