/*
 * Runs the cash shop screen. Start fills four cash packs and prices, places a price label over
 * each of four buttons, shows the saved availableCash, prepares a hidden purchase alert and slides
 * the frames apart. Update handles navigation like the other menu screens and reacts to the static
 * cashBoughtFlag, which other code sets: -1 shows a covering background, a value above 100
 * refreshes the cash and shows the alert, and 1 hides the alert. SmoothMoveSides is a coroutine
 * that eases a GUITexture toward a pixel position one step per frame.
 */
using UnityEngine;
using System.Collections;

public class Shop : MonoBehaviour {
	
	public GUITexture btn1;
	public GUITexture btn2;
	public GUITexture btn3;
	public GUITexture btn4;
	
	public GUITexture frameRight;
	public GUITexture frameLeft;
	public static int navigate;
	public static int navigateBackUp;
	public AudioClip closeSound;
	
	public AudioClip bonusSound;
	
	
	AKLabel cashLabel;
	int availableCash;
	
	public Transform alertGroup;
	public Transform hideBg;
	
	public Transform labelPrefab;
	AKLabel alertLabel;
	

	/// <summary>
	/// Indices 1 to 4 pair with btn1 to btn4 and with the same indices of packPrice; index 0 and 5
	/// to 9 stay 0.
	/// </summary>
	public static int[] cashPack;
	public static float[] packPrice;
	public static int cashBoughtFlag;
	
	
	public void Start ()
	{
		if ( PlayerPrefs.GetInt ("option4") == 2 ) GetComponent<AudioSource> ().volume = 0;
		
		alertGroup.gameObject.active = false;
		hideBg.gameObject.active = false;
		
		cashPack = new int[10];
		cashPack[1] = 45000;
		cashPack[2] = 100000;
		cashPack[3] = 175000;
		cashPack[4] = 250000;
		
		packPrice = new float[10];
		packPrice[1] = 0.99f;
		packPrice[2] = 1.99f;
		packPrice[3] = 2.99f;
		packPrice[4] = 3.99f;
		
		cashBoughtFlag = 0;
		
		// Scales with screen width against a 1024-pixel base with a floor of 12: width 1024 gives
		// 20, width 480 gives 9, raised to 12.
		int fontSize = 20*Screen.width/1024;
		if ( fontSize < 12) fontSize =   12;
		
		// Turns the button's bottom-left pixelInset into centre-origin coordinates: x is the
		// button's horizontal centre and y sits 2.5% of screen height above its bottom edge. The
		// text reads e.g. "45000 - $0.99".
		AKLabel btn1price = new AKLabel(labelPrefab, new Vector3( (-Screen.width/2f)+btn1.pixelInset.x+((btn1.pixelInset.width)/2), (-Screen.height/2f)+ btn1.pixelInset.y + (Screen.height*0.025f)  ,1), string.Format("{0:F0} - ${1:F2}", cashPack[1], packPrice[1]), fontSize);
		btn1price.setAnchor (TextAnchor.MiddleCenter);
		btn1price.setAlignment (TextAlignment.Center);
		btn1price.setColor (new Color (0.039215688f, 0.039215688f, 0.039215688f, 1));

		
		AKLabel btn2price = new AKLabel(labelPrefab, new Vector3( (-Screen.width/2f)+btn2.pixelInset.x+((btn2.pixelInset.width)/2), (-Screen.height/2f)+ btn2.pixelInset.y + (Screen.height*0.025f)  ,1), string.Format("{0:F0} - ${1:F2}", cashPack[2], packPrice[2]), fontSize);
		btn2price.setAnchor (TextAnchor.MiddleCenter);
		btn2price.setAlignment (TextAlignment.Center);
		btn2price.setColor (new Color (0.039215688f, 0.039215688f, 0.039215688f, 1));

		
		AKLabel btn3price = new AKLabel(labelPrefab, new Vector3( (-Screen.width/2f)+btn3.pixelInset.x+((btn3.pixelInset.width)/2), (-Screen.height/2f)+ btn3.pixelInset.y + (Screen.height*0.025f)  ,1), string.Format("{0:F0} - ${1:F2}", cashPack[3], packPrice[3]), fontSize);
		btn3price.setAnchor (TextAnchor.MiddleCenter);
		btn3price.setAlignment (TextAlignment.Center);
		btn3price.setColor (new Color (0.039215688f, 0.039215688f, 0.039215688f, 1));

		
		AKLabel btn4price = new AKLabel(labelPrefab, new Vector3( (-Screen.width/2f)+btn4.pixelInset.x+((btn4.pixelInset.width)/2), (-Screen.height/2f)+ btn4.pixelInset.y + (Screen.height*0.025f)  ,1), string.Format("{0:F0} - ${1:F2}", cashPack[4], packPrice[4]), fontSize);
		btn4price.setAnchor (TextAnchor.MiddleCenter);
		btn4price.setAlignment (TextAlignment.Center);
		btn4price.setColor (new Color (0.039215688f, 0.039215688f, 0.039215688f, 1));

		

		int bigFontSize = 25*Screen.width/1024;
		
		availableCash = PlayerPrefs.GetInt("availableCash", 0);
		
		// Placed fontSize*5 pixels left of the right edge and 140/320 of the screen height above
		// centre, with text 1.3 times the price size.
		cashLabel = new AKLabel(labelPrefab, new Vector3( ( Screen.width/2f ) - ( fontSize * 5 ), 140*Screen.height/320, 1 ), string.Format("{0:F0}", availableCash), fontSize*1.3f);
		cashLabel.setAnchor (TextAnchor.MiddleCenter);
		cashLabel.setAlignment (TextAlignment.Center);
		
		
		alertLabel = new AKLabel(labelPrefab, new Vector3( 0, Screen.height*0.1f, 7), string.Format("PURCHASE SUCCESSFULL", 1231), fontSize*1.3f);
		alertLabel.setAnchor (TextAnchor.MiddleCenter);
		alertLabel.setAlignment (TextAlignment.Center);
		
		// Stays hidden until Update sees a purchase value above 100.
		alertLabel.setActive (false);
		

		GetComponent<AudioSource>().PlayOneShot(closeSound);
		
	    iTween.MoveTo(    frameRight.gameObject, iTween.Hash("position", new Vector3( 1, frameRight.pixelInset.y, 10), "easetype", iTween.EaseType.linear, "time", 0.5f));
		iTween.MoveTo(     frameLeft.gameObject, iTween.Hash("position", new Vector3(-1, frameRight.pixelInset.y, 10), "easetype", iTween.EaseType.linear, "time", 0.5f));
		

		
	}
	
