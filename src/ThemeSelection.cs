/*
 * Runs a theme-purchase screen. Start fills pack prices, places price labels over three buttons,
 * adds a cash label and a hidden alert, and slides two frame textures outward. The public static
 * fields navigate, buyThemeFlag and currentPurchase act as shared state that Update polls every
 * frame. A buyThemeFlag of 1 opens the alert, 0 closes it, and 2 completes the purchase of pack
 * currentPurchase by saving it, deducting its price and refreshing the cash display. A nonzero
 * navigate closes the frames, and the scene loads only when that tween ends.
 */
using System;
using UnityEngine;

[Serializable]
public class ThemeSelection : MonoBehaviour
{
	public GUITexture btn2;
	public GUITexture btn3;
	public GUITexture btn4;
	public GUITexture frameRight;
	public GUITexture frameLeft;
	[NonSerialized()]
	public static int navigate;
	[NonSerialized()]
	public static int navigateBackUp;
	public AudioClip closeSound;
	public Transform alertGroup;
	public GUITexture buyButton;
	public GUITexture getcoinsButton;
	[NonSerialized()]
	public static int buyThemeFlag;
	[NonSerialized()]
	public static int currentPurchase;
	private AKLabel alertLabel;
	private AKLabel label_222;
	private AKLabel label_333;
	private AKLabel label_444;
	public Transform labelPrefab;
	public AudioClip cashSound;
	private AKLabel cashLabel;
	private int availableCash;
	[NonSerialized()]
	public static int[] cashPack;
	[NonSerialized()]
	public static float[] packPrice;
	
	public virtual void Start()
	{
		// A stored option4 value of 2 mutes this object's audio source.
		if (PlayerPrefs.GetInt("option4") == 2)
		{
			GetComponent<AudioSource>().volume = 0;
		}
		// Only indices 1 to 4 are set, and entries 2 to 4 are the prices shown on the three
		// buttons.
		cashPack = new int[10];
		cashPack[1] = 20000;
		cashPack[2] = 35000;
		cashPack[3] = 75000;
		cashPack[4] = 90000;
		buyThemeFlag = 0;
		alertGroup.gameObject.active = false;
		// Integer math scales text with screen width: 1024 px gives 20, while 512 px gives 10,
		// which the check below raises to 12.
		int characterSize = 20 * Screen.width / 1024;
		if (characterSize < 12)
		{
			characterSize = 12;
		}
		// Places the label 45% across and 28% up the button's pixel inset, shifted by half the
		// screen size so it is measured from the screen centre.
		label_222 = new AKLabel(labelPrefab, new Vector3(-Screen.width / 2f + (btn2.pixelInset.x + btn2.pixelInset.width * 0.45f), -Screen.height / 2f + btn2.pixelInset.y + btn2.pixelInset.height * 0.28f, 1), string.Format("{0:F0}", cashPack[2]), characterSize);
		label_222.setAnchor(TextAnchor.MiddleLeft);
		label_222.setAlignment(TextAlignment.Center);
		label_333 = new AKLabel(labelPrefab, new Vector3(-Screen.width / 2f + (btn3.pixelInset.x + btn3.pixelInset.width * 0.45f), -Screen.height / 2f + btn3.pixelInset.y + btn3.pixelInset.height * 0.28f, 1), string.Format("{0:F0}", cashPack[3]), characterSize);
		label_333.setAnchor(TextAnchor.MiddleLeft);
		label_333.setAlignment(TextAlignment.Center);
		label_444 = new AKLabel(labelPrefab, new Vector3(-Screen.width / 2f + (btn4.pixelInset.x + btn4.pixelInset.width * 0.45f), -Screen.height / 2f + btn4.pixelInset.y + btn4.pixelInset.height * 0.28f, 1), string.Format("{0:F0}", cashPack[4]), characterSize);
		label_444.setAnchor(TextAnchor.MiddleLeft);
		label_444.setAlignment(TextAlignment.Center);
		 
		GetComponent<AudioSource>().PlayOneShot(closeSound);
		iTween.MoveTo(frameRight.gameObject, iTween.Hash("position", new Vector3(1, frameRight.pixelInset.y, 10), "easetype", iTween.EaseType.easeInSine, "time", 0.5f));
		iTween.MoveTo(frameLeft.gameObject, iTween.Hash("position", new Vector3(-1, frameRight.pixelInset.y, 10), "easetype", iTween.EaseType.easeInSine, "time", 0.5f));
		alertLabel = new AKLabel(labelPrefab, new Vector3(15 * Screen.width / 1024, 42 * Screen.height / 768, 7), string.Format("DO YOU WANT TO BUY THIS ITEM FOR \n{0:F0} CASH?", 1231), characterSize * 1.3f);
		alertLabel.setAnchor(TextAnchor.MiddleLeft);
		alertLabel.setAlignment(TextAlignment.Center);
		alertLabel.setActive(false);
		// Caches the saved balance, defaulting to 0 when nothing is stored.
		availableCash = PlayerPrefs.GetInt("availableCash", 0);
		cashLabel = new AKLabel(labelPrefab, new Vector3(Screen.width / 2f - characterSize * 5, 140 * Screen.height / 320, 1), string.Format("{0:F0}", availableCash), characterSize * 1.3f);
		cashLabel.setAnchor(TextAnchor.MiddleCenter);
		cashLabel.setAlignment(TextAlignment.Center);
		// A themeStatus_N of 1 marks pack N as owned, so its price label is hidden.
		if (PlayerPrefs.GetInt(string.Format("themeStatus_{0:F0}", 2)) == 1)
		{
			label_222.setActive(false);
		}
		if (PlayerPrefs.GetInt(string.Format("themeStatus_{0:F0}", 3)) == 1)
		{
			label_333.setActive(false);
		}
		if (PlayerPrefs.GetInt(string.Format("themeStatus_{0:F0}", 4)) == 1)
		{
			label_444.setActive(false);
		}
	}
	
