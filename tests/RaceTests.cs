/*
 * Drives races started by Play.Race. It checks speed, steering and road scrolling, phone controls,
 * the kinds of collision with opponents that Play.Place positions, pausing, and the continue,
 * stats and play-again flow after Play.Crash. Speed is a private field read by reflection. Most
 * checks compare values before and after a set number of frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests
{
	static float Speed(GamePlay game) { return Play.Get<float>(game, "speed"); }

	[Fact]
	public void DrivingAcceleratesBrakesSteersAndScrollsTheRoad()
	{
		GamePlay game = Play.Race();
		// In a race the menu music stops and the race's own music plays.
		Assert.False(Play.Find<AudioSource>("MusicPlayingScipt").isPlaying);
		Assert.True(Play.Get<AudioSource>(game, "backgroungMusic").isPlaying);
		// The road moves to lower z as the car drives, so a smaller z means the car has moved
		// forward.
		float roadZ = Play.Get<Transform>(game, "road_111").position.z;
		Play.Do("axis Vertical 1", "wait 60");
		float fast = Speed(game);
		Assert.True(fast > 0.1f);
		Assert.True(Play.Get<Transform>(game, "road_111").position.z < roadZ);
		// Tail lights are off while accelerating and lit while braking.
		Assert.False(game.player.body.GetComponent<Links>().taleLights.GetComponent<Renderer>().enabled);
		Play.Do("axis Vertical -1", "wait 10");
		Assert.True(Speed(game) < fast);
		Assert.True(game.player.body.GetComponent<Links>().taleLights.GetComponent<Renderer>().enabled);
		Play.Do("axis Vertical 0", "axis Horizontal 1", "wait 200");
		// Holding right for 200 frames stops the car at x 3.4.
		Assert.Equal(3.4f, game.player.body.position.x, 2);

		// Opponents keep to four lane positions, with at most four per lane. A score set directly
		// shows on the label after one frame.
		Assert.All(game.opponents, o => Assert.Contains(o.body.position.x, new[] { -3.5f, -1f, 1f, 3.5f }));
		Assert.All(new[] { 1, 2, 3, 4 }, lane => Assert.True(game.opponents.Count(o => o.track == lane) <= 4));
		GamePlay.score = 7;
		Play.Do("wait 1");
		Assert.Equal("7", Play.Get<AKLabel>(game, "scoreLabel").self.GetComponent<GUIText>().text);
	}

	[Fact]
	public void SpeedStaysWithinTheCarsMaximumAndRoadsWrap()
	{
		// With speed percent 20 the top speed is 1.75 * 20 / 100 = 0.35. Traffic is pushed to z
		// 1000 every 100 frames so nothing blocks the car.
		GamePlay game = Play.Race(1, 1, false, ("speedPercernt1", 20));
		Play.Do("axis Vertical 1");
		for (int i = 0; i < 20; i++)
		{
			foreach (Vehicle v in game.opponents) v.body.position = new Vector3(v.body.position.x, v.body.position.y, 1000);
			Play.Do("wait 100");
		}
		Assert.Equal(1.75f * 20 / 100, Speed(game), 4);
		float z1 = Play.Get<Transform>(game, "road_111").position.z, z2 = Play.Get<Transform>(game, "road_222").position.z;
		// The two road pieces stay 42 apart and never drop below -42, so they wrap around. Trees
		// reappear ahead of the car.
		Assert.True(z1 >= -42 && z2 >= -42, z1 + " " + z2);
		Assert.Equal(42f, Mathf.Abs(z1 - z2), 3);
		Assert.Contains(Engine.Objects, o => o.name.StartsWith("Tree") && o.activeSelf && o.transform.position.z > 0);
	}

	[Fact]
	public void OnAPhoneOnlyTheChosenControlsStayAndDrive()
	{
		// On a phone with steering 2 and acceleration 1, only Accel2 and Steer2 keep a script.
		GamePlay game = Play.Race(2, 1, true);
		string[] left = Engine.Objects.Where(o => o.name.StartsWith("Accel") || o.name.StartsWith("Steer")).Where(o => o.GetComponent<MonoBehaviour>() != null).Select(o => o.name).OrderBy(n => n).ToArray();
		Assert.Equal(new[] { "Accel2", "Steer2" }, left);
		// A touch held at (110, 40) steers fully right within 25 frames, and one at (440, 40)
		// accelerates.
		Play.Do("touch 110 40 Began", "touch 110 40 Stationary", "wait 25");
		Assert.Equal(1f, GamePlay.inputHorizontal, 2);
		Play.Do("touch 110 40 Ended", "touch 440 40 Began", "wait 30");
		Assert.Equal(1f, GamePlay.inputVertical);
		Assert.True(Speed(game) > 0.05f);

		game = Play.Race(1, 2, true);
		// Tilt steering passes -0.6 straight through, and acceleration 2 drives the car with no
		// input.
		Play.Do("tilt -0.6", "wait 60");
		Assert.Equal(-0.6f, GamePlay.inputHorizontal, 3);
		Assert.True(Speed(game) > 0.1f);
		Assert.True(game.player.body.position.x < 0);
	}

	[Fact]
	public void ASideSmashRollsTheCarAndScoresACombo()
	{
		GamePlay game = Play.Race();
		Play.Do("axis Vertical 1", "wait 120");
		// An opponent 1.5 to the side at the same z is smashed: it rolls, scores 1 and pops +1. A
		// second on the other side adds 2, making 3.
		Vehicle car = Play.Place(game, 1.5f, 0);
		Play.Do("wait 1");
		Assert.True(car.body.GetComponent<RollOn>().rollFlag);
		Assert.Equal(1f, GamePlay.score);
		Assert.Contains(game.popUpLabels, l => l.active && l.self.GetComponent<GUIText>().text == "+1");
		Play.Place(game, -1.5f, 0, 1);
		Play.Do("wait 1");
		Assert.Equal(3f, GamePlay.score);
		Play.Do("wait 200");
		// The rolled cars explode later without ending the race.
		Assert.Contains(Engine.Objects, o => o.name == "Explosion(Clone)");
		Assert.Equal(0, GamePlay.gameOver);
	}

	[Fact]
	public void SlowHitsScrapeAndARearHitSlowsTheOtherCar()
	{
		GamePlay game = Play.Race();
		Play.Do("axis Vertical 1", "wait 30");
		float before = Speed(game);
		// A slow car 2 ahead is scraped. The player slows, one hit is counted, and the other car
		// drops to 0.2 * 0.6 = 0.12.
		Vehicle car = Play.Place(game, 0, 2);
		car.speed = 0.2f;
		Play.Do("wait 1");
		Assert.True(Speed(game) < before);
		Assert.Equal(1, game.player.collisionCount);
		Assert.Equal(0.2f * 0.6f, car.speed, 3);
		Assert.Equal(0, GamePlay.gameOver);

		// A car 3.2 behind at 0.5 hits the player from the rear and is slowed itself.
		car = Play.Place(game, 0, -3.2f, 2);
		car.speed = 0.5f;
		Play.Do("wait 1");
		Assert.Equal(1, car.collisionCount);
		Assert.True(car.speed < 0.5f);
	}

	[Fact]
	public void ACloseOvertakeIsCountedAndAHeadOnHitAtSpeedEndsTheRace()
	{
		GamePlay game = Play.Race();
		Play.Do("axis Vertical 1", "wait 160");
		// Passing a car 1.6 aside and 4.5 behind counts as one close overtake. A head-on hit 2
		// ahead then ends the race, stores the score of 12, stops the engine sound and starts
		// iTween animations.
		Play.Place(game, 1.6f, -4.5f);
		Play.Do("wait 1");
		Assert.Equal(1, Play.Get<int>(game, "closeOvertakeCount"));
		GamePlay.score = 12;
		Play.Place(game, 0, 2, 1);
		Play.Do("wait 1");
		Assert.Equal(1, GamePlay.gameOver);
		Assert.Equal(12, PlayerPrefs.GetInt("playerScore"));
		Assert.False(Play.Get<AudioSource>(game, "carSound").isPlaying);
		Assert.True(iTween.Count(game.gameObject) > 0);
	}

	[Fact]
	public void PauseStopsTheRaceAndItsSoundsUntilResume()
	{
		GamePlay game = Play.Race();
		// While paused the road stays still and both sounds stop; Resume restarts them within two
		// frames.
		Play.Do("axis Vertical 1", "wait 30", "tap Pause");
		Assert.Equal(1, GamePlay.isPaused);
		Assert.True(Play.Find<GUITexture>("PausePanel").enabled);
		float z = Play.Get<Transform>(game, "road_111").position.z;
		Play.Do("wait 30");
		Assert.Equal(z, Play.Get<Transform>(game, "road_111").position.z);
		Assert.False(Play.Get<AudioSource>(game, "backgroungMusic").isPlaying);
		Assert.False(Play.Get<AudioSource>(game, "carSound").isPlaying);
		Play.Do("tap Resume", "wait 2");
		Assert.Equal(0, GamePlay.isPaused);
		Assert.True(Play.Get<Transform>(game, "road_111").position.z < z);
		Assert.True(Play.Get<AudioSource>(game, "backgroungMusic").isPlaying);
		// The pause panel's buttons lead to the garage and to the menu.
		Play.Do("tap Pause", "tap PauseGarage", "wait 1");
		Assert.Equal("VehicleSelection", Application.loadedLevelName);
		Play.Race();
		Play.Do("tap Pause", "tap PauseMainMenu", "wait 1");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	/// <summary>
	/// Stores the given best score first, then crashes with the given score.
	/// </summary>
	static GamePlay Crash(int score, int best = 0)
	{
		GamePlay game = Play.Race();
		PlayerPrefs.SetInt("playerScore", best);
		return Play.Crash(game, score);
	}

	[Fact]
	public void AfterACrashAVideoContinuesTheRace()
	{
		GamePlay game = Crash(5);
		Assert.True(Play.Find("ContinueAlert").activeSelf);
		AKLabel offer = Play.Get<AKLabel>(game, "alertLabel");
		Assert.Equal("Watch A Video To Continue?", offer.self.GetComponent<GUIText>().text);
		Vector3 at = offer.self.position;
		// The label's position is a screen fraction plus a pixel offset, and that point must fall
		// inside the alert.
		Assert.True(Play.Find<GUITexture>("ContinueAlert").GetScreenRect().Contains(new Vector2(at.x * Screen.width + offer.position.x, at.y * Screen.height + offer.position.y)));
		Play.Do("tap Continue", "wait 70");
		Assert.Equal(0, GamePlay.isPaused);
		Assert.Equal(0, GamePlay.gameOver);
		Assert.False(Play.Find("ContinueAlert").activeSelf);

		game = Crash(5);
		// With no rewarded video ready, Continue shows the unavailable message and the race ends.
		GoogleMobileAd.IsRewardedVideoReady = false;
		Play.Do("tap Continue", "wait 2");
		Assert.Equal("Video currently unavailable. Try Later.", Play.Get<AKLabel>(game, "alertLabel").self.GetComponent<GUIText>().text);
		Assert.Equal(1, GamePlay.gameOver);
	}

	[Fact]
	public void CancelShowsTheStatsAddsTheCashAndPlayAgainRaces()
	{
		GamePlay game = Crash(9);
		Play.Do("tap CancelContinue", "wait 300");
		Assert.True(game.alert.enabled);
		// Each point earns 10 cash, so 9 points give 90. That is a new best, so the stamp shows.
		Assert.Equal(90, PlayerPrefs.GetInt("availableCash"));
		Assert.Equal(9, PlayerPrefs.GetInt("playerScore"));
		Assert.True(game.bestScoreStamp.enabled);
		Assert.Equal(2, GoogleMobileAd.interstitialsShown);
		Assert.Contains(Engine.Objects, o => o.activeInHierarchy && o.GetComponent<GUIText>()?.text == "90");
		Play.Do("tap PlayAgain");
		Assert.StartsWith("GamePlay_", Application.loadedLevelName);

		// A score of 4 under the best of 9 hides the stamp and keeps 9. Cash is 40, not 130,
		// because the fresh start does not carry the earlier 90.
		game = Crash(4, 9);
		Play.Do("tap CancelContinue", "wait 300");
		Assert.False(game.bestScoreStamp.enabled);
		Assert.Equal(9, PlayerPrefs.GetInt("playerScore"));
		Assert.Equal(40, PlayerPrefs.GetInt("availableCash"));
		// The Jump button restarts the race.
		Play.Do("button Jump", "wait 1");
		Assert.Equal(0, GamePlay.gameOver);
	}
}