	/// <summary>
	/// Rereads availableCash from PlayerPrefs rather than adding a pack amount, so the label shows
	/// whatever value was last saved.
	/// </summary>
	public void updateCash()
	{
		availableCash = PlayerPrefs.GetInt("availableCash", 0);
		cashLabel.setString ( string.Format("{0:F0}", availableCash) );
		GetComponent<AudioSource>().PlayOneShot(bonusSound);
	}
	
	
	public System.Collections.IEnumerator SmoothMoveSides (GUITexture image, Vector2 endpos, float seconds)
	{			
		// One loop step per rendered frame, so the duration matches seconds only at 60 frames per
		// second. Steps shrink linearly: with seconds 0.5, frame is 30, the divisor is 30*29/2 =
		// 435, and a 100-pixel move gives steps of 100*30/435 ≈ 6.9 down to 100/435 ≈ 0.23 pixels.
		float frame = seconds * 60;
		// A zero distance counts as -1; the clamps then hold the axis at the target.
		int dirX = ( (endpos.x - image.GetComponent<GUITexture>().pixelInset.x) <= 0 ) ? -1 : 1;
		int dirY = ( (endpos.y - image.GetComponent<GUITexture>().pixelInset.y) <= 0 ) ? -1 : 1;
		float smalldx = ( endpos.x - image.GetComponent<GUITexture>().pixelInset.x ) / ( frame * (frame - 1) /2 );
		float smalldy = ( endpos.y - image.GetComponent<GUITexture>().pixelInset.y ) / ( frame * (frame - 1) /2 );
		float diff = Time.time;
		
		while (frame > 0) 
		{
			// Steps of frame, frame-1, ... 1 sum to frame*(frame+1)/2, more than the divisor, so
			// the total passes the target and the clamps below stop it there.
			Vector2 newpos = new Vector2(image.GetComponent<GUITexture>().pixelInset.x + smalldx*frame, image.GetComponent<GUITexture>().pixelInset.y + smalldy*frame);
			if ( dirX == 1 && newpos.x>endpos.x ) newpos.x=endpos.x;
			if ( dirX == -1 && newpos.x<endpos.x ) newpos.x=endpos.x;
			if ( dirY == 1 && newpos.y>endpos.y ) newpos.y=endpos.y;
			if ( dirY == -1 && newpos.y<endpos.y ) newpos.y=endpos.y;
			
			image.GetComponent<GUITexture>().pixelInset = new Rect(newpos.x,newpos.y,image.GetComponent<GUITexture>().pixelInset.width,image.GetComponent<GUITexture>().pixelInset.height);
			yield return null;
			frame -= 1;
		}
		
	}//End OF FUNCTION Smoothmove
	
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
			navigate = 0;
			GetComponent<AudioSource>().PlayOneShot(closeSound);
			iTween.MoveTo(frameRight.gameObject, iTween.Hash("position", new Vector3( 0, frameRight.pixelInset.y, 10), "easetype", iTween.EaseType.linear, "time", 0.3f, "oncompletetarget", this.gameObject, "oncomplete", "navigatenow"));
		    iTween.MoveTo(frameLeft.gameObject, iTween.Hash("position", new Vector3( 0, frameRight.pixelInset.y, 10), "easetype", iTween.EaseType.linear, "time", 0.3f));
	    }
				
				
	} // END FUNCTION checkNavigationButtons
	
	public void Update()
	{
		checkNavigationButtons ();
		
		// Checked before the other states; both this branch and the 1 branch reset the flag to 0,
		// so the 0 branch below also runs in the same frame and hides hideBg.
		if (cashBoughtFlag > 100 )
		{
			updateCash();
			
			hideBg.gameObject.active = false;
			alertGroup.gameObject.active = true;
			alertLabel.setActive (true);
			cashBoughtFlag = 0 ;
		}
		
		if (cashBoughtFlag == 1 )
		{
			//DISABLE ALERT
			alertGroup.gameObject.active=false;
			alertLabel.setActive (false);
			hideBg.gameObject.active = false;
			cashBoughtFlag = 0 ;
		}
		
		// hideBg stays shown for as long as the flag remains -1.
		if (cashBoughtFlag == -1 )
		{
			hideBg.gameObject.active = true;
		}
		
		if (cashBoughtFlag == 0 )
		{
			hideBg.gameObject.active = false;
		}
	}
	
	public void Main () {}
}
