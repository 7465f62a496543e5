/*
 * Runs a vehicle selection and customisation screen. It shows one car model at a time, draws that
 * car's speed, handling and brake stats as bars, and sells cars, paints, tyres and stat upgrades
 * for in-game cash kept in PlayerPrefs. Awake seeds PlayerPrefs on the first run and loads the
 * saved car. Start lays out the bars, labels and opening frame tween. Update then polls public
 * static fields every frame; other scripts drive the screen by writing those statics, and Update
 * responds by refreshing visuals, opening a confirm alert or committing a purchase. Car, colour
 * and tyre numbers are 1-based, so the price and stat arrays are indexed by them directly and the
 * vehicle arrays by the number minus one.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class VehicleDisplayRotation : MonoBehaviour
{
	/// <summary>
	/// The car number the screen should show. Each frame Update compares it with
	/// currentlyDisplayedCar and refreshes the display when they differ.
	/// </summary>
	public static int targetDisplayedCar;
	/// <summary>
	/// Set in Start to the length of vehiclesArray.
	/// </summary>
	public static int totalVehicles;
	/// <summary>
	/// Requested colour, tyre and upgrade. A value that differs from the applied one, or a nonzero
	/// upgrade, is treated by Update as a pending request to apply or buy.
	/// </summary>
	public static int selectedColour;
	public static int selectedTyre;
	public static int selectedUpgrade;
	
	/// <summary>
	/// The colour and tyre actually applied to the shown car. Unaffordable or cancelled requests
	/// reset selectedColour and selectedTyre back to these.
	/// </summary>
	public int currentColour;
	public int currentTyre;
	/// <summary>
	/// The purchase type set by the last showAlert call: 1 car, 2 paint, 3 tyre, 4 upgrade, 5
	/// unaffordable. Update's confirmation branch reads it to decide what to buy.
	/// </summary>
	public int currentPurchase;
	
	/// <summary>
	/// Slid apart by Start on opening and slid together by checkNavigationButtons before the scene
	/// changes.
	/// </summary>
	public GUITexture frameRight;
	public GUITexture frameLeft;
	
	/// <summary>
	/// A nonzero value requests leaving the screen. checkNavigationButtons moves it into
	/// navigateBackUp, and navigatenow maps 1, 2 and 3 to the Menu, ThemeSelection and Shop scenes.
	/// </summary>
	public static int navigate;
	public static int navigateBackUp;
	
	public AudioClip closeSound;
	public AudioClip cashSound;
	public AudioClip tickSound;
	
	/// <summary>
	/// The car number whose model is currently active. Car k uses element k-1 of vehiclesArray and
	/// of vehiclesReflectonArray.
	/// </summary>
	public static int currentlyDisplayedCar;
	/// <summary>
	/// Parallel arrays of car models and their reflections. Start and Update index both with the
	/// same value, so the reflection array must be at least as long.
	/// </summary>
	public Transform[] vehiclesArray;
	public Transform[] vehiclesReflectonArray;

	public Font font;
	public Transform labelPrefab;
	
	/// <summary>
	/// The last mouse position, updated on press and after every drag step.
	/// </summary>
	private Vector3 prevPoint;
	public float speed;
	
	/// <summary>
	/// Stat bars whose widths are scaled to the stat percentage of their full width.
	/// </summary>
	public GUITexture speedBar;
	public GUITexture handlingBar;
	public GUITexture breakBar;
	
	/// <summary>
	/// Markers placed at each car's stat cap along the matching bar.
	/// </summary>
	public GUITexture speedMaxLine;
	public GUITexture handlingMaxLine;
	public GUITexture breakMaxLine;
	
	public GUITexture cashGui;
	public GUITexture cashGuiSmall;
	
	/// <summary>
	/// Shown by moving it to y 0 and hidden by moving it to y -1000 while the car is locked.
	/// </summary>
	public Transform featuresGroup;
	public Transform lockGroup;
	public Transform hideBg;
	
	/// <summary>
	/// Its active state also serves as the "alert open" test that stops Update from reopening an
	/// alert every frame.
	/// </summary>
	public Transform alertGroup;
	public GUITexture buyButton;
	public GUITexture getcoinsButton;
	
	public static bool featuresVisible;
	
	/// <summary>
	/// Full bar widths captured in Start. Every later width and marker position is a percentage of
	/// these.
	/// </summary>
	public float speedWidth;
	public float handlingWidth;
	public float breakWidth;
	
	//specific maximum 
	public float[] speedMaximum;
	public float[] handlingMaximum;
	public float[] breakMaximum;
	
	// constant minimum
	private float[] speedPercent;
	private float[] handlingPercent;
	private float[] breakPercent;
	
	/// <summary>
	/// Indexed by car number. Cars 1 and 2 cost 0.
	/// </summary>
	private int[] vehiclePrice;
	/// <summary>
	/// Indexed by colour or tyre number and shared by all cars. upgradePrice uses 1 speed, 2
	/// handling, 3 brake for the shown car, and holds -1 when a stat has reached its cap.
	/// </summary>
	public static int[] paintPrice;
	public static int[] tyrePrice;
	public static int[] upgradePrice;
	
	/// <summary>
	/// The displayed car's stored stat values, in percent of full bar width.
	/// </summary>
	private float speedSelected;
	private float handlingSelected;
	private float breakSelected;
	
	/// <summary>
	/// Cached copy of the PlayerPrefs key availableCash. updateCash reloads it.
	/// </summary>
	private int availableCash;
	
	private AKLabel speedLabel222;
	private AKLabel handlingLabel222;
	private AKLabel cashLabel;
	private AKLabel alertLabel;
	private AKLabel vehiclePriceLabel;
	
	public GUITexture colourBorder;
	public GUITexture tyreBorder;
	
	/// <summary>
	/// Sets the position of both colourBorder and tyreBorder. currentSelectedItem 2 shows the
	/// colour border, 3 shows the tyre border, and any other value hides both.
	/// </summary>
	public static Vector2 colourBorderPosition;
	/// <summary>
	/// The active car model. Its VehicleTextureLinks component receives the colour and tyre
	/// numbers.
	/// </summary>
	public static Transform currentUpperTransform;
	public static int currentSelectedItem;
	/// <summary>
	/// Car purchase state: 1 opens the confirm alert, 2 waits, 3 commits the purchase recorded in
	/// currentPurchase, 4 closes the alert and reverts pending selections, and -1 requests the
	/// unlockall store purchase.
	/// </summary>
	public static int buyVehicleFlag;
	/// <summary>
	/// Store purchase state: -1 shows the blocking background, 0 hides it, 1 unlocks the shown car,
	/// and 2 unlocks cars 3 to 8.
	/// </summary>
	public static int cashBoughtFlag;
	public static bool showingFeatures;
	
	public void Awake()
	{
		// Only slots 1 to 8 of these size-11 tables are filled. The other slots stay 0.
		vehiclePrice = new int[11];
		vehiclePrice[1] = 0; vehiclePrice[2] = 0; vehiclePrice[3] = 2000; vehiclePrice[4] = 3500; vehiclePrice[5] = 3500; vehiclePrice[6] = 4000; vehiclePrice[7] = 4500; vehiclePrice[8] = 5000;
		
		paintPrice = new int[11];
		paintPrice[1] = 0; paintPrice[2] = 0; paintPrice[3] = 0; paintPrice[4] = 1000; paintPrice[5] = 1500; paintPrice[6] = 2500; paintPrice[7] = 2500; paintPrice[8] = 1500; 
		
		tyrePrice = new int[11];
		tyrePrice[1] = 0; tyrePrice[2] = 0; tyrePrice[3] = 0; tyrePrice[4] = 500; tyrePrice[5] = 1000; tyrePrice[6] = 1500; tyrePrice[7] = 1500; tyrePrice[8] = 2000; 
		
		speedPercent = new float[11];
		handlingPercent = new float[11];
		breakPercent = new float[11];
			
		speedPercent[1] = 35; handlingPercent[1] = 30; breakPercent[1] = 20;
		speedPercent[2] = 40; handlingPercent[2] = 25; breakPercent[2] = 25;
		speedPercent[3] = 35; handlingPercent[3] = 35; breakPercent[3] = 30;
		speedPercent[4] = 45; handlingPercent[4] = 30; breakPercent[4] = 25;
		speedPercent[5] = 40; handlingPercent[5] = 45; breakPercent[5] = 40;
		speedPercent[6] = 55; handlingPercent[6] = 55; breakPercent[6] = 60;
		speedPercent[7] = 65; handlingPercent[7] = 65; breakPercent[7] = 70;
		speedPercent[8] = 75; handlingPercent[8] = 60; breakPercent[8] = 65;
		speedMaximum = new float[11];
		handlingMaximum = new float[11];
		breakMaximum = new float[11];
			
		speedMaximum[1] = 50; handlingMaximum[1] = 45; breakMaximum[1] = 30;
		speedMaximum[2] = 55; handlingMaximum[2] = 40; breakMaximum[2] = 35;
		speedMaximum[3] = 55; handlingMaximum[3] = 50; breakMaximum[3] = 50;
		speedMaximum[4] = 60; handlingMaximum[4] = 50; breakMaximum[4] = 50;
		speedMaximum[5] = 65; handlingMaximum[5] = 55; breakMaximum[5] = 60;
		speedMaximum[6] = 70; handlingMaximum[6] = 65; breakMaximum[6] = 75;
		speedMaximum[7] = 80; handlingMaximum[7] = 75; breakMaximum[7] = 80;
		speedMaximum[8] = 90; handlingMaximum[8] = 85; breakMaximum[8] = 85;
		
		cashBoughtFlag = 0;
		
		// firstTimeFlag defaults to 1 when it is absent, so this block runs once on a fresh
		// install and then writes 2. For cars 1 to 8 it stores the base stats, selects colour and
		// tyre 1, locks the car, owns colours and tyres 1 to 3 and locks 4 to 8. Key names embed
		// the numbers; for example, car 3 colour 4 uses paintStatus3_4.
		if(PlayerPrefs.GetInt("firstTimeFlag",1) == 1)
		{
			for(int i=1; i<=8; i++)
			{
				PlayerPrefs.SetInt( string.Format("speedPercernt{0:F0}", i) , (int)speedPercent[i] ); 
				PlayerPrefs.SetInt( string.Format("handlingPercent{0:F0}", i) , (int)handlingPercent[i] );
				PlayerPrefs.SetInt( string.Format("breakPercent{0:F0}", i) , (int)breakPercent[i] );
				
				PlayerPrefs.SetInt( string.Format("selectedColour{0:F0}", i) , 1 );
				PlayerPrefs.SetInt( string.Format("selectedTyre{0:F0}", i) , 1 );
				
				PlayerPrefs.SetInt( string.Format("vehicleStatus{0:F0}", i) , 0 );
			
				for (int j=1; j<=8; j++)
				{
					if(j<=3)
					{
						PlayerPrefs.SetInt( string.Format("paintStatus{0:F0}_{1:F0}", i, j) , 1 );
						PlayerPrefs.SetInt( string.Format("tyreStatus{0:F0}_{1:F0}", i, j) , 1 );	
					}
					else
					{
						PlayerPrefs.SetInt( string.Format("paintStatus{0:F0}_{1:F0}", i, j) , 0 );
						PlayerPrefs.SetInt( string.Format("tyreStatus{0:F0}_{1:F0}", i, j) , 0 );
					}	
				}
			}
			// Car 1 is the only car unlocked on a fresh install.
			PlayerPrefs.SetInt( string.Format("vehicleStatus{0:F0}", 1) , 1 );
			
			PlayerPrefs.SetInt( "themeStatus_1" , 1 );
			PlayerPrefs.SetInt( "themeStatus_2" , 0 );
			PlayerPrefs.SetInt( "themeStatus_3" , 0 );
			PlayerPrefs.SetInt( "themeStatus_4" , 0 );
			
			PlayerPrefs.SetInt("firstTimeFlag" , 2);
			PlayerPrefs.SetInt("keysCount" , 5);
			print("writing...");
		}
		
		targetDisplayedCar = PlayerPrefs.GetInt("selectedCar",1);
		selectedColour = PlayerPrefs.GetInt( string.Format("selectedColour{0:F0}", targetDisplayedCar) ,1);
		selectedTyre = PlayerPrefs.GetInt( string.Format("selectedTyre{0:F0}", targetDisplayedCar), 1);
		
		// With this set to 1, Update's change check refreshes the display on the first frame
		// whenever the saved car is any other number.
		currentlyDisplayedCar = 1;
		
		// A missing stored stat falls back to the car's base value.
		speedSelected = PlayerPrefs.GetInt( string.Format("speedPercernt{0:F0}", targetDisplayedCar) , (int)speedPercent[targetDisplayedCar] );
		handlingSelected = PlayerPrefs.GetInt( string.Format("handlingPercent{0:F0}", targetDisplayedCar) , (int)handlingPercent[targetDisplayedCar] );
		breakSelected = PlayerPrefs.GetInt( string.Format("breakPercent{0:F0}", targetDisplayedCar) , (int)breakPercent[targetDisplayedCar] );
		
		upgradePrice = new int[5];
		// The price is 500 times one more than the number of 5-point steps already bought. For car
		// 3 with stored speed 45 over base 35, that is (10/5+1)*500 = 1500.
		upgradePrice[1] = (int)( ( (speedSelected - speedPercent[targetDisplayedCar])/5 +1 )*500 ); 
		upgradePrice[2] = (int)( ( (handlingSelected - handlingPercent[targetDisplayedCar])/5 +1 )*500 ); 
		upgradePrice[3] = (int)( ( (breakSelected - breakPercent[targetDisplayedCar])/5 +1 )*500 );
		
		// A stat at or above the car's cap is priced -1; for example, car 3 at speed 55 with
		// speedMaximum 55.
		if(speedSelected >= speedMaximum[targetDisplayedCar]) upgradePrice[1] = -1;
		if(handlingSelected >= handlingMaximum[targetDisplayedCar]) upgradePrice[2] = -1;
		if(breakSelected >= breakMaximum[targetDisplayedCar]) upgradePrice[3] = -1;
		
		 
		MusicPlayingScipt.targetMusicFlag = "menu";	
	}
	
	public void Start () 
	{
		// When option4 equals 2, this screen's AudioSource is muted.
		if(PlayerPrefs.GetInt("option4") == 2) GetComponent<AudioSource>().volume = 0;
		
		lockGroup.gameObject.active = false;
		alertGroup.gameObject.active = false;
		
		hideBg.gameObject.active = false;
		
		featuresVisible = true;
		
		totalVehicles = vehiclesArray.Length;
		
		// The colour border starts out highlighted.
		currentSelectedItem = 2;
		buyVehicleFlag = 0;
		selectedUpgrade = 0;
		
		// Full widths must be read before the bars below are scaled, because all later scaling is
		// measured against them.
		speedWidth = speedBar.pixelInset.width;
		handlingWidth = handlingBar.pixelInset.width;
		breakWidth = breakBar.pixelInset.width;
	
		availableCash = PlayerPrefs.GetInt("availableCash");
		
		int i;
		Rect inset;
		
		inset = speedBar.pixelInset;
		// With a 200 px bar and speed 45, the bar becomes 200*45/100 = 90 px wide.
		inset.width = speedWidth * speedSelected/100; 
		speedBar.pixelInset = inset;
		inset = handlingBar.pixelInset;
		inset.width = handlingWidth * handlingSelected/100;
		handlingBar.pixelInset = inset;
		inset = breakBar.pixelInset;
		inset.width = breakWidth * breakSelected/100;
		breakBar.pixelInset = inset;
		
		
		inset = speedMaxLine.pixelInset;
		// The cap marker is placed the cap's percentage of full width from the bar's left edge. A
		// 200 px bar with cap 55 puts it 110 px right of the bar's x.
		inset.x = speedBar.pixelInset.x + speedWidth * speedMaximum[targetDisplayedCar] / 100;
		speedMaxLine.pixelInset = inset;
		inset = handlingMaxLine.pixelInset;
		inset.x = handlingBar.pixelInset.x + handlingWidth * handlingMaximum[targetDisplayedCar] / 100;
		handlingMaxLine.pixelInset = inset;
		inset = breakMaxLine.pixelInset;
		inset.x = breakBar.pixelInset.x + breakWidth * breakMaximum[targetDisplayedCar] / 100;
		breakMaxLine.pixelInset = inset;
		
		// All models are hidden, then car 1's model (element 0) is shown.
		for(i = 0; i < vehiclesArray.Length; i++)
		{
			vehiclesArray[i].gameObject.active = false;
			vehiclesReflectonArray[i].gameObject.active = false;
		}
		
		vehiclesArray[currentlyDisplayedCar-1].gameObject.active = true;
		vehiclesReflectonArray[currentlyDisplayedCar-1].gameObject.active = true;
		
		currentUpperTransform = vehiclesArray[ currentlyDisplayedCar-1 ];
		
		// The font size scales with screen width against 1024 using integer maths: a 1280-wide
		// screen gives 25600/1024 = 25, and an 800-wide screen gives 15.
		int _fontSize = 20 * Screen.width/1024; 
		// Labels are positioned relative to the screen centre, so pixel-inset values are shifted
		// by half the screen size. Each stat label sits just right of its full-length bar.
		speedLabel222 = new AKLabel(labelPrefab,new Vector3(-Screen.width/2f + (speedBar.pixelInset.x + speedWidth) + Screen.width * 0.01f , -Screen.height/2f + (speedBar.pixelInset.y) - Screen.width * 0.005f, 1), string.Format("{0:F0}", speedSelected) ,_fontSize);
		speedLabel222.setAnchor(TextAnchor.LowerLeft);
		speedLabel222.setAlignment(TextAlignment.Left);
		
		handlingLabel222 = new AKLabel(labelPrefab , new Vector3(-Screen.width/2f + (handlingBar.pixelInset.x + handlingWidth) + Screen.width * 0.01f ,-Screen.height/2f + (handlingBar.pixelInset.y) - Screen.width * 0.005f ,1) , string.Format("{0:F0}", handlingSelected) ,_fontSize );
		handlingLabel222.setAnchor(TextAnchor.LowerLeft);
		handlingLabel222.setAlignment(TextAlignment.Left);
		
		cashLabel = new AKLabel(labelPrefab , new Vector3(Screen.width/2f - _fontSize*6 ,Screen.height/2f - _fontSize*3f ,1) , string.Format("{0:F0}", availableCash) ,_fontSize*1.3f );
		cashLabel.setAnchor(TextAnchor.MiddleLeft);
		cashLabel.setAlignment(TextAlignment.Left);
		
		// The cash icon is placed to the left of the cash label, with the label position converted
		// back to inset coordinates by adding half the screen size.
		inset = cashGui.pixelInset;
		inset.x = cashLabel.position.x + Screen.width/2f - cashGui.pixelInset.width*1.2f;
		cashGui.pixelInset = inset;
		inset = cashGui.pixelInset;
		inset.y = cashLabel.position.y + Screen.height/2f - cashGui.pixelInset.height/2f;
		cashGui.pixelInset = inset;
		
		//------------------------------------------------------------------
		
		alertLabel = new AKLabel(labelPrefab , new Vector3(15 * Screen.width/1024 ,42*Screen.height/768 ,7) , string.Format("DO YOU WANT TO BUY THIS ITEM FOR \n{0:F0} CASH?", availableCash) , _fontSize*1.3f );
		alertLabel.setAnchor(TextAnchor.MiddleLeft);
		alertLabel.setAlignment(TextAlignment.Center);
		// The alert and price labels start hidden. showAlert and the car-change refresh in Update
		// set their text and show them.
		alertLabel.setActive(false);
		
		vehiclePriceLabel = new AKLabel(labelPrefab , new Vector3(Screen.width * 0.02f ,Screen.height * 0.05f ,1) , string.Format("${0:F2}", vehiclePrice[2]/100.0f ) ,_fontSize*1.3f );
		vehiclePriceLabel.setAnchor(TextAnchor.MiddleRight);
		vehiclePriceLabel.setAlignment(TextAlignment.Center);
		vehiclePriceLabel.setActive(false);
		
		//------------------------------------------------------------------
		
		GetComponent<AudioSource>().PlayOneShot(closeSound);
		
		// The frames slide out to x 1 and -1 over 0.5 s as the screen opens.
		iTween.MoveTo(frameRight.gameObject , iTween.Hash ( "position",new Vector3(1, frameRight.pixelInset.y,10) , "easetype", iTween.EaseType.linear , "time", 0.5f));
		iTween.MoveTo(frameLeft.gameObject , iTween.Hash ( "position",new Vector3(-1, frameRight.pixelInset.y,10) , "easetype", iTween.EaseType.linear , "time", 0.5f));
	}
	
	public void Update () 
	{
		Rect inset;
		Vector3 featuresPosition;
		
		// Both borders follow the shared colourBorderPosition. Only the visibility below differs
		// between them.
		inset = colourBorder.pixelInset;
		inset.x = colourBorderPosition.x;
		colourBorder.pixelInset = inset;
		inset = colourBorder.pixelInset;
		inset.y = colourBorderPosition.y;
		colourBorder.pixelInset = inset;
		
		inset = tyreBorder.pixelInset;
		inset.x = colourBorderPosition.x;
		tyreBorder.pixelInset = inset;
		inset = tyreBorder.pixelInset;
		inset.y = colourBorderPosition.y;
		tyreBorder.pixelInset = inset;
		
		if(currentSelectedItem == 2)
		{
			colourBorder.GetComponent<GUITexture>().enabled = true;
			tyreBorder.GetComponent<GUITexture>().enabled = false;
		}
		else if(currentSelectedItem == 3)
		{
			colourBorder.GetComponent<GUITexture>().enabled = false;
			tyreBorder.GetComponent<GUITexture>().enabled = true;
		}
		else
		{
			colourBorder.GetComponent<GUITexture>().enabled = false;
			tyreBorder.GetComponent<GUITexture>().enabled = false;
		}
		
		// Runs once per change of targetDisplayedCar. It swaps the visible model, saves the choice
		// as selectedCar, reloads the stats, upgrade prices, bars and labels, and restores the
		// car's saved colour and tyre.
		if(currentlyDisplayedCar != targetDisplayedCar)
		{
			currentlyDisplayedCar = targetDisplayedCar;
			
			for(int i = 0; i < vehiclesArray.Length; i++)
			{
				vehiclesArray[i].gameObject.active = false;
				vehiclesReflectonArray[i].gameObject.active = false;
			}
		
			vehiclesArray[currentlyDisplayedCar-1].gameObject.active = true;
			vehiclesReflectonArray[currentlyDisplayedCar-1].gameObject.active = true;
			
			currentUpperTransform = vehiclesArray[ currentlyDisplayedCar-1 ];
			
			PlayerPrefs.SetInt("selectedCar",targetDisplayedCar);
			
			speedSelected = PlayerPrefs.GetInt( string.Format("speedPercernt{0:F0}", targetDisplayedCar) , (int)speedPercent[targetDisplayedCar] );
			handlingSelected = PlayerPrefs.GetInt( string.Format("handlingPercent{0:F0}", targetDisplayedCar) , (int)handlingPercent[targetDisplayedCar] );
			breakSelected = PlayerPrefs.GetInt( string.Format("breakPercent{0:F0}", targetDisplayedCar) , (int)breakPercent[targetDisplayedCar] );
			
			upgradePrice[1] = (int)( ( (speedSelected - speedPercent[targetDisplayedCar])/5 +1 )*500 ); 
			upgradePrice[2] = (int)( ( (handlingSelected - handlingPercent[targetDisplayedCar])/5 +1 )*500 ); 
			upgradePrice[3] = (int)( ( (breakSelected - breakPercent[targetDisplayedCar])/5 +1 )*500 );
			
			if(speedSelected >= speedMaximum[targetDisplayedCar]) upgradePrice[1] = -1;
			if(handlingSelected >= handlingMaximum[targetDisplayedCar]) upgradePrice[2] = -1;
			if(breakSelected >= breakMaximum[targetDisplayedCar]) upgradePrice[3] = -1;
			
			inset = speedBar.pixelInset;
			inset.width = speedWidth * speedSelected/100; 
			speedBar.pixelInset = inset;
			inset = handlingBar.pixelInset;
			inset.width = handlingWidth * handlingSelected/100;
			handlingBar.pixelInset = inset;
			inset = breakBar.pixelInset;
			inset.width = breakWidth * breakSelected/100;
			breakBar.pixelInset = inset;
		
			speedLabel222.setString( string.Format("{0:F0}", speedSelected) );
			handlingLabel222.setString( string.Format("{0:F0}", handlingSelected) );
			
			inset = speedMaxLine.pixelInset;
			inset.x = speedBar.pixelInset.x + speedWidth * speedMaximum[targetDisplayedCar] / 100;
			speedMaxLine.pixelInset = inset;
			inset = handlingMaxLine.pixelInset;
			inset.x = handlingBar.pixelInset.x + handlingWidth * handlingMaximum[targetDisplayedCar] / 100;
			handlingMaxLine.pixelInset = inset;
			inset = breakMaxLine.pixelInset;
			inset.x = breakBar.pixelInset.x + breakWidth * breakMaximum[targetDisplayedCar] / 100;
			breakMaxLine.pixelInset = inset;
			
			selectedColour = PlayerPrefs.GetInt(string.Format("selectedColour{0:F0}", targetDisplayedCar) , 1);
			selectedTyre = PlayerPrefs.GetInt(string.Format("selectedTyre{0:F0}", targetDisplayedCar) , 1);
		
			
			// Making current equal to selected here stops the colour and tyre checks below from
			// treating the restored values as new requests.
			currentColour = selectedColour;
			currentTyre = selectedTyre;
			currentUpperTransform.GetComponent<VehicleTextureLinks>().targetTexture = selectedColour;
			currentUpperTransform.GetComponent<VehicleTextureLinks>().targetTyre = selectedTyre;
			
			
			// A locked car hides its features and shows the lock and price. For car 2 the price
			// and cash icon are hidden again, and checkFacebookCar controls its lock.
			if(PlayerPrefs.GetInt( string.Format("vehicleStatus{0:F0}", targetDisplayedCar) ) == 0)
			{
				showingFeatures = false;
				
				featuresPosition = featuresGroup.position;
				featuresPosition.y = -1000;
				featuresGroup.position = featuresPosition;
				featuresVisible = false;
				lockGroup.gameObject.active = true;
				cashGuiSmall.gameObject.active = true;
				
				vehiclePriceLabel.setActive(true);
				vehiclePriceLabel.setString( string.Format("{0:F0}", vehiclePrice[currentlyDisplayedCar]) );
				
				if(currentlyDisplayedCar == 2) 
				{
					vehiclePriceLabel.setActive(false);
					cashGuiSmall.gameObject.active = false;
				}
						
			}
			else
			{
				featuresPosition = featuresGroup.position;
				featuresPosition.y = 0;
				featuresGroup.position = featuresPosition;
				featuresVisible = true;
				lockGroup.gameObject.active = false;
				
				vehiclePriceLabel.setActive(false);
				
				showingFeatures = true;
			}
			
		}
		
		// An owned colour is applied and saved. An unowned colour, with no alert open, opens paint
		// alert 2 when cash covers paintPrice; otherwise showAlert(5) reverts the request. After a
		// confirmed purchase, paintStatus becomes 1 and this owned branch applies the colour on
		// the next frame, because currentColour still differs.
		if(currentColour != selectedColour)
		{
			if( PlayerPrefs.GetInt( string.Format("paintStatus{0:F0}_{1:F0}", targetDisplayedCar, selectedColour) ) == 1 )
			{
				if( currentUpperTransform.GetComponent<VehicleTextureLinks>().targetTexture != selectedColour)
				{
					currentUpperTransform.GetComponent<VehicleTextureLinks>().targetTexture = selectedColour;
					PlayerPrefs.SetInt(string.Format("selectedColour{0:F0}", targetDisplayedCar) , selectedColour);
					currentColour = selectedColour;	
				}
			}
			if( PlayerPrefs.GetInt( string.Format("paintStatus{0:F0}_{1:F0}", targetDisplayedCar, selectedColour) ) == 0 )
			{
				if(!alertGroup.gameObject.active)
				{
					if(availableCash >= paintPrice[selectedColour] ) showAlert(2);
					else showAlert(5);
				}					
			}
		}
		
		// Tyres follow the same owned, affordable and unaffordable paths as colours, using
		// tyreStatus and tyrePrice.
		if(currentTyre != selectedTyre)
		{
			if( PlayerPrefs.GetInt( string.Format("tyreStatus{0:F0}_{1:F0}", targetDisplayedCar, selectedTyre) ) == 1 )
			{
				if( currentUpperTransform.GetComponent<VehicleTextureLinks>().targetTyre != selectedTyre)
				{
					currentUpperTransform.GetComponent<VehicleTextureLinks>().targetTyre = selectedTyre;
					PlayerPrefs.SetInt(string.Format("selectedTyre{0:F0}", targetDisplayedCar) , selectedTyre);
					currentTyre = selectedTyre;	
				}
			}
			if( PlayerPrefs.GetInt( string.Format("tyreStatus{0:F0}_{1:F0}", targetDisplayedCar, selectedTyre) ) == 0 )
			{
				if(!alertGroup.gameObject.active)
				{
					if(availableCash >= tyrePrice[selectedTyre] ) showAlert(3);
					else showAlert(5);
				}	
				
			}
		}
		
		// A nonzero upgrade request opens alert 4 if it is affordable; otherwise showAlert(5)
		// clears the request.
		if(selectedUpgrade != 0)
		{
			if(!alertGroup.gameObject.active)
			{
				if(availableCash >= upgradePrice[selectedUpgrade] ) showAlert(4); 
				else showAlert(5);
			}
		}
		
		
		// The background is flagged as busy, then a true result from Billing.Purchase sets
		// cashBoughtFlag to 2, which unlocks cars 3 to 8 further down in this same frame. A false
		// result sets it back to 0.
		if(buyVehicleFlag == -1)
		{
			cashBoughtFlag = -1;
			print("buying...");
			buyVehicleFlag = 0;
			cashBoughtFlag = Billing.Purchase("unlockall") ? 2 : 0;
		}
		
		// Moving to state 2 makes the alert open only once while the player decides.
		if(buyVehicleFlag == 1)
		{
			if(availableCash >= vehiclePrice[currentlyDisplayedCar] ) showAlert(1);
			else showAlert(5);
			
			buyVehicleFlag = 2;
		} 
		else if(buyVehicleFlag == 3)
		{
		//vehicle cell
			if(currentPurchase == 1)
			{
				// A confirmed car purchase deducts the price, unlocks the car, shows its features,
				// stores vehicleStatus 1 and closes the alert. Cash is written to PlayerPrefs
				// first and then reread, so the cached value matches storage.
				cashBoughtFlag = -1;
				PlayerPrefs.SetInt("availableCash" , availableCash - vehiclePrice[currentlyDisplayedCar] );
				availableCash = PlayerPrefs.GetInt("availableCash");
				
				buyVehicleFlag = 4;
				
				lockGroup.gameObject.active = false;
				featuresPosition = featuresGroup.position;
				featuresPosition.y = 0;
				featuresGroup.position = featuresPosition;
				featuresVisible = true;
				vehiclePriceLabel.setActive(false);
				
				PlayerPrefs.SetInt( string.Format("vehicleStatus{0:F0}", currentlyDisplayedCar ) , 1 );
				updateCash();
				
				hideBg.gameObject.active = false;
				cashBoughtFlag = 0;
				
				hideAlert(2);
			}
			
			// Paint and tyre purchases mark the item owned and deduct from the stored cash
			// directly, then updateCash refreshes the cached value and the label.
			if(currentPurchase == 2) // colour
			{
				PlayerPrefs.SetInt(string.Format("paintStatus{0:F0}_{1:F0}", targetDisplayedCar , selectedColour ) ,1 );
				PlayerPrefs.SetInt("availableCash" , PlayerPrefs.GetInt("availableCash") - paintPrice[selectedColour]);
				updateCash();
				
				hideAlert(2);
			}
			
			if(currentPurchase == 3) // tyre
			{
				PlayerPrefs.SetInt(string.Format("tyreStatus{0:F0}_{1:F0}", targetDisplayedCar , selectedTyre ) ,1 );
				PlayerPrefs.SetInt("availableCash" , PlayerPrefs.GetInt("availableCash") - tyrePrice[selectedTyre]);
				updateCash();
				
				hideAlert(2);
			}
			
			// The chosen stat gains 5, and the price computed before the increase is charged. For
			// example, car 1 at speed 35 pays 500 and moves to 40, whose next price is (5/5+1)*500
			// = 1000; at 50, which is speedMaximum[1], the price becomes -1.
			if(currentPurchase == 4) // upgrade
			{
				 //selectedUpgrade :: 1:SPEED 2:HANDLING 3:BREAK
				speedSelected = PlayerPrefs.GetInt( string.Format("speedPercernt{0:F0}", targetDisplayedCar) , (int)speedPercent[targetDisplayedCar] );
				handlingSelected = PlayerPrefs.GetInt( string.Format("handlingPercent{0:F0}", targetDisplayedCar) , (int)handlingPercent[targetDisplayedCar] );
				breakSelected = PlayerPrefs.GetInt( string.Format("breakPercent{0:F0}", targetDisplayedCar) , (int)breakPercent[targetDisplayedCar] );
				
				switch(selectedUpgrade)
				{
					case 1:
						PlayerPrefs.SetInt( string.Format("speedPercernt{0:F0}", targetDisplayedCar) , (int)(speedSelected + 5));
					break;
					
					case 2:
						PlayerPrefs.SetInt( string.Format("handlingPercent{0:F0}", targetDisplayedCar) , (int)(handlingSelected + 5));
					break;
					
					case 3:
						PlayerPrefs.SetInt( string.Format("breakPercent{0:F0}", targetDisplayedCar) , (int)(breakSelected + 5));
					break;
				}
				
				// upgradePrice still holds the pre-increase value at this point, so the charge
				// matches the price the alert showed.
				PlayerPrefs.SetInt("availableCash" , PlayerPrefs.GetInt("availableCash") - upgradePrice[selectedUpgrade]);
				
				speedSelected = PlayerPrefs.GetInt( string.Format("speedPercernt{0:F0}", targetDisplayedCar) , (int)speedPercent[targetDisplayedCar] );
				handlingSelected = PlayerPrefs.GetInt( string.Format("handlingPercent{0:F0}", targetDisplayedCar) , (int)handlingPercent[targetDisplayedCar] );
				breakSelected = PlayerPrefs.GetInt( string.Format("breakPercent{0:F0}", targetDisplayedCar) , (int)breakPercent[targetDisplayedCar] );
				
				// Prices are recomputed from the new stored stats, so the next alert shows the
				// next step's cost.
				upgradePrice[1] = (int)( ( (speedSelected - speedPercent[targetDisplayedCar])/5 +1 )*500 ); 
				upgradePrice[2] = (int)( ( (handlingSelected - handlingPercent[targetDisplayedCar])/5 +1 )*500 ); 
				upgradePrice[3] = (int)( ( (breakSelected - breakPercent[targetDisplayedCar])/5 +1 )*500 );	
				
				if(speedSelected >= speedMaximum[targetDisplayedCar]) upgradePrice[1] = -1;
				if(handlingSelected >= handlingMaximum[targetDisplayedCar]) upgradePrice[2] = -1;
				if(breakSelected >= breakMaximum[targetDisplayedCar]) upgradePrice[3] = -1;
				
				
				inset = speedBar.pixelInset;
				inset.width = speedWidth * speedSelected/100; 
				speedBar.pixelInset = inset;
				inset = handlingBar.pixelInset;
				inset.width = handlingWidth * handlingSelected/100;
				handlingBar.pixelInset = inset;
				inset = breakBar.pixelInset;
				inset.width = breakWidth * breakSelected/100;
				breakBar.pixelInset = inset;
			
				speedLabel222.setString( string.Format("{0:F0}", speedSelected) );
				handlingLabel222.setString( string.Format("{0:F0}", handlingSelected) );
				updateCash();
				
				// Clearing the request stops the upgrade alert from reopening on the next frame.
				selectedUpgrade = 0;
				
				hideAlert(2);
				
			}
			
			// Whichever purchase ran, the flag returns to 0 here.
			buyVehicleFlag = 0;
		}
		else if(buyVehicleFlag == 4)
		{
			// hideAlert(1) closes the alert and reverts any pending colour, tyre or upgrade
			// request.
			hideAlert(1);
			buyVehicleFlag = 0;
		}
		
		// State 1 unlocks the shown car without charging any cash.
		if(cashBoughtFlag == 1)
		{
			buyVehicleFlag = 4;
		
			lockGroup.gameObject.active = false;
			featuresPosition = featuresGroup.position;
			featuresPosition.y = 0;
			featuresGroup.position = featuresPosition;
			featuresVisible = true;
			vehiclePriceLabel.setActive(false);
			
			PlayerPrefs.SetInt( string.Format("vehicleStatus{0:F0}", currentlyDisplayedCar ) , 1 );
			updateCash();
			
			hideBg.gameObject.active = false;
			cashBoughtFlag = 0;
		}
		// State 2 stores cars 3 to 8 as unlocked. Car 1 is unlocked from the first run, and
		// checkFacebookCar controls car 2's lock.
		if(cashBoughtFlag == 2)
		{
			buyVehicleFlag = 4;
		
			lockGroup.gameObject.active = false;
			featuresPosition = featuresGroup.position;
			featuresPosition.y = 0;
			featuresGroup.position = featuresPosition;
			featuresVisible = true;
			vehiclePriceLabel.setActive(false);
			
			for(int i = 3; i <= 8; i++)
			{
				PlayerPrefs.SetInt( string.Format("vehicleStatus{0:F0}", i ) , 1 );
			}
			
			updateCash();
			
			hideBg.gameObject.active = false;
			cashBoughtFlag = 0;
		}
		// Values other than -1 and 0 leave the background as it is.
		if(cashBoughtFlag == -1) hideBg.gameObject.active = true;
		if(cashBoughtFlag == 0) hideBg.gameObject.active = false;
		
		// Navigation and car 2's login lock are checked last, after any car change made this
		// frame.
		checkNavigationButtons();
		checkFacebookCar();
	}
	
	/// <summary>
	/// Car 2 is locked by login state rather than by a price. While FacebookInterface.isLoggedIn is
	/// false the lock shows and the features are hidden, and once it is true they swap back. Each
	/// branch also checks lockGroup, so changes are applied only on a transition and not every
	/// frame.
	/// </summary>
	public void checkFacebookCar () {
		if(currentlyDisplayedCar == 2)
		{
			Vector3 featuresPosition;
			if(!FacebookInterface.isLoggedIn && !lockGroup.gameObject.active)
			{
				showingFeatures = false;
				
				featuresPosition = featuresGroup.position;
				featuresPosition.y = -1000;
				featuresGroup.position = featuresPosition;
				featuresVisible = false;
				lockGroup.gameObject.active = true;
				vehiclePriceLabel.setActive(false);
			}
			else if(FacebookInterface.isLoggedIn && lockGroup.gameObject.active)
			{
				featuresPosition = featuresGroup.position;
				featuresPosition.y = 0;
				featuresGroup.position = featuresPosition;
				featuresVisible = true;
				lockGroup.gameObject.active = false;
				vehiclePriceLabel.setActive(false);
				
				showingFeatures = true;
			}
		}
	}
	
	/// <summary>
	/// Called by iTween when the right frame's closing tween ends. It loads the scene chosen by
	/// navigateBackUp and clears it; any other value loads nothing.
	/// </summary>
	public void navigatenow()
	{
		
		if(navigateBackUp == 1)
		{
			Application.LoadLevel("Menu");
			navigateBackUp = 0;
		}
		
		if(navigateBackUp == 2)
		{
			Application.LoadLevel("ThemeSelection");
			navigateBackUp = 0;
		}

		if(navigateBackUp == 3)
		{
			Application.LoadLevel("Shop");
			navigateBackUp = 0;
		}
		
	}
	
	public void checkNavigationButtons()
	{
		// navigate is cleared as soon as it is read, so each request starts the closing tween
		// once.
		if(navigate != 0)
		{
			navigateBackUp = navigate;
			navigate = 0;
			
			GetComponent<AudioSource>().PlayOneShot(closeSound);
		
			// Only the right frame's tween carries the navigatenow callback, so the scene loads
			// once after 0.3 s.
			iTween.MoveTo(frameRight.gameObject , iTween.Hash ( "position",new Vector3(0, frameRight.pixelInset.y,10) , "easetype", iTween.EaseType.linear , "time", 0.3f , "oncompletetarget", gameObject , "oncomplete" , "navigatenow" ));
			iTween.MoveTo(frameLeft.gameObject , iTween.Hash ( "position",new Vector3(0, frameRight.pixelInset.y,10) , "easetype", iTween.EaseType.linear , "time", 0.3f ));
		}
	}
	
	/// <summary>
	/// Plays the cash sound and reloads availableCash from PlayerPrefs (0 if absent) into the field
	/// and the top label. Update calls it after every change to stored cash.
	/// </summary>
	public void updateCash()
	{
		GetComponent<AudioSource>().PlayOneShot(cashSound);
		availableCash = PlayerPrefs.GetInt("availableCash" , 0);
		cashLabel.setString( string.Format("{0:F0}", availableCash ) );
	}
	
	/// <summary>
	/// Records the purchase type in currentPurchase, which Update's confirmation branch reads, and
	/// opens the alert with the price. StaticAlertGUI.currentAlert receives 1 to 3 for car, paint
	/// and tyre, and 4 to 6 for speed, handling and brake upgrades.
	/// </summary>
	public void showAlert(int number)
	{
		currentPurchase = number;
		
		if(number == 1)
		{
			alertLabel.setString( string.Format("{0:F0}", vehiclePrice[currentlyDisplayedCar] ) );
			alertLabel.setActive(true);
			alertGroup.gameObject.active = true;
			
			buyButton.enabled = true;
			getcoinsButton.enabled = false;
			StaticAlertGUI.currentAlert = 1;
		}
		
		if(number == 2) // colour
		{
			alertLabel.setString( string.Format("{0:F0}", paintPrice[selectedColour] ) );
			alertLabel.setActive(true);
			alertGroup.gameObject.active = true;
			
			buyButton.enabled = true;
			getcoinsButton.enabled = false;
			StaticAlertGUI.currentAlert = 2;
		}
		
		if(number == 3) // tyre
		{
			alertLabel.setString( string.Format("{0:F0}", tyrePrice[selectedTyre] ) );
			alertLabel.setActive(true);
			alertGroup.gameObject.active = true;
			
			buyButton.enabled = true;
			getcoinsButton.enabled = false;
			StaticAlertGUI.currentAlert = 3;
		}
		
		if(number == 4) // upgrade
		{
			alertGroup.gameObject.active = true;
			buyButton.enabled = true;
			getcoinsButton.enabled = false;
			
			switch(selectedUpgrade)
			{
				case 1:
				alertLabel.setString( string.Format("{0:F0}", upgradePrice[selectedUpgrade]) );
				StaticAlertGUI.currentAlert = 4;
				break;
				
				case 2:
				alertLabel.setString( string.Format("{0:F0}", upgradePrice[selectedUpgrade]) );
				StaticAlertGUI.currentAlert = 5;
				break;
				
				case 3:
				alertLabel.setString( string.Format("{0:F0}", upgradePrice[selectedUpgrade]) );
				StaticAlertGUI.currentAlert = 6;
				break;
			}
			
			alertLabel.setActive(true);
		}
		
		// Type 5 is the unaffordable path. No alert opens, but pending colour, tyre and upgrade
		// requests are reverted and a tick sound plays.
		if(number == 5)
		{
			selectedColour = currentColour;
			selectedTyre = currentTyre;
			
			selectedUpgrade = 0;
			
			GetComponent<AudioSource>().PlayOneShot(tickSound);
		}
	}
	
	/// <summary>
	/// Type 1 closes the alert and reverts pending requests. Type 2 only closes it, so a
	/// just-bought colour or tyre is still applied by Update.
	/// </summary>
	public void hideAlert(int number) 
	{
		if(number == 1) // alert1
		{
			alertGroup.gameObject.active = false;
			alertLabel.setActive(false);
			
			selectedColour = currentColour;
			selectedTyre = currentTyre;
			
			selectedUpgrade = 0;
		}
		
		if(number == 2) // alert2 : things that lower funds
		{
			alertGroup.gameObject.active = false;
			alertLabel.setActive(false);
		}
	}
	
	/// <summary>
	/// Coroutine that eases a GUITexture's inset toward endpos. The duration is halved, then grows
	/// each frame by a 29.5th of that half, so t advances more slowly over time; for example,
	/// seconds 2 becomes 1, and about 1.034 after one frame.
	/// </summary>
	public IEnumerator SmoothMoveImage(GUITexture image , Vector2 endpos , float seconds) {
		float t = 0;
		seconds /= 2;
		float orgSeconds = seconds;

		Vector2 newpos;
		Rect inset;
		
		while(t <= 1.0f) {
					t += Time.deltaTime/(seconds);
					seconds += orgSeconds/(29.5f);
					// amount per second from to
					newpos = Vector2.Lerp(new Vector2(image.GetComponent<GUITexture>().pixelInset.x , image.GetComponent<GUITexture>().pixelInset.y) , endpos , Mathf.SmoothStep(0.0f,1.0f,t));
					
					inset = image.GetComponent<GUITexture>().pixelInset;
					inset.x = newpos.x;
					image.GetComponent<GUITexture>().pixelInset = inset;
					inset = image.GetComponent<GUITexture>().pixelInset;
					inset.y = newpos.y;
					image.GetComponent<GUITexture>().pixelInset = inset;
					yield return null;
		}
	}
	
	public void OnMouseDown () 
	{
		
		// The press position becomes the starting point for the drag deltas in OnMouseDrag.
		Vector2 point = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		
		prevPoint = point;
	}
	
	public void OnMouseDrag ()
	{
		// A horizontal drag rotates this object about y by the delta over 5, clamped to 5 degrees
		// per call; moving 40 px left gives 8, which is clamped to 5. A vertical drag shifts
		// SmoothFollowCopy.zCor by a twentieth of the delta, so moving up 20 px adds 1.
		Vector3 point = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		speed = (prevPoint.x - point.x)/5;
		
		if(speed>5)speed=5;
		if(speed<-5)speed=-5;
		
		transform.Rotate(0,speed,0);
		
		SmoothFollowCopy.zCor -= (prevPoint.y - point.y)/20;
		
		// Updating the point on every call makes each delta relative to the previous event rather
		// than to the press.
		prevPoint = point;
	}
}
