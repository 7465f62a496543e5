/*
 * Builds and runs a touch-scrolled Facebook leaderboard drawn with GUITexture and GUIText objects,
 * all parented under one "Pallets" object whose vertical position is the scroll offset. Update
 * drives a small state machine. On the first frame it sizes the layout and builds either a single
 * login row or, when Facebook is initialized and logged in, a list of scored players followed by
 * friends without scores. Once data arrives while the login row is shown, it tears that row down
 * and rebuilds the list online. The mouse handlers share touch state with Update: a press shrinks
 * the row under the pointer, a drag moves the list and sets the speed that Update later decays,
 * and a release without movement becomes a login, challenge or invite request. Every row keeps its
 * photo, label and optional medal as children 0, 1 and 2, which the handlers rely on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Facebook;
using Facebook.MiniJSON;
 
 
 public class FacebookScrollingInterface : MonoBehaviour
 {
	public Texture palletTexture;
	public Texture palletTextureLogin;
	public Texture palletTextureInvite;
	public Texture photoTexture;
	/// <summary>
	/// Indexed by rank minus one for the top three scored rows, so it needs three entries when
	/// three nonzero scores are shown.
	/// </summary>
	public Texture[] medalTextures;
	public GUITexture background;
	public Font labelFont;
	/// <summary>
	/// Played through this object's AudioSource each time a medal's scale-in tween finishes.
	/// </summary>
	public AudioClip batchHitSound;
	
	/// <summary>
	/// Layout sizes in screen pixels, all recomputed by InitVariables from this object's scaled
	/// pixelInset width.
	/// </summary>
	private float palletWidth;
	private float palletHeight;
	private float photoSide;
	private float photoGapX;
	private float photoGapY;
	private int labelSize;
	/// <summary>
	/// Sizes palletsArray and friendIds; online it is the number of loaded friend images.
	/// </summary>
	private int totalPallets;
	/// <summary>
	/// Bottom y, in pixels, of the last row built; negative when the list runs past the bottom of
	/// the screen.
	/// </summary>
	private float contentHeight;
	/// <summary>
	/// Rows in display order: index i holds row i+1, and the touch handlers recompute its resting
	/// position from that index.
	/// </summary>
	private GameObject[] palletsArray;
	/// <summary>
	/// Root of all rows; its transform y, in viewport units, is the scroll offset.
	/// </summary>
	private GameObject parent;
	/// <summary>
	/// Facebook ids parallel to palletsArray, read on a tap to address the request.
	/// </summary>
	private string[] friendIds;
	
	private Vector2 scrollPosition;
	private Vector2 prevPoint;
	/// <summary>
	/// Only y is used: parent's y times Screen.height, refreshed in Update and subtracted from
	/// pointer y so hit tests match the scrolled rows.
	/// </summary>
	private Vector2 parentPositionInPixels;
	
	/// <summary>
	/// Scroll velocity in pixels per 60 Hz frame; a positive value moves the list down.
	/// </summary>
	private float speed;
	private float palletGap;
	/// <summary>
	/// Limits for parent's y in viewport units: upperEnd is the top rest position and lowerEnd the
	/// furthest the list may scroll up.
	/// </summary>
	private float lowerEnd;
	private float upperEnd;
	
	/// <summary>
	/// 1 while the pointer is held, which pauses inertia and the return tweens in Update.
	/// </summary>
	private int isTouched;
	/// <summary>
	/// Set once a drag moves the list, so the release is not taken as a tap.
	/// </summary>
	private int isMoved;
	/// <summary>
	/// 0 = not built, 1 = online list, 2 = offline login row, -1 = torn down and waiting to rebuild
	/// online; only positive values allow scrolling and touches.
	/// </summary>
	private int isInitialized;
	/// <summary>
	/// Counts frames after Facebook data is ready while the offline list is up; frame 1 destroys it
	/// and frames past 150 build the online list.
	/// </summary>
	private int loadingDelay;
	/// <summary>
	/// Scale applied to a pressed row; its zero default also marks that the one-time screen scaling
	/// in InitVariables has not run yet.
	/// </summary>
	private float buttonPressFraction;

	
 	void Awake ()
 	{
 	}
	
    void Start()
    {
    	// Raised when the component starts; the list itself is built later, from Update.
    	FacebookInterface.shouldUpadteScores = true;
    }
 
 	/// <summary>
 	/// Derives the row layout from the screen and this object's GUITexture and creates a fresh,
 	/// empty parent; it runs before every build, including the rebuild after the offline list is
 	/// destroyed.
 	/// </summary>
 	void InitVariables ()
 	{
 		isTouched = 0;
 		// buttonPressFraction is zero only on the first call, so the 480x320 design insets are
 		// scaled to the screen once and not again on a rebuild; on a 960x640 screen an inset of
 		// (10, 20, 300, 200) becomes (20, 40, 600, 400).
 		if (buttonPressFraction == 0)
 		{
 			GetComponent<GUITexture>().pixelInset = new Rect(GetComponent<GUITexture>().pixelInset.x * (Screen.width/480f), GetComponent<GUITexture>().pixelInset.y * (Screen.height/320f), GetComponent<GUITexture>().pixelInset.width * (Screen.width/480f), GetComponent<GUITexture>().pixelInset.height * (Screen.height/320f));
			background.GetComponent<GUITexture>().pixelInset = new Rect(background.GetComponent<GUITexture>().pixelInset.x * (Screen.width/480f), background.GetComponent<GUITexture>().pixelInset.y * (Screen.height/320f), background.GetComponent<GUITexture>().pixelInset.width * (Screen.width/480f), background.GetComponent<GUITexture>().pixelInset.height * (Screen.height/320f));
		}
		buttonPressFraction = 0.95f;
 		// 2.5 pixels at 480 wide, scaled with the screen width.
 		palletGap = Screen.width/480f * 2.5f;
 		palletWidth = (GetComponent<GUITexture>().pixelInset.width - palletGap*2);
 		// Height comes from the full inset width, not palletWidth, at a 45:150 ratio: a 600-pixel
 		// inset gives 180-pixel rows, 129.6-pixel photos and, after truncating 56.25, a 56-point
 		// label.
 		palletHeight = GetComponent<GUITexture>().pixelInset.width*45/150;
 		photoSide = (palletHeight * 0.72f);
 		photoGapX = 0.055f * palletWidth;
 		photoGapY = 0.145f * palletHeight;
 		
 		labelSize = (int)(palletHeight * 0.3125);
 		// Each call creates a new root; on the rebuild path Update destroys the previous one
 		// first.
 		parent = new GameObject("Pallets"); 
 	}
 	
 	/// <summary>
 	/// Builds one row per score entry, ranked in the order LocalFacebookManager.scores lists them,
 	/// then one invite row per friend without a score, then sets the scroll limits and marks the
 	/// list online.
 	/// </summary>
 	void CreateOnlineScrollview ()
 	{
		// Both loops below write at index i-1, so the score rows plus the non-playing friend rows
		// have to fit within this count.
		totalPallets = LocalFacebookManager.friendImages.Count;
		print("PhotosCount: "+LocalFacebookManager.friendImages.Count);
		
 		palletsArray = new GameObject[totalPallets];
 		friendIds = new String[totalPallets];
 	
 		// i is the 1-based row number shared by both loops, so friend rows continue after the last
 		// score row.
 		int i = 1;
 		foreach (object obj in LocalFacebookManager.scores)
 		{
 			var score = obj as Dictionary<String, System.Object>;
 			var scoreUser = score["user"] as Dictionary<String, System.Object>;
 			// Only the first word of the name is kept, followed by a line break that puts the
 			// score on the label's second line, e.g. "1. First\n250".
 			var scoreName = (scoreUser["name"] as String).Split(' ')[0]+"\n";
 			var scoreNum = String.Empty + score["score"];
 			
 			friendIds[i-1] = scoreUser["id"] as String;

 			// Rows stack down from the top: on a 640-pixel screen with 180-pixel rows and 5-pixel
 			// gaps, row 1 sits at y 455 and row 4 at -100; contentHeight keeps the last value.
 			Vector2 palletPosition = new Vector2(palletGap, Screen.height-(palletHeight + palletGap)*i);
 			contentHeight = palletPosition.y;
	 		var pallet = new GameObject();
			// z 5 keeps the row behind its photo, label and medal, which use 11.
			pallet.transform.position = new Vector3 (0, 0, 5);
			pallet.AddComponent<GUITexture>();
			pallet.GetComponent<GUITexture>().texture = palletTexture;
			// Offsets of half the screen and sizes minus the screen size cancel the full-screen
			// default size of a new GUITexture at position zero, leaving a palletWidth by
			// palletHeight rect at palletPosition; the touch handlers reverse this to get screen
			// pixels.
			pallet.GetComponent<GUITexture>().pixelInset = new Rect(Screen.width/2f + palletPosition.x, Screen.height/2f + palletPosition.y, palletWidth-Screen.width, palletHeight-Screen.height);
			// Children are created at the parent's origin, so moving parent's y scrolls every row
			// together.
			pallet.transform.parent = parent.transform;
			
			// The photo becomes child 0 of the row; the handlers find it by that index.
			var photo = new GameObject();
			photo.transform.position = new Vector3 (0, 0, 11);
			photo.AddComponent<GUITexture>();
			photo.GetComponent<GUITexture>().texture = photoTexture;
			// Placed 5.5% of the row width in from the left and 14.5% of the row height up from
			// the bottom.
			photo.GetComponent<GUITexture>().pixelInset = new Rect(Screen.width/2f+palletPosition.x+photoGapX, Screen.height/2f+palletPosition.y+photoGapY, photoSide-Screen.width, photoSide-Screen.height);
			photo.transform.parent = pallet.transform;
			
			
			// The placeholder photoTexture stays when no image is loaded for this id.
			Texture userPhoto;
			if (LocalFacebookManager.friendImages.TryGetValue(scoreUser["id"] as String, out userPhoto)) {
				photo.GetComponent<GUITexture>().texture = userPhoto;
			}
			
			
			// The label becomes child 1.
			var label = new GameObject();
			label.transform.position = new Vector3 (0, 0, 11);
			label.AddComponent<GUIText>();
			label.GetComponent<GUIText>().text = String.Empty+i+". "+scoreName+String.Empty+scoreNum;
			label.GetComponent<GUIText>().alignment = TextAlignment.Center;
			label.GetComponent<GUIText>().font = labelFont;
			label.GetComponent<GUIText>().fontSize = labelSize;
			label.GetComponent<GUIText>().anchor = TextAnchor.MiddleLeft;
			label.GetComponent<GUIText>().fontStyle = FontStyle.Bold;
    		label.GetComponent<GUIText>().material.color = Color.white;
    		// pixelOffset needs no half-screen term, unlike the insets; the label starts 35%
    		// across the row at its vertical middle.
    		label.GetComponent<GUIText>().pixelOffset = new Vector2(palletPosition.x + palletWidth*0.35f, palletPosition.y + palletHeight*0.5f);
    		label.transform.parent = pallet.transform;
    		
    		// Medals go only to the first three rows with a nonzero score, and Convert.ToInt32
    		// expects the score text to be a whole number; the medal becomes child 2, which the
    		// handlers detect with childCount > 2.
    		if (i <= 3 && Convert.ToInt32(scoreNum) != 0)
    		{
				var medal = new GameObject();
				medal.transform.position = new Vector3 (0, 0, 11);
				medal.AddComponent<GUITexture>();
				medal.GetComponent<GUITexture>().texture = medalTextures[i-1];
				medal.GetComponent<GUITexture>().pixelInset = new Rect(Screen.width/2f + palletPosition.x + palletWidth*0.85f, Screen.height/2f + palletPosition.y + palletHeight*0.35f, photoSide*0.6f-Screen.width, photoSide*0.6f*1.16f-Screen.height);
				medal.transform.parent = pallet.transform;
				medal.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
				// The medal starts invisible and 10% oversized; after the delay it appears at
				// once, shrinks to normal size, calls playHitSound, and the list shakes as it
				// lands: with duration 0.2, rank 1 lands at 1.42 s, rank 2 at 1.64 s and rank 3 at
				// 1.86 s.
				iTween.FadeTo(medal, iTween.Hash("alpha", 0f, "time", 0f, "easetype", iTween.EaseType.linear));
				float duration = 0.2f;
				float delay = 1f + i*(duration*1.1f);
				iTween.ScaleTo(medal, iTween.Hash("delay", delay, "scale", new Vector3(1, 1, 1), "time", duration, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "playHitSound", "oncompletetarget", this.gameObject));
				iTween.FadeTo(medal, iTween.Hash("delay", delay, "alpha", 1f, "time", 0f, "easetype", iTween.EaseType.linear));
				Hashtable batchPosParams = new Hashtable();
				batchPosParams.Add("x", 0.0075);
				batchPosParams.Add("delay", delay + duration);
				batchPosParams.Add("time", duration*0.75f);
				// The shake lasts 0.15 s and moves the whole list through parent, not only this
				// row.
				iTween.ShakePosition(parent, batchPosParams);
    		}

			
			palletsArray[i-1] = pallet;
			i++;
		}
		
		// Friends already present in scores are skipped, so each person appears once, either as a
		// scored row or as an invite row.
		foreach (object obj in LocalFacebookManager.friends)
 		{
 			var friend = obj as Dictionary<String, System.Object>;
 			var DictionaryFriend = new Dictionary<String, String>();
 			DictionaryFriend["id"] = friend["id"] as String;
 			DictionaryFriend["first_name"] = friend["first_name"] as String;
 			var picture = friend["picture"] as Dictionary<String, System.Object>;
 			var data = picture["data"] as Dictionary<String, System.Object>;
 			DictionaryFriend["image_url"] = data["url"] as String;
 			var isPlaying = 0;
 			
 			foreach (object obj1 in LocalFacebookManager.scores)
 			{
 				var player = obj1 as Dictionary<String, System.Object>;
 				var playerUser = player["user"] as Dictionary<String, System.Object>;
 				var playerId = playerUser["id"] as String;
 				if(String.Equals(playerId, DictionaryFriend["id"]))
 				{
 					isPlaying = 1;
 				}
 			}

 			if (isPlaying == 1)
 				{
 					continue;
 				}
 			
 			// Same layout as a score row, but with the invite texture and no rank, score or medal.
 			friendIds[i-1] = DictionaryFriend["id"];

 			Vector2 palletPosition = new Vector2(palletGap, Screen.height-(palletHeight + palletGap)*i);
 			contentHeight = palletPosition.y;
	 		var pallet = new GameObject();
			pallet.transform.position = new Vector3 (0, 0, 5);
			pallet.AddComponent<GUITexture>();
			pallet.GetComponent<GUITexture>().texture = palletTextureInvite;
			pallet.GetComponent<GUITexture>().pixelInset = new Rect(Screen.width/2f + palletPosition.x, Screen.height/2f + palletPosition.y, palletWidth-Screen.width, palletHeight-Screen.height);
			pallet.transform.parent = parent.transform;
			
			var photo = new GameObject();
			photo.transform.position = new Vector3 (0, 0, 11);
			photo.AddComponent<GUITexture>();
			photo.GetComponent<GUITexture>().texture = photoTexture;
			photo.GetComponent<GUITexture>().pixelInset = new Rect(Screen.width/2f+palletPosition.x+photoGapX, Screen.height/2f+palletPosition.y+photoGapY, photoSide-Screen.width, photoSide-Screen.height);
			photo.transform.parent = pallet.transform;
			
			
			Texture userPhoto;
			if (LocalFacebookManager.friendImages.TryGetValue(DictionaryFriend["id"], out userPhoto)) {
				photo.GetComponent<GUITexture>().texture = userPhoto;
			}
			
			
			var label = new GameObject();
			label.transform.position = new Vector3 (0, 0, 11);
			label.AddComponent<GUIText>();
			label.GetComponent<GUIText>().text = DictionaryFriend["first_name"]+"\n";
			label.GetComponent<GUIText>().alignment = TextAlignment.Center;
			label.GetComponent<GUIText>().font = labelFont;
			label.GetComponent<GUIText>().fontSize = labelSize;
			label.GetComponent<GUIText>().anchor = TextAnchor.MiddleLeft;
			label.GetComponent<GUIText>().fontStyle = FontStyle.Bold;
    		label.GetComponent<GUIText>().material.color = Color.white;
    		label.GetComponent<GUIText>().pixelOffset = new Vector2(palletPosition.x + palletWidth*0.35f, palletPosition.y + palletHeight*0.5f);
    		label.transform.parent = pallet.transform;
    		
    		palletsArray[i-1] = pallet;
			i++;
		}
 		
 		// When the last row ends below the screen, lowerEnd lets parent rise until that row sits
 		// one gap above the bottom: a contentHeight of -100 on a 640-pixel screen with 5-pixel
 		// gaps gives 105 / 640 ≈ 0.164. A list that fits is pinned at 0.
 		if (contentHeight < 0)
 		{
 			lowerEnd = (Mathf.Abs(contentHeight) + palletGap) / Screen.height;
 			upperEnd = 0;
 		}
 		else
 		{
 			lowerEnd = 0;
 			upperEnd = 0;
 		}
 		
 		// Starting half a screen low makes Update slide the list up to upperEnd as an entrance.
 		parent.transform.position = new Vector3 (parent.transform.position.x, parent.transform.position.y - 0.5f, parent.transform.position.z);
 		
 		// State 1 also lets Update start the return tween while other parent tweens, such as the
 		// medal shakes, are running.
 		isInitialized = 1;
 	}
 	
 	/// <summary>
 	/// Target of the medal tweens' oncomplete callback; it plays through this object's AudioSource.
 	/// </summary>
 	void playHitSound()
 	{
 		GetComponent<AudioSource>().PlayOneShot(batchHitSound);
 	}
 	
 	/// <summary>
 	/// Builds a single login row labelled CONNECT with its photo hidden, shown while Facebook is
 	/// not initialized or not logged in.
 	/// </summary>
 	void CreateOfflineScrollview ()
 	{
 		totalPallets = 1;
 		palletsArray = new GameObject[totalPallets];
 	
 		int i = 0;
		
		for(i=0; i<totalPallets; i++)
 		{
 			Vector2 palletPosition = new Vector2(palletGap, Screen.height-(palletHeight + palletGap)*(i+1));
 			contentHeight = palletPosition.y;
	 		var pallet = new GameObject();
			pallet.transform.position = new Vector3 (0, 0, 5);
			pallet.AddComponent<GUITexture>();
			pallet.GetComponent<GUITexture>().texture = palletTextureLogin;
			pallet.GetComponent<GUITexture>().pixelInset = new Rect(Screen.width/2f + palletPosition.x, Screen.height/2f + palletPosition.y, palletWidth-Screen.width, palletHeight-Screen.height);
			pallet.transform.parent = parent.transform;
			
			var photo = new GameObject();
			photo.transform.position = new Vector3 (0, 0, 11);
			photo.AddComponent<GUITexture>();
			photo.GetComponent<GUITexture>().texture = photoTexture;
			// The photo child is still created, though disabled, so children 0 and 1 keep the
			// layout the handlers expect.
			photo.GetComponent<GUITexture>().enabled = false;
			photo.GetComponent<GUITexture>().pixelInset = new Rect(Screen.width/2f+palletPosition.x+photoGapX, Screen.height/2f+palletPosition.y+photoGapY, photoSide-Screen.width, photoSide-Screen.height);
			photo.transform.parent = pallet.transform;
			
			
			var label = new GameObject();
			label.transform.position = new Vector3 (0, 0, 11);
			label.AddComponent<GUIText>();
			label.GetComponent<GUIText>().text = "CONNECT";
			label.GetComponent<GUIText>().alignment = TextAlignment.Center;
			label.GetComponent<GUIText>().font = labelFont;
			label.GetComponent<GUIText>().fontSize = labelSize;
			label.GetComponent<GUIText>().anchor = TextAnchor.MiddleLeft;
			label.GetComponent<GUIText>().fontStyle = FontStyle.Bold;
    		label.GetComponent<GUIText>().material.color = Color.white;
    		label.GetComponent<GUIText>().pixelOffset = new Vector2(palletPosition.x + palletWidth*0.35f, palletPosition.y + palletHeight*0.5f);
    		label.transform.parent = pallet.transform;
    		
    		palletsArray[i] = pallet;
		}
		
		
		if (contentHeight < 0)
 		{
 			lowerEnd = (Mathf.Abs(contentHeight) + palletGap) / Screen.height;
 			upperEnd = 0;
 		}
 		else
 		{
 			// A single row fits on screen, so both limits are -0.35 and the row rests 35% of the
 			// screen height below its built position.
 			lowerEnd = -0.35f;
 			upperEnd = -0.35f;
 		}
		
 		// Starting a full screen lower gives a longer entrance slide up to -0.35.
 		parent.transform.position = new Vector3 (parent.transform.position.x, parent.transform.position.y - 1, parent.transform.position.z);
		isInitialized = 2;
 	}
 
 	void Update ()
 	{
 		if (isInitialized > 0)
 		{
 			// Inertia and snapping back run only while no finger is down.
 			if (isTouched == 0)
	 		{
	 			//Deceleration
				if (speed > 0)
				{
					// Dividing by 1.05 each frame removes about 4.8% of the speed per frame,
					// counted in frames rather than time; once the speed is within 0.3 pixels per
					// frame of zero the list stops.
					speed = speed / 1.05f;
				}
				if (speed < 0)
				{
					speed = speed / 1.05f;
				}
				if (speed > -0.3 && speed < 0.3)
				{
					speed = 0;
				}
				// Speed is in pixels, so dividing by Screen.height converts it to parent's
				// viewport units.
				parent.transform.position = new Vector3 (parent.transform.position.x, parent.transform.position.y - speed/Screen.height, parent.transform.position.z);
	 			
	 			//Returning
			
				if (iTween.Count(parent) == 0 || isInitialized == 1)
				{
					if (parent.transform.position.y < upperEnd)
					{
						iTween.MoveTo(parent, iTween.Hash("position", new Vector3(parent.transform.position.x, upperEnd, parent.transform.position.z), "time", 0.35f, "easetype", iTween.EaseType.easeOutBack));
					}
					else if (parent.transform.position.y > lowerEnd)
					{
						iTween.MoveTo(parent, iTween.Hash("position", new Vector3(parent.transform.position.x, lowerEnd, parent.transform.position.z), "time", 0.35f, "easetype", iTween.EaseType.easeOutBack));
					}	
				}
	 		}
	 		
			// Kept for the touch handlers, which subtract it from pointer y.
			parentPositionInPixels.y = parent.transform.position.y * Screen.height;
			//Deactivating pallets		
			
			if (palletsArray != null)
 			{
	 			for (int i=0; i<palletsArray.Length; i++)
				{
					// A row's on-screen bottom is its inset y less half the screen plus the scroll
					// offset; its own GUITexture is hidden when that bottom is more than one row
					// above the top or two rows below the bottom, and its children stay enabled.
					if (palletsArray[i].GetComponent<GUITexture>().pixelInset.y - Screen.height/2f + parentPositionInPixels.y > Screen.height + palletHeight ||
						palletsArray[i].GetComponent<GUITexture>().pixelInset.y - Screen.height/2f + parentPositionInPixels.y < -(palletHeight*2))
					{
						palletsArray[i].GetComponent<GUITexture>().enabled = false;
					}
					else
					{
						palletsArray[i].GetComponent<GUITexture>().enabled = true;
					}
				}
 			}
		}
		
		// First frame: the list is chosen by Facebook state, and InitVariables must run first so
		// the sizes and parent exist.
		if (isInitialized == 0)
		{
			InitVariables();
			if ((FacebookInterface.isInitialized == true) && (FacebookInterface.isLoggedIn == true))
			{
				CreateOnlineScrollview();
			}
			else
			{
				CreateOfflineScrollview();
			}
	 	}
	 	
		// While the offline row is up, or after it has been torn down, this waits for login and
		// loaded data.
		if (isInitialized == 2 || isInitialized == -1)
		{
		 	if ((FacebookInterface.isInitialized == true) && (FacebookInterface.isLoggedIn == true) && (FacebookInterface.isDataLoaded == true))
			{
				// Frame 1 destroys the whole offline list and sets -1, which stops scrolling and
				// touches; on frame 151 the rebuild sets state 1 and this block stops running. At
				// 60 fps the gap is about 2.5 s.
				loadingDelay++;
				if (loadingDelay == 1)
				{
					Destroy(parent);
					isInitialized = -1;
				}
				if (loadingDelay > 150)
				{
					// buttonPressFraction is already 0.95 here, so the one-time screen scaling is
					// skipped.
					InitVariables();
					
					CreateOnlineScrollview();
				}
			}
		}
	}
 	
 	/// <summary>
 	/// Presses the row under the pointer and stops all tweens on parent so the list stays under the
 	/// finger.
 	/// </summary>
 	void OnMouseDown()
	{
		if (isInitialized > 0)
		{
			Vector2 currPoint = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			
			if (palletsArray != null)
 			{
	 			for (int i=0; i<palletsArray.Length; i++)
				{
					// Turns the inset back into screen pixels and moves the pointer into list
					// space by removing the scroll offset.
					var palletRect = new Rect(palletsArray[i].GetComponent<GUITexture>().pixelInset.x - Screen.width/2f, palletsArray[i].GetComponent<GUITexture>().pixelInset.y - Screen.height/2f, palletsArray[i].GetComponent<GUITexture>().pixelInset.width + Screen.width, palletsArray[i].GetComponent<GUITexture>().pixelInset.height + Screen.height);
					if (palletRect.Contains(new Vector2(currPoint.x, currPoint.y - parentPositionInPixels.y)))
					{
						float pressedWidth = palletsArray[i].GetComponent<GUITexture>().pixelInset.width + Screen.width;
						// The row shrinks to buttonPressFraction of its size about its centre: a
						// 590-pixel-wide row loses 29.5 pixels, becoming 560.5 wide, and its left
						// edge moves right by 14.75.
						float shiftX = pressedWidth * (1 - buttonPressFraction) / 2;
						pressedWidth = pressedWidth * buttonPressFraction - Screen.width;
						float pressedHeight = palletsArray[i].GetComponent<GUITexture>().pixelInset.height + Screen.height;
						float shiftY = pressedHeight * (1 - buttonPressFraction) / 2;
						pressedHeight = pressedHeight * buttonPressFraction - Screen.height;
						palletsArray[i].GetComponent<GUITexture>().pixelInset = new Rect(palletsArray[i].GetComponent<GUITexture>().pixelInset.x + shiftX,
																						palletsArray[i].GetComponent<GUITexture>().pixelInset.y + shiftY,
																						pressedWidth,
																						pressedHeight);
						// Photo, label and medal are rescaled from the pressed size with the same
						// ratios used when building.
						float pressedPhotoSide = (pressedHeight + Screen.height) * 0.72f;
						float pressedPhotoGapX = 0.055f * (pressedWidth + Screen.width);
						float pressedPhotoGapY = 0.145f * (pressedHeight + Screen.height);
						palletsArray[i].transform.GetChild(0).gameObject.GetComponent<GUITexture>().pixelInset = new Rect(palletsArray[i].GetComponent<GUITexture>().pixelInset.x + pressedPhotoGapX,
																															palletsArray[i].GetComponent<GUITexture>().pixelInset.y + pressedPhotoGapY,
																															pressedPhotoSide - Screen.width, pressedPhotoSide - Screen.height);
						
						palletsArray[i].transform.GetChild(1).gameObject.GetComponent<GUIText>().fontSize = (int)(labelSize * buttonPressFraction);
						
						if (palletsArray[i].transform.childCount > 2)
						{
							palletsArray[i].transform.GetChild(2).gameObject.GetComponent<GUITexture>().pixelInset = new Rect(palletsArray[i].GetComponent<GUITexture>().pixelInset.x + (pressedWidth + Screen.width) * 0.85f, 
																																palletsArray[i].GetComponent<GUITexture>().pixelInset.y + (pressedHeight + Screen.height) * 0.35f, 
																																pressedPhotoSide*0.6f - Screen.width, pressedPhotoSide*0.6f*1.16f - Screen.height);
						}
					}
				}
 			}
		
			// Stopping parent's tweens ends any return slide or shake in progress.
			iTween.Stop(parent);
			isTouched = 1;
			// A press counts as a tap until a drag moves the list.
			isMoved = 0;
			
			prevPoint = currPoint;
		}
		
	}
	
	 
	 void OnMouseDrag()
	{
		if (isInitialized > 0)
		{
			Vector2 currPoint = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			
			// Pointer travel this frame, scaled by Time.deltaTime * 60 so it reads as pixels per
			// 60 Hz frame: dragging down 10 pixels gives a speed of 10 and moves parent down by 10
			// / Screen.height.
			speed = (prevPoint.y - currPoint.y) * Time.deltaTime * 60;
			// Past either limit the drag is quartered, giving resistance until the release lets
			// Update pull the list back.
			if (parent.transform.position.y < upperEnd)
			{
				speed = speed/4;
			}
			if (parent.transform.position.y > lowerEnd)
			{
				speed = speed/4;
			}
			
			
			parent.transform.position = new Vector3 (parent.transform.position.x, parent.transform.position.y - speed/Screen.height, parent.transform.position.z);
			
			// Any movement marks the gesture as a drag and returns every row, the pressed one
			// included, to its resting layout, since both branches below compute the same rects.
			if (palletsArray != null && speed != 0)
 			{
 				isMoved = 1;
	 			for (int i=0; i<palletsArray.Length; i++)
				{
					var palletRect = new Rect(palletsArray[i].GetComponent<GUITexture>().pixelInset.x - Screen.width/2f, palletsArray[i].GetComponent<GUITexture>().pixelInset.y - Screen.height/2f, palletsArray[i].GetComponent<GUITexture>().pixelInset.width + Screen.width, palletsArray[i].GetComponent<GUITexture>().pixelInset.height + Screen.height);
					if (palletRect.Contains(new Vector2(currPoint.x, currPoint.y - parentPositionInPixels.y)))
					{
						// Resting rect recomputed from the index as row i+1, matching the
						// positions used when building.
						Vector2 palletPosition = new Vector2(palletGap, Screen.height-(palletHeight + palletGap)*(i+1));
						palletsArray[i].GetComponent<GUITexture>().pixelInset = new Rect(Screen.width/2f + palletPosition.x, Screen.height/2f + palletPosition.y, palletWidth-Screen.width, palletHeight-Screen.height);
						
						palletsArray[i].transform.GetChild(0).gameObject.GetComponent<GUITexture>().pixelInset = new Rect(Screen.width/2f + palletPosition.x + photoGapX,
																															Screen.height/2f + palletPosition.y + photoGapY,
																															photoSide-Screen.width, photoSide-Screen.height);
																															
						palletsArray[i].transform.GetChild(1).gameObject.GetComponent<GUIText>().fontSize = labelSize;
						
						if (palletsArray[i].transform.childCount > 2)
						{
							palletsArray[i].transform.GetChild(2).gameObject.GetComponent<GUITexture>().pixelInset = new Rect(Screen.width/2f + palletPosition.x + palletWidth * 0.85f,
																																Screen.height/2f + palletPosition.y + palletHeight * 0.35f, 
																																photoSide*0.6f-Screen.width, photoSide*0.6f*1.16f-Screen.height);
						}
					}
					else
					{
						Vector2 palletPosition1 = new Vector2(palletGap, Screen.height-(palletHeight + palletGap)*(i+1));
						palletsArray[i].GetComponent<GUITexture>().pixelInset = new Rect(Screen.width/2f + palletPosition1.x, Screen.height/2f + palletPosition1.y, palletWidth-Screen.width, palletHeight-Screen.height);
						
						palletsArray[i].transform.GetChild(0).gameObject.GetComponent<GUITexture>().pixelInset = new Rect(Screen.width/2f+palletPosition1.x+photoGapX, 
																															Screen.height/2f+palletPosition1.y+photoGapY, 
																															photoSide-Screen.width, photoSide-Screen.height);
						palletsArray[i].transform.GetChild(1).gameObject.GetComponent<GUIText>().fontSize = labelSize;
						if (palletsArray[i].transform.childCount > 2)
						{
							palletsArray[i].transform.GetChild(2).gameObject.GetComponent<GUITexture>().pixelInset = new Rect(Screen.width/2f + palletPosition1.x + palletWidth * 0.85f, 
																																Screen.height/2f + palletPosition1.y + palletHeight * 0.35f, 
																																photoSide*0.6f-Screen.width, photoSide*0.6f*1.16f-Screen.height);
						}
					}
				}
 			}
			
			prevPoint = currPoint;
		}
		
	}
	
	 void OnMouseUp()
	{
		if (isInitialized > 0)
		{
			Vector2 currPoint = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			
			if (palletsArray != null)
 			{
	 			for (int i=0; i<palletsArray.Length; i++)
				{
					var palletRect = new Rect(palletsArray[i].GetComponent<GUITexture>().pixelInset.x - Screen.width/2f, palletsArray[i].GetComponent<GUITexture>().pixelInset.y - Screen.height/2f, palletsArray[i].GetComponent<GUITexture>().pixelInset.width + Screen.width, palletsArray[i].GetComponent<GUITexture>().pixelInset.height + Screen.height);
					// The row under the release point is the one acted on, and every row is
					// returned to its resting layout.
					if (palletRect.Contains(new Vector2(currPoint.x, currPoint.y - parentPositionInPixels.y)))
					{
						Vector2 palletPosition = new Vector2(palletGap, Screen.height-(palletHeight + palletGap)*(i+1));
						palletsArray[i].GetComponent<GUITexture>().pixelInset = new Rect(Screen.width/2f + palletPosition.x, Screen.height/2f + palletPosition.y, palletWidth-Screen.width, palletHeight-Screen.height);
						
						palletsArray[i].transform.GetChild(0).gameObject.GetComponent<GUITexture>().pixelInset = new Rect(Screen.width/2f + palletPosition.x + photoGapX,
																															Screen.height/2f + palletPosition.y + photoGapY,
																															photoSide-Screen.width, photoSide-Screen.height);
																															
						palletsArray[i].transform.GetChild(1).gameObject.GetComponent<GUIText>().fontSize = labelSize;
						
						if (palletsArray[i].transform.childCount > 2)
						{
							palletsArray[i].transform.GetChild(2).gameObject.GetComponent<GUITexture>().pixelInset = new Rect(Screen.width/2f + palletPosition.x + palletWidth * 0.85f,
																																Screen.height/2f + palletPosition.y + palletHeight * 0.35f, 
																																photoSide*0.6f-Screen.width, photoSide*0.6f*1.16f-Screen.height);
						}
						
						// Only a release with no drag counts as a tap.
						if (isMoved == 0)
						{
							// Without a login, the tap only raises loginRequest for other code to
							// act on.
							if (FacebookInterface.isLoggedIn == false)
							{
								FacebookInterface.loginRequest = true;
							}
							
							//3 Choices Available: Login, Invite, Challenge
							if (FacebookInterface.isLoggedIn == true)
							{
								// Rows 1 to scores.Count are score rows; later rows are invite
								// rows for friends without scores.
								if (i+1 <= LocalFacebookManager.scores.Count)
								{
									// Tapping your own score row raises friendInviteRequest
									// instead of sending yourself a challenge.
									if(String.Equals(friendIds[i], FB.UserId))
									{
										//What do you want from pointless conversation with yourself?
										FacebookInterface.friendInviteRequest = true;
									}
									else
									{
										string[] recipient = { friendIds[i] };
										// The challenge carries the stored playerScore both in the
										// message and in the request data, as in
										// {"challenge_score":250}.
										FB.AppRequest( "I have scored "+ PlayerPrefs.GetInt("playerScore") +" in Smash & Crash. Can you beat it?", 
															recipient, 
															string.Empty, 
															null, 
															null, 
															"{\"challenge_score\":"+PlayerPrefs.GetInt("playerScore")+"}", //data
															"Smash & Crash Challenge!", 
															new Facebook.FacebookDelegate(appRequestCallback));
										
									}
									
									print ("Challenge: " + friendIds[i]);
								}
								else
								{
									// Invite rows send a plain request with empty data.
									string[] recipient = { friendIds[i] };
									FB.AppRequest( "Smash & Crash is smashing! Check it out.", 
														recipient, 
														string.Empty, 
														null, 
														null, 
														string.Empty, 
														"Play Smash & Crash with me!", 
														new Facebook.FacebookDelegate(appRequestCallback));
									
									print ("Invite: " + friendIds[i]);
								}
							}
						}
					}
					else
					{
						Vector2 palletPosition1 = new Vector2(palletGap, Screen.height-(palletHeight + palletGap)*(i+1));
						palletsArray[i].GetComponent<GUITexture>().pixelInset = new Rect(Screen.width/2f + palletPosition1.x, Screen.height/2f + palletPosition1.y, palletWidth-Screen.width, palletHeight-Screen.height);
						
						palletsArray[i].transform.GetChild(0).gameObject.GetComponent<GUITexture>().pixelInset = new Rect(Screen.width/2f+palletPosition1.x+photoGapX, 
																															Screen.height/2f+palletPosition1.y+photoGapY, 
																															photoSide-Screen.width, photoSide-Screen.height);
						palletsArray[i].transform.GetChild(1).gameObject.GetComponent<GUIText>().fontSize = labelSize;
						
						if (palletsArray[i].transform.childCount > 2)
						{
							palletsArray[i].transform.GetChild(2).gameObject.GetComponent<GUITexture>().pixelInset = new Rect(Screen.width/2f + palletPosition1.x + palletWidth * 0.85f, 
																																Screen.height/2f + palletPosition1.y + palletHeight * 0.35f, 
																																photoSide*0.6f-Screen.width, photoSide*0.6f*1.16f-Screen.height);
						}
					}
				}
 			}
			// Releasing lets Update carry on with the last drag speed as inertia.
			isTouched = 0;
		}
	}
	
	void OnMouseExit()
	{
	}
	
	/// <summary>
	/// Logs whether the request dialog was cancelled or sent; a null result, or text that does not
	/// parse to a JSON object, is ignored.
	/// </summary>
	private void appRequestCallback (FBResult result) {
		Util.Log ("appRequestCallback");
		
		if (result != null) {
			var responseObject = Json.Deserialize(result.Text) as Dictionary<string, object>;
			if (responseObject == null) return;
			
			object obj = 0;
			if (responseObject.TryGetValue ("cancelled", out obj)) {
				Util.Log ("Request cancelled");
			} else if (responseObject.TryGetValue ("request", out obj)) {
				Util.Log ("Request sent");
			}
		}
	}

}
