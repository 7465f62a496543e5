using UnityEngine;

public class MainMenu: MonoBehaviour {		
	public GUITexture frameRight;
	public GUITexture frameLeft;
	public static int navigate;
	public static int navigateBackUp;
	public AudioClip closeSound;
	public Transform Ad_Mob_prefab;
	
	public void Awake () 
	{
		MusicPlayingScipt.targetMusicFlag = "menu";
		// Sound option 2 means off, so this scene's effects are muted.
		if ( PlayerPrefs.GetInt ("option4") == 2 ) GetComponent<AudioSource> ().volume = 0;
		string language = PlayerPrefs.GetString("language", "default");
		
		language = "en"; // Remove this line if you want game to be available in all the translated languages set by the OS
		
		// GetInt returns 0 for a missing key, so defaults are written only on first launch.
		if(PlayerPrefs.GetInt ( "option1" ) ==0)
		{
			// Default Options Initialised 
			PlayerPrefs.SetInt ( "option1", 1 );	// Gameplay Mode                  1 = Normal,  2 = Insane
			PlayerPrefs.SetInt ( "option2", 2 );	// Controller Type                1 = Tilt,    2 = Auto,   3 = Manual, 4 = Touch
			PlayerPrefs.SetInt ( "option3", 1 );	// Music Playing                  1 = On,      2 = Off
			PlayerPrefs.SetInt ( "option4", 1 );	// Sound Playing                  1 = On,      2 = Off
			
			
			
			// SET THE LANGUAGE TO EQUIVALENT OF THE OPERATING SYSTEM
			/******************************************  ALL OPTIONS  *********************************************
			El Primero - English     	Le Premiere   - French   	Der Erste   - German  	  Primo    - Italian 
			Set PlayerPref as 0     	Set PlayerPref as 1     	Set PlayerPref as 2     	Set PlayerPref as 3  
			*******************************************************************************************************/
			
			// Spanish: "es" , Its 4th Option
			
			// Chinese: "zh" , Its 5th Option
			
			// Japanese: "ja" , Its 6th Option
			
			// Arabic: "ar" , Its 7th Option
			
			if(language.StartsWith("en")) PlayerPrefs.SetInt ( "mylanguage", 0 );
			// The prefixes are mutually exclusive. With no match, mylanguage stays unset and
			// Language reads 0.
			if(language.StartsWith("fr")) PlayerPrefs.SetInt ( "mylanguage", 1 );
			if(language.StartsWith("de")) PlayerPrefs.SetInt ( "mylanguage", 2 );
			if(language.StartsWith("it")) PlayerPrefs.SetInt ( "mylanguage", 3 );
			if(language.StartsWith("es")) PlayerPrefs.SetInt ( "mylanguage", 4 );
			if(language.StartsWith("zh")) PlayerPrefs.SetInt ( "mylanguage", 5 );
			if(language.StartsWith("ja")) PlayerPrefs.SetInt ( "mylanguage", 6 );
			if(language.StartsWith("ar")) PlayerPrefs.SetInt ( "mylanguage", 7 );
		}
		
	} // ENDS AWAKE FUNCTION
	
	
	public void Start ()
	{
		Application.targetFrameRate = 60;		
		GetComponent<AudioSource>().PlayOneShot(closeSound);
		
		// Both frames use frameRight's y, which keeps them level as they slide apart over 0.5
		// seconds.
		iTween.MoveTo(frameRight.gameObject, iTween.Hash("position", new Vector3( 1, frameRight.pixelInset.y, 10), "easetype", iTween.EaseType.linear, "time", 0.5f));
		iTween.MoveTo(frameLeft.gameObject, iTween.Hash("position", new Vector3( -1, frameRight.pixelInset.y, 10), "easetype", iTween.EaseType.linear, "time", 0.5f));
		
		// LAUNCHES INTERSTITIAL  AD EVERYTIME :D   -  YOU CAN ALSO CHANGE IT TO DISPLAY AFTER EVERY ALTERNATE GO ETC
		JCBridge.LaunchAdInterstitial();
	}
	
	/// <summary>
	/// Called by name from iTween's oncomplete, so renaming it breaks navigation. Codes: 1
	/// VehicleSelection, 2 Options, 3 Menu. The code is reset to 0 so each load happens once.
	/// </summary>
	public void navigatenow      ()
	{
		if ( navigateBackUp == 1)  { Application.LoadLevel ("VehicleSelection");  navigateBackUp = 0;}
		if ( navigateBackUp == 2)  { Application.LoadLevel ("Options");           navigateBackUp = 0;}
		if ( navigateBackUp == 3)  { Application.LoadLevel ("Menu");              navigateBackUp = 0;}

	} // ENDS NAVIGATE FUNCTION
	
	public void checkNavigationButtons ()
	{
		if ( navigate != 0 )
		{

			// navigate is cleared at once, so a request starts the closing animation only one
			// time. The code is kept in navigateBackUp until the frames meet.
			navigateBackUp = navigate;
			navigate = 0;
			GetComponent<AudioSource>().PlayOneShot(closeSound);
			// Only the right frame carries the callback, so the scene loads once after both
			// 0.3-second moves.
			iTween.MoveTo(frameRight.gameObject, iTween.Hash("position", new Vector3( 0, frameRight.pixelInset.y, 10), "easetype", iTween.EaseType.linear, "time", 0.3f,"oncompletetarget", this.gameObject, "oncomplete", "navigatenow"));
		    iTween.MoveTo(frameLeft.gameObject, iTween.Hash("position", new Vector3( 0, frameRight.pixelInset.y, 10), "easetype", iTween.EaseType.linear, "time", 0.3f));
	    }
				
				
	} // END FUNCTION checkNavigationButtons
	
	
	public void Update()
	{
		checkNavigationButtons ();
	}
	
	public void Main () {}
}
