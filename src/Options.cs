/*
 * Runs the options screen's open and close transitions. Start mutes this object's sound when
 * option4 is 2, plays the close sound and slides the two frame textures apart. Other code sets the
 * static navigate to a nonzero code; Update then copies it to navigateBackUp, clears it and slides
 * both frames to the centre, and when the right frame's tween ends iTween calls navigatenow, which
 * loads Menu for 1 or VehicleSelection for 2.
 */
using UnityEngine;

public class Options: MonoBehaviour {
	
	public GUITexture frameRight;
	public GUITexture frameLeft;
	public static int navigate;
	public static int navigateBackUp;
	public AudioClip closeSound;
	
	public void Start ()
	{
		if ( PlayerPrefs.GetInt ("option4") == 2 ) GetComponent<AudioSource> ().volume = 0;
   		Application.targetFrameRate = 60;
		GetComponent<AudioSource>().PlayOneShot(closeSound);
		
		iTween.MoveTo(frameRight.gameObject, iTween.Hash("position", new Vector3( 1, frameRight.pixelInset.y, 10), "easetype", iTween.EaseType.linear, "time", 0.5f));
		iTween.MoveTo(frameLeft.gameObject, iTween.Hash("position", new Vector3( -1, frameRight.pixelInset.y, 10), "easetype", iTween.EaseType.linear, "time", 0.5f));

	}
	
	public void navigatenow      ()
	{
		if ( navigateBackUp == 1)  { Application.LoadLevel ("Menu");              navigateBackUp = 0;}
		if ( navigateBackUp == 2)  { Application.LoadLevel ("VehicleSelection");  navigateBackUp = 0;}

	} // ENDS NAVIGATE FUNCTION
	
	public void checkNavigationButtons ()
	{
		if ( navigate != 0 )
		{
			navigateBackUp = navigate;
			// Clearing at once stops later frames from restarting the closing tween while it runs.
			navigate = 0;
			
			
			// option4 is read again here rather than relying on Start, so a value changed since
			// Start takes effect for this sound.
			if ( PlayerPrefs.GetInt ("option4") == 1 ) GetComponent<AudioSource> ().volume = 1;
			if ( PlayerPrefs.GetInt ("option4") == 2 ) GetComponent<AudioSource> ().volume = 0;
			
			GetComponent<AudioSource>().PlayOneShot(closeSound);
			
			iTween.MoveTo(frameRight.gameObject, iTween.Hash("position", new Vector3( 0, frameRight.pixelInset.y, 10), "easetype", iTween.EaseType.linear, "time", 0.3f, "oncompletetarget", this.gameObject, "oncomplete", "navigatenow"));
		    iTween.MoveTo(frameLeft.gameObject, iTween.Hash("position", new Vector3( 0, frameRight.pixelInset.y, 10), "easetype", iTween.EaseType.linear, "time", 0.3f));
	    }
				
	} // END FUNCTION checkNavigationButtons
	
	
	public void Update()
	{
		checkNavigationButtons ();
	}
	
	
	public void Main () {}
}