	public virtual void navigatenow()
	{
		// Only values 1, 2 and 3 load a scene; each resets the value to 0 after the load call.
		if (navigateBackUp == 1)
		{
			 
			Application.LoadLevel("VehicleSelection");
			navigateBackUp = 0;
		}
		if (navigateBackUp == 2)
		{
			 
			Application.LoadLevel("GamePlay_1");
			navigateBackUp = 0;
		}
		if (navigateBackUp == 3)
		{
			 
			Application.LoadLevel("Shop");
			navigateBackUp = 0;
		}
	}
	
	public virtual void checkNavigationButtons()
	{
		 
		if (navigate != 0)
		{
			// Clearing navigate makes this fire once, and the copy keeps the target until the
			// tween's oncomplete calls navigatenow.
			navigateBackUp = navigate;
			navigate = 0;
			 
			GetComponent<AudioSource>().PlayOneShot(closeSound);
			// Only the right frame's tween has an oncomplete callback, so navigatenow runs once
			// per close.
			iTween.MoveTo(frameRight.gameObject, iTween.Hash("position", new Vector3(0, frameRight.pixelInset.y, 10), "easetype", iTween.EaseType.easeInSine, "time", 0.3f, "oncompletetarget", gameObject, "oncomplete", "navigatenow"));
			iTween.MoveTo(frameLeft.gameObject, iTween.Hash("position", new Vector3(0, frameRight.pixelInset.y, 10), "easetype", iTween.EaseType.easeInSine, "time", 0.3f));
		}
	}
	
	public virtual void Update()
	{
		 
		checkNavigationButtons();
		// The active check stops showAlert from rerunning every frame while the flag stays 1.
		if ((buyThemeFlag == 1) && !alertGroup.gameObject.active)
		{
			showAlert();
		}
		if ((buyThemeFlag == 0) && alertGroup.gameObject.active)
		{
			alertGroup.gameObject.active = false;
			alertLabel.setActive(false);
		}
		// Hiding the alert group here means the purchase runs once, even if the flag stays at 2.
		if ((buyThemeFlag == 2) && alertGroup.gameObject.active)
		{
			alertGroup.gameObject.active = false;
			alertLabel.setActive(false);

            switch (currentPurchase)
            {
                case 0: break;
                case 1: break;
			    case 2: label_222.setActive(false); break;
                case 3: label_333.setActive(false); break;
                case 4: label_444.setActive(false); break;
                default: break;
            }

			PlayerPrefs.SetInt(string.Format("themeStatus_{0:F0}", currentPurchase), 1);
			 
			GetComponent<AudioSource>().PlayOneShot(cashSound);
			// Deducts the pack price from the saved balance; for example, 40000 cash minus pack 2
			// (35000) leaves 5000.
			PlayerPrefs.SetInt("availableCash", PlayerPrefs.GetInt("availableCash") - cashPack[currentPurchase]);
			updateCash();
		}
	}
	
	public virtual void updateCash()
	{
		availableCash = PlayerPrefs.GetInt("availableCash", 0);
		cashLabel.setString(string.Format("{0:F0}", availableCash));
	}
	
	public virtual void showAlert()
	{
		// Enough cash enables the buy button. With 30000 cash against pack 3 (75000), the else
		// branch enables the get-coins button instead.
		if (PlayerPrefs.GetInt("availableCash") >= cashPack[currentPurchase])
		{
			alertLabel.setString(string.Format("{0:F0}", cashPack[currentPurchase]));
			alertLabel.setActive(true);
			StaticAlertGUI.currentAlert = 7;
			alertGroup.gameObject.active = true;
			buyButton.enabled = true;
			getcoinsButton.enabled = false;
		}
		else
		{
			alertLabel.setString(string.Format("", cashPack[currentPurchase]));
			alertGroup.gameObject.active = true;
			buyButton.enabled = false;
			getcoinsButton.enabled = true;
			StaticAlertGUI.currentAlert = 8;
			alertLabel.setActive(true);
		}
	}
}
