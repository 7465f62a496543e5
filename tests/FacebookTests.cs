using System;
using System.Linq;
using Facebook;
using UnityEngine;
using Xunit;

public class FacebookTests : IDisposable
{
	public FacebookTests()
	{
		// User 1 is the player and has no score, and Di (4) has none either. Friends are listed
		// out of score order, so any sorting shows up in the results.
		Play.Graph = @"{ ""me"": ""1"", ""users"": {
			""1"": { ""name"": ""Ann Player"", ""first_name"": ""Ann"" },
			""2"": { ""name"": ""Bob Fast"", ""first_name"": ""Bob"", ""score"": 300 },
			""3"": { ""name"": ""Cy Slow"", ""first_name"": ""Cy"", ""score"": 50 },
			""4"": { ""name"": ""Di New"", ""first_name"": ""Di"" },
			""5"": { ""name"": ""Ed Zero"", ""first_name"": ""Ed"", ""score"": 0 } },
			""friends"": [""3"", ""2"", ""4"", ""5""] }";
	}

	public void Dispose() { Play.Graph = null; }

	static string[] Texts() { return Engine.Objects.Where(o => o.activeInHierarchy && o.GetComponent<GUIText>() != null).Select(o => o.GetComponent<GUIText>().text).ToArray(); }

	static void Tap(float y) { Play.Do("down 75 " + y, "up 75 " + y, "wait 1"); }

	[Fact]
	public void TheLeaderboardConnectsThenListsScoresAndInvitesAndScrolls()
	{
		GamePlay game = Play.Crash(Play.Race(), 5);
		Play.Do("tap CancelContinue", "wait 300");
		Assert.Contains("CONNECT", Texts());
		Tap(180);
		Assert.True(FacebookInterface.isLoggedIn);
		Assert.False(FacebookInterface.loginRequest);
		Play.Do("wait 200");
		string[] texts = Texts();
		// Expected order is Bob 300, Cy 50, Ann with her crash score of 5, then Ed 0. Di has no
		// score, so she comes last with no rank.
		Assert.Equal(new[] { "1. Bob\n300", "2. Cy\n50", "3. Ann\n5", "4. Ed\n0", "Di\n" }, texts.Where(t => t.Contains("\n")).ToArray());
		// Medal textures appear on exactly three entries, the top three ranks.
		Assert.Equal(3, Engine.Objects.Count(o => o.activeInHierarchy && o.GetComponent<GUITexture>()?.texture?.name.StartsWith("medal") == true));

		Tap(276);
		// The tap at y 276 sends a message that starts with Ann's score of 5 to friend 2 alone.
		Assert.StartsWith("I have scored 5", FB.requests.Last().Key);
		Assert.Equal(new[] { "2" }, FB.requests.Last().Value);
		Tap(105);
		Assert.StartsWith("Smash & Crash is smashing!", FB.requests.Last().Key);
		Assert.Equal(new[] { "4" }, FB.requests.Last().Value);
		// The tap at y 200 sends a request to every friend, in the graph's own order.
		Tap(200);
		Assert.Equal(new[] { "3", "2", "4", "5" }, FB.requests.Last().Value);
		Assert.False(FacebookInterface.friendInviteRequest);

		Transform pallets = Play.Find("Pallets").transform;
		// Dragging down 80 pixels lifts the pallets, and 120 frames after release they settle back
		// to 0.
		Play.Do("down 75 150", "drag 75 190", "drag 75 230");
		Assert.True(pallets.position.y > 0.05f);
		Play.Do("up 75 230", "wait 120");
		Assert.Equal(0f, pallets.position.y, 2);
	}

	[Fact]
	public void LoginLoadsFriendsAndScoresWhichTheRaceComparesAndUpdates()
	{
		Play.Garage(0);
		Play.Do("tap Next", "tap Buy", "wait 1");
		Assert.Equal("Ann Player", FacebookInterface.playerName);
		Assert.Equal(4, LocalFacebookManager.friends.Count);
		Assert.Equal(5, LocalFacebookManager.friendImages.Count);
		Assert.Equal(new[] { 300, 50, 0, 0 }, FacebookInterface.scores);
		Assert.Equal(new[] { "Bob Fast", "Cy Slow" }, FacebookInterface.names.Take(2).ToArray());

		Play.Do("tap PlayRace", "wait 1");
		// A score of 20 is 30 short of Cy's 50, so the alert names Cy and shows photo_3.
		GamePlay game = Play.Crash(Engine.Objects.Select(o => o.GetComponent<GamePlay>()).First(g => g != null), 20);
		Assert.Equal("You Are Just 30 Points Away To Beat Cy Slow's Score.\nWatch A Video To Continue?", Play.Get<AKLabel>(game, "alertLabel").self.GetComponent<GUIText>().text);
		Assert.Equal("photo_3", game.keysHeart.GetComponent<GUITexture>().texture.name);
		Play.Do("tap CancelContinue", "wait 300");
		Assert.Equal(new[] { 300, 50, 20, 0 }, FacebookInterface.scores);

		Play.Do("tap PlayAgain", "wait 1");
		// A later crash at 0 does not lower Ann's stored 20, which stays third.
		game = Play.Crash(Engine.Objects.Select(o => o.GetComponent<GamePlay>()).First(g => g != null), 0);
		Play.Do("tap CancelContinue", "wait 300");
		Assert.Contains("3. Ann\n20", Texts());
	}
}
