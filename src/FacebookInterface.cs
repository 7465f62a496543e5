/*
 * Keeps one persistent Facebook session object that other code drives through static flags. Once
 * the SDK has initialised, Update turns loginRequest, friendInviteRequest and shouldUpadteScores
 * into SDK calls and clears them. A successful login fetches the player and the friends, and it
 * posts the saved best score, whose reply reloads the app's scores. The callbacks fill the static
 * fields here and in LocalFacebookManager for the leaderboard to read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Facebook;
using Facebook.MiniJSON;

public class FacebookInterface : MonoBehaviour
{
	public static bool isCreated;
	public static bool isInitialized;
	public static bool isLoggedIn;
	public static bool isDataLoaded;
	public static bool loginRequest;
	public static bool friendInviteRequest;
	public static bool shouldUpadteScores;
	public static int isPlaying;
	public static string playerName;
	public static Texture playerPhoto;
	public static int playerScore;
	public static int playerScoreBackUp;
	public static string[] names;
	public static int[] scores;
	public static Texture[] photos;

	void Awake ()
	{
		// Any later instance destroys itself, so the static state has a single owner.
		if (isCreated)
		{
			Destroy(gameObject);
			return;
		}
		isCreated = true;
		DontDestroyOnLoad(gameObject);
		FB.Init(onInitComplete);
	}

	void onInitComplete ()
	{
		isInitialized = FB.IsInitialized;
	}

	void Update ()
	{
		if (!isInitialized) return;
		if (loginRequest)
		{
			// The flag is cleared even when the player is already logged in, so that request is
			// dropped.
			loginRequest = false;
			if (!isLoggedIn) FB.Login("public_profile,user_friends,publish_actions", loginCallback);
		}
		// Unlike a login request, an invite stays pending until the player is logged in.
		if (friendInviteRequest && isLoggedIn)
		{
			friendInviteRequest = false;
			FB.AppRequest("Smash & Crash is smashing! Check it out.", null, string.Empty, null, null, string.Empty, "Play Smash & Crash with me!", null);
		}
		if (shouldUpadteScores && isLoggedIn && isPlaying == 0)
		{
			shouldUpadteScores = false;
			postScore();
		}
	}

	// Posts the best score, then loads the scores again.
	void postScore ()
	{
		var form = new Dictionary<string, string>();
		form["score"] = string.Empty + PlayerPrefs.GetInt("playerScore");
		// The scores are fetched in the post's callback, whatever its result, so they are read
		// only after the new score has been sent.
		FB.API("/me/scores", HttpMethod.POST, delegate (FBResult result) { FB.API("/app/scores", HttpMethod.GET, scoresCallback); }, form);
	}

	void loginCallback (FBResult result)
	{
		if (!FB.IsLoggedIn) return;
		// The photo dictionary is replaced before the requests because friendsCallback writes to
		// it and scoresCallback reads from it.
		LocalFacebookManager.friendImages = new Dictionary<string, Texture>();
		FB.API("/me?fields=id,name,first_name", HttpMethod.GET, playerCallback);
		FB.API("/me/friends?fields=id,first_name,picture", HttpMethod.GET, friendsCallback);
		postScore();
		isLoggedIn = true;
		isDataLoaded = true;
	}

	void playerCallback (FBResult result)
	{
		if (result.Error != null) return;
		var me = Json.Deserialize(result.Text) as Dictionary<string, object>;
		playerName = me["name"] as string;
		playerPhoto = new Texture2D("photo_" + FB.UserId, 128, 128);
	}

	void friendsCallback (FBResult result)
	{
		if (result.Error != null) return;
		LocalFacebookManager.friends = (Json.Deserialize(result.Text) as Dictionary<string, object>)["data"] as List<object>;
		LocalFacebookManager.friendImages[FB.UserId] = playerPhoto;
		foreach (object obj in LocalFacebookManager.friends)
		{
			string id = (obj as Dictionary<string, object>)["id"] as string;
			LocalFacebookManager.friendImages[id] = new Texture2D("photo_" + id, 128, 128);
		}
	}

	// The scores, best first, into LocalFacebookManager.scores and names/scores/photos.
	void scoresCallback (FBResult result)
	{
		if (result.Error != null) return;
		var list = (Json.Deserialize(result.Text) as Dictionary<string, object>)["data"] as List<object>;
		// Sorts by score, highest first, so scores 5, 12 and 7 become 12, 7 and 5.
		list.Sort((a, b) => Convert.ToInt32((b as Dictionary<string, object>)["score"]).CompareTo(Convert.ToInt32((a as Dictionary<string, object>)["score"])));
		LocalFacebookManager.scores = list;
		names = new string[list.Count];
		scores = new int[list.Count];
		photos = new Texture[list.Count];
		for (int i = 0; i < list.Count; i++)
		{
			var entry = list[i] as Dictionary<string, object>;
			var user = entry["user"] as Dictionary<string, object>;
			names[i] = user["name"] as string;
			scores[i] = Convert.ToInt32(entry["score"]);
			// A user with no loaded photo leaves a null entry in photos.
			LocalFacebookManager.friendImages.TryGetValue(user["id"] as string, out photos[i]);
		}
	}
}
