/*
 * Runs one endless-road driving session. Start reads the chosen vehicle, its stats and the control
 * options from PlayerPrefs, then builds two road segments laid end to end, pools of roadside
 * trees, the opponent cars, the audio sources and the on-screen labels. Each frame Update turns
 * keyboard or device input into the player's speed and derives currSpeed, the distance every world
 * object is shifted toward negative z that frame; it then calls movePlayer, moveRoads, moveTrees,
 * moveOpponents and updateLabels in that order, and they all share speed, currSpeed, distance and
 * the static gameOver flag. The player car holds its z and mostly moves only sideways, while
 * roads, trees and opponents scroll past and are recycled once they fall behind it. A fast crash
 * sets gameOver; the static isPaused value and JCBridge.isVideoWatched then steer the run through
 * the continue prompt, a revive or the end-of-run stats.
 */
using UnityEngine;
using System.Collections;
 
[System.Serializable] 
 
public class GamePlay : MonoBehaviour { 
 
 	/// <summary>
 	/// Clips played with PlayOneShot on this object's own AudioSource. horns is indexed 0 to 4 from
 	/// an opponent's vehiclenumber, and airSounds 0 to 3 on close overtakes, so those arrays need
 	/// at least five and four entries.
 	/// </summary>
 	public AudioClip blastSound ; 
 	public AudioClip brakeSound ; 
 	public AudioClip brake222Sound ; 
 	public AudioClip textSound ; 
 	public AudioClip impactSound ; 
 	public AudioClip [] horns ; 
 	public AudioClip [] airSounds ; 
 	public AudioClip bgMusic ; 
 	public AudioClip carEffect ; 
 	public AudioClip highscoreSound ; 
 	public AudioClip cashIncreaseSound ; 
 	public AudioClip cashBonus ; 
 	public AudioClip sparkSound ; 
 	/// <summary>
 	/// spark is spawned at the player's side when an opponent is scraped and knocked into a roll;
 	/// bigSpark is spawned at the player's front on a game-ending crash.
 	/// </summary>
 	public Transform spark ; 
 	public Transform bigSpark ; 
 	public Transform Ad_Mob_prefab ; 
 	/// <summary>
 	/// roadPrefab is the normal segment; moveRoads swaps in roadPrefab222 for two consecutive
 	/// segments each time distance passes roadChangeDistance.
 	/// </summary>
 	public Transform roadPrefab ; 
 	public Transform roadPrefab222 ; 
 	/// <summary>
 	/// Near trees use entries 0 to 4 (slot index / 60) and far trees use random entries 5 to 9, so
 	/// at least ten prefabs are needed.
 	/// </summary>
 	public Transform[] treePrefab ; 
 	/// <summary>
 	/// Opponent bodies are drawn with Random.Range(0, 13), which reads entries 0 to 12.
 	/// </summary>
 	public Transform[] oppVehiclePrefab ; 
 	/// <summary>
 	/// Indexed with the 1-based selectedCar value minus one.
 	/// </summary>
 	public Transform[] plrVehiclePrefab ; 
 	public Vehicle[] opponents ; 
 	public Vehicle player ; 
 	/// <summary>
 	/// Pool of floating "+n" score labels; iTag 0 marks a free label and 1 one that is rising and
 	/// fading in updateLabels.
 	/// </summary>
 	public AKLabel[] popUpLabels ; 
 	public Font font ; 
 	public Transform labelPrefab ; 
 	/// <summary>
 	/// Tyre marks are dropped 1.8 units behind the player while braking, then scroll toward
 	/// negative z each frame until they pass z -3, where they stop.
 	/// </summary>
 	public Transform tyremarkright ; 
 	public Transform tyremarkleft ; 
 	public Transform scoreBoard ; 
 	public Transform leaderboardScrollview ; 
 	public Transform hideBg ; 
 	public Transform keysAlert ; 
 	public Transform keysHeart ; 
 	public Transform keysButton ; 
 	/// <summary>
 	/// End-of-run screen elements; Start hides them and displayStats and launchLabels show and
 	/// animate them.
 	/// </summary>
 	public GUITexture alert ; 
 	public GUITexture btn1 ; 
 	public GUITexture btn2 ; 
 	public GUITexture btn3 ; 
 	public GUITexture instructions1 ; 
 	public GUITexture instructions2 ; 
 	public GUITexture help ; 
 	public GUITexture bestScoreStamp ; 
 	public GUITexture stats0 ; 
 	public GUITexture stats4 ; 
 	/// <summary>
 	/// Both sources are added at runtime in Start, in addition to the component's own AudioSource
 	/// that plays the one-shot effects.
 	/// </summary>
 	private AudioSource carSound ; 
 	private AudioSource backgroungMusic ; 
 	/// <summary>
 	/// Engine pitch; movePlayer resets it every frame to 0.1 plus actualCurrSpeed.
 	/// </summary>
 	private float pitch ; 
 	/// <summary>
 	/// Two segments leapfrog: whenever one has scrolled fully behind z 0 it is moved to the far end
 	/// of the other.
 	/// </summary>
 	private Transform road_111 ; 
 	private Transform road_222 ; 
 	/// <summary>
 	/// Fixed pools of 300 near and 60 far trees. The tag string "0" marks a free slot and "1" a
 	/// placed one; moveTrees releases slots and Start and moveRoads claim them.
 	/// </summary>
 	private Transform[] treeItems ; 
 	private Transform[] farTreeItems ; 
 	/// <summary>
 	/// Lane x positions for lanes 1 to 4; Random.Range(1, 5) only ever picks these indices.
 	/// </summary>
 	private float[] trackX ; 
 	/// <summary>
 	/// Number of opponents currently assigned to each lane, used to keep at most four per lane.
 	/// </summary>
 	private int[] trackCount ; 
 	/// <summary>
 	/// Per-frame z shift applied to roads, trees, tyre marks and opponents; about equal to
 	/// actualCurrSpeed at 60 frames per second.
 	/// </summary>
 	public  static  float currSpeed = 0 ; 
 	/// <summary>
 	/// When true, Update runs one vertical camera shake and clears it.
 	/// </summary>
 	public  static  bool shakeFlag = false ; 
 	/// <summary>
 	/// minVelocity plus speed, so never below 0.1.
 	/// </summary>
 	private float actualCurrSpeed = 0 ; 
 	/// <summary>
 	/// actualCurrSpeed times 200; for example speed 0.4 gives 0.5 and shows 100. It is at least 20
 	/// once updateLabels has run.
 	/// </summary>
 	private float printedSpeed = 0 ; 
 	/// <summary>
 	/// Extra z drift of the player body, left at zero until a game-ending crash sets it to the
 	/// opponent's speed minus currSpeed.
 	/// </summary>
 	private float plrSpeed = 0 ; 
 	private float xVel ; 
 	/// <summary>
 	/// Spawn z for opponents, and the nearest z a respawned opponent may start at.
 	/// </summary>
 	private int minZ = 65 ; 
 	/// <summary>
 	/// speed is kept between 0 and maxVelocity; responseVelocityMax only sets the thresholds for
 	/// acceleration bands, crash checks and scoring.
 	/// </summary>
 	private float minVelocity ; 
 	private float maxVelocity ; 
 	private float responseVelocityMax ; 
 	private float speed ; 
 	private float accel ; 
 	private float decel ; 
 	/// <summary>
 	/// Pitch tilt of the car body in degrees; set on speed changes and decayed by 0.18 each frame
 	/// in movePlayer.
 	/// </summary>
 	private float targetRotationX ; 
 	private float targetRotationZ ; 
 	/// <summary>
 	/// Steering strength, dropped to 0.02 on a side scrape and raised by 0.025 each steering frame
 	/// until it reaches actualHorSpeedMultiplier.
 	/// </summary>
 	private float horSpeedMultiplier ; 
 	private float actualHorSpeedMultiplier ; 
 	private int prevInput = 0 ; 
 	/// <summary>
 	/// Frames counted since gameOver was set; at 150 Update pauses and shows the continue prompt.
 	/// </summary>
 	private int gameOverDelay = 0 ; 
 	private int tempInt = 0 ; 
 	/// <summary>
 	/// Run progress, raised by actualCurrSpeed/1500 each frame; drives tree-block choice, road
 	/// swaps and opponent spacing.
 	/// </summary>
 	private float distance ; 
 	private float highDistance ; 
 	public  static  float deltaTimeBackUp = 0.025f ; 
 	/// <summary>
 	/// roadChangeFlag 0 means normal road, 1 means the next road_111 and road_222 recycles use the
 	/// alternate prefab, 2 means the following recycles return to the normal prefab.
 	/// </summary>
 	private float roadChangeDistance ; 
 	private int roadChangeFlag = 0 ; 
 	/// <summary>
 	/// Set by gameFinished on a new best score, and read by launchLabels to show bestScoreStamp.
 	/// </summary>
 	private int isHighscoreFlag = 0 ; 
 	public  static  float score = 0 ; 
 	/// <summary>
 	/// Raised by boostValue on each accelerating frame, cut to zero by braking or a slow collision,
 	/// and decayed eight times as fast while coasting.
 	/// </summary>
 	private float scoreBooster ; 
 	private float boostValue ; 
 	private AKLabel scoreLabel ; 
 	private AKLabel alertLabel ; 
 	private AKLabel keysCountLabel ; 
 	private AKLabel keysRequiredLabel ; 
 	private AKButton button ; 
 	private Vector2 lastMouseDownPosition ; 
 	/// <summary>
 	/// 0 while driving, 1 after a fast crash until a revive resets it.
 	/// </summary>
 	public  static  int gameOver = 0 ; 
 	/// <summary>
 	/// Frame state for Update: 0 driving, 1 paused, -1 show stats (then -2). Values 2, 4 and 6 are
 	/// one-shot requests that Update handles and moves to 3, 5 and 7 so they don't repeat.
 	/// </summary>
 	public  static  int isPaused = 0 ; 
 	/// <summary>
 	/// 1 accelerating, -1 braking, 0 coasting, chosen each frame from inputVertical.
 	/// </summary>
 	private int rideFlag = 0 ; 
 	/// <summary>
 	/// floor(distance) mod 5, selecting which 60-slot block of treeItems, and so which tree prefab,
 	/// new segments use.
 	/// </summary>
 	private int treeNumber = 0 ; 
 	/// <summary>
 	/// Shared input values; on mobile accelX feeds the steeringControl 2 path and inputVertical
 	/// keeps whatever value was last stored in it, since Update reads it from the keyboard axis
 	/// only on desktop.
 	/// </summary>
 	public  static  float inputVertical ; 
 	public  static  float inputHorizontal ; 
 	public  static  float accelX ; 
 	/// <summary>
 	/// steeringControl 1 steers from device tilt and 2 from accelX; accelerationControl 2
 	/// accelerates whenever inputVertical is zero.
 	/// </summary>
 	private int steeringControl ; 
 	private int accelerationControl ; 
 	/// <summary>
 	/// Smoothed steering value that follows inputHorizontal in steps of a third of its size.
 	/// </summary>
 	public float inputX = 0 ; 
 	public int isRotationTweening = 0 ; 
 	private int fontSize ; 
 	private int closeOvertakeCount = 0 ; 
 	private int yourScore ; 
 	private int totalDistance ; 
 	private int closeOvertakes ; 
 	private int keepAb0ver100KMH ; 
 	private int oppositeDirection ; 
 	private int totalCash ; 
 	private int selectedVehicle ; 
 	private int selectedColour ; 
 	private int selectedTyre ; 
 	/// <summary>
 	/// totalseconds holds the last whole second seen; closeOvertakeDelay counts seconds since the
 	/// last scoring scrape and recentOvertakes the streak of scrapes made within a second of each
 	/// other.
 	/// </summary>
 	private int totalseconds = 0 ; 
 	private int closeOvertakeDelay = 0 ; 
 	private int recentOvertakes = 0 ; 
 	/// <summary>
 	/// Stats of the selected car as whole percentages read from PlayerPrefs; a missing key reads as
 	/// 0.
 	/// </summary>
 	private float speedSelected ; 
 	private float handlingSelected ; 
 	private float breakSelected ; 
 	private int requiredKeys ; 
 	/// <summary>
 	/// Selects which availablePacks entry buyThisKeyPack222 adds to keysCount.
 	/// </summary>
 	private int keysPack ; 
 	/// <summary>
 	/// Keys granted per pack, indexed 1 to 6.
 	/// </summary>
 	public  static  int[] availablePacks ; 
 	private int[] packsPrices ; 
 	public bool MobileControls ; 

 	/// <summary>
 	/// Chooses keyboard input on non-mobile platforms and tilt or touch input on mobile.
 	/// </summary>
 	public void  Awake (){ 
 		 MusicPlayingScipt.targetMusicFlag = "game"; 
 		 if (Application.isMobilePlatform == false){ 
 			 MobileControls = false; 
 		 } 
 		 else{ 
 			 MobileControls = true; 
 		 } 
 	} 

 	/// <summary>
 	/// Setup order matters here: roads must exist before the player, opponents and trees are placed
 	/// against their bounds, and the label AudioSource volume is read before the extra AudioSources
 	/// copy it.
 	/// </summary>
 	public void  Start (){ 
 		selectedVehicle = PlayerPrefs.GetInt("selectedCar",1); 
 		selectedColour = PlayerPrefs.GetInt("selectedColour"+selectedVehicle,1); 
 		selectedTyre = PlayerPrefs.GetInt("selectedTyre"+selectedVehicle,1); 
 		// speedPercernt feeds maxVelocity; when the key is absent it reads 0, maxVelocity becomes
 		// 0 and speed is clamped to 0, leaving the car at minVelocity.
 		speedSelected = PlayerPrefs.GetInt("speedPercernt"+selectedVehicle); 
 		handlingSelected = PlayerPrefs.GetInt("handlingPercent"+selectedVehicle); 
 		breakSelected = PlayerPrefs.GetInt("breakPercent"+selectedVehicle); 
 		steeringControl = PlayerPrefs.GetInt("option1"); 
 		accelerationControl = PlayerPrefs.GetInt("option2"); 
 		isPaused = 0; 
 		requiredKeys = 1; 
 		alert.enabled = false; 
 		btn1.enabled = false; 
 		btn2.enabled = false; 
 		btn3.enabled = false; 
 		leaderboardScrollview.gameObject.active = false; 
 		instructions1.enabled = false; 
 		instructions2.enabled = false; 
 		bestScoreStamp.enabled = false; 
 		stats0.enabled = false; 
 		stats4.enabled = false; 
 		shakeFlag = false; 
 		StartCoroutine(hideHelp ()); 
 		FacebookInterface.isPlaying = 1; 
 		isHighscoreFlag = 0; 
 		 // instructionsDisplay counts runs. On the very first run it is set to 1 and instructions1
 		 // may show. Later runs add one, and when it passes 3 instructions2 may show and the count
 		 // returns to 1: values go 1, 2, 3, then 4, which shows it and resets, so instructions2
 		 // appears every third run after that. Either panel shows only when both control options
 		 // are 1.
 		 if (PlayerPrefs.GetInt("instructionsDisplay",0) == 0){ 
 			 if ( (steeringControl == 1 && accelerationControl == 1)){ 
 				instructions1.enabled = true; 
 			 } 
 			PlayerPrefs.SetInt("instructionsDisplay",1); 
 		} 
 		 else{ 
 			PlayerPrefs.SetInt("instructionsDisplay",PlayerPrefs.GetInt("instructionsDisplay",0) + 1); 
 		} 
 		 if (PlayerPrefs.GetInt("instructionsDisplay",0) >3){ 
 			 if ( (steeringControl == 1 && accelerationControl == 1)){ 
 				instructions2.enabled = true; 
 			 } 
 			PlayerPrefs.SetInt("instructionsDisplay",1); 
 		} 
 		 // Hidden instruction panels are destroyed so that Update's checks only find a visible
 		 // one, which is destroyed when the player first accelerates.
 		 if ( (instructions1 != null && instructions1.enabled == false)){ 
 			GameObject.Destroy(instructions1.gameObject); 
 		} 
 		 if ( (instructions2 != null && instructions2.enabled == false)){ 
 			GameObject.Destroy(instructions2.gameObject); 
 		} 
 		trackX = new float[10]; 
 		treeItems = new Transform[300]; 
 		farTreeItems = new Transform[60]; 
 		trackX = new float[5]; 
 		trackCount = new int[5]; 
 		availablePacks = new int[10]; 
 		packsPrices = new int[10]; 

 		// Entries 0 and 7 to 9 stay 0.
 		availablePacks[1] = 25; 
 		availablePacks[2] = 75; 
 		availablePacks[3] = 135; 
 		availablePacks[4] = 240; 
 		availablePacks[5] = 175; 
 		availablePacks[6] = 270; 
 		packsPrices[1] = 99; 
 		packsPrices[2] = 199; 
 		packsPrices[3] = 299; 
 		packsPrices[4] = 399; 

 		// Lane x values; movePlayer keeps the player within x -3.41 to 3.41, just past the outer
 		// lanes.
 		trackX[1] = -3.5f; 
 		trackX[2] = -1; 
 		trackX[3] = 1; 
 		trackX[4] = 3.5f; 
 		speed = 0; 
 		score = 0; 
 		minVelocity = 0.1f; 
 		// For example speedSelected 60 gives maxVelocity 1.05.
 		maxVelocity = 1.75f*speedSelected/100; 
 		responseVelocityMax = 0.7875f; 
 		speed = responseVelocityMax*0; 
 		// With maxVelocity 1.05, accel is 0.0004375 per frame.
 		accel = maxVelocity/2400f; 
 		// With breakSelected 50, decel is 65, so each braking frame removes 65/3000 of speed,
 		// about 2.2 percent.
 		decel = breakSelected + 15; 
 		boostValue = 0.0005f; 
 		horSpeedMultiplier = 0.9f; 
 		actualHorSpeedMultiplier = horSpeedMultiplier; 
 		gameOver = 0; 
 		roadChangeDistance = 1; 
 		road_111 = Instantiate(roadPrefab, new Vector3(0, -5, 02), Quaternion.identity) as Transform; 
 		road_111.position = new Vector3(0, -5, 02); 
 		road_222 = Instantiate(roadPrefab, new Vector3(0, -5, 02), Quaternion.identity) as Transform; 
 		// road_222 starts exactly one collider length ahead of road_111 (speed is 0 here), so the
 		// two segments join end to end.
 		road_222.position = new Vector3(road_111.position.x, road_111.position.y, road_111.position.z + road_111.GetComponent<Collider>().bounds.size.z - speed); 
 		player.body = Instantiate(plrVehiclePrefab[(selectedVehicle - 1)], new Vector3(0, 0, 3), Quaternion.identity) as Transform; 
 		((Links)player.body.GetComponent(typeof(Links))).rightIndicator.GetComponent<Renderer>().enabled = false; 
 		((Links)player.body.GetComponent(typeof(Links))).leftIndicator.GetComponent<Renderer>().enabled = false; 
 		((Links)player.body.GetComponent(typeof(Links))).taleLights.GetComponent<Renderer>().enabled = false; 
 		((Links)player.body.GetComponent(typeof(Links))).targetTexture = selectedColour; 
 		((Links)player.body.GetComponent(typeof(Links))).targetTyre = selectedTyre; 
 		// The height term is multiplied by 0, so the player sits at the road's y.
 		player.body.position = new Vector3(0, road_111.position.y + ((Links)player.body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.y*0, player.body.position.z); 
 		GameObject opponents_pivot = new GameObject("Opponents"); 
 		GameObject trees_pivot = new GameObject("Trees"); 
 		GameObject labels_pivot = new GameObject("Labels"); 
	 
 		// Each opponent slot gets a random body, parked at z -10 behind the player's z of 3, with
 		// indicators and tail lights off.
 		for (int i = 0; i < opponents.Length; i++) { 
 			opponents[i].body = Instantiate(oppVehiclePrefab[Random.Range(0, 13)], new Vector3(0, -3, -10), Quaternion.identity) as Transform; 
 			opponents[i].body.parent = opponents_pivot.transform; 
 			opponents[i].blinkCount = 0; 
 			((Links)opponents[i].body.GetComponent(typeof(Links))).rightIndicator.GetComponent<Renderer>().enabled = false; 
 			((Links)opponents[i].body.GetComponent(typeof(Links))).leftIndicator.GetComponent<Renderer>().enabled = false; 
 			((Links)opponents[i].body.GetComponent(typeof(Links))).taleLights.GetComponent<Renderer>().enabled = false; 
 		} 

 		// Slots 0 to 59 use treePrefab[0], 60 to 119 treePrefab[1], and so on up to 240 to 299
 		// with treePrefab[4]; all start free and inactive.
 		for (int i = 0; i < treeItems.Length; i++) { 
 			treeItems[i] = Instantiate(treePrefab[i / 60], new Vector3(0, 0, -50), Quaternion.identity) as Transform; 
 			treeItems[i].tag = "0"; 
 			treeItems[i].transform.parent = trees_pivot.transform; 
 			treeItems[i].gameObject.active = false; 
 		} 
 		// Places 15 evenly spaced rows along road_111, one tree on each side per row, spaced by
 		// road length / 15. Each placement takes the first free slot, so these 30 trees come from
 		// slots 0 to 29.
 		int value = 15; 
 		for (int n = 0; n < value; n++) { 

 			for (int i = 0; i < treeItems.Length; i++) { 
 				if (treeItems[i].tag == "0") { 
 					treeItems[i].position = new Vector3(road_111.position.x + (road_111.GetComponent<Renderer>().bounds.size.x / 2 + treeItems[i].GetComponent<Renderer>().bounds.size.x / 2), road_111.position.y, road_111.position.z + road_111.GetComponent<Renderer>().bounds.size.z / value * n); 
 					treeItems[i].tag = "1"; 
 					treeItems[i].gameObject.active = true; 
 					break; 
 				} 
 			} 
 			for (int i = 0; i < treeItems.Length; i++) { 
 				if (treeItems[i].tag == "0") { 
 					treeItems[i].position = new Vector3(road_111.position.x - (road_111.GetComponent<Renderer>().bounds.size.x / 2 + treeItems[i].GetComponent<Renderer>().bounds.size.x / 2), road_111.position.y, road_111.position.z + road_111.GetComponent<Renderer>().bounds.size.z / value * n);
	 
 					treeItems[i].tag = "1"; 
 					treeItems[i].gameObject.active = true; 
 					break; 
 				} 
 			} 
 		} 

 		// Far trees draw random prefabs 5 to 9 and are not deactivated, unlike the near ones.
 		for (int i = 0; i < farTreeItems.Length; i++) { 
 			farTreeItems[i] = Instantiate(treePrefab[Random.Range(5, 10)], new Vector3(0, 0, -50), Quaternion.identity) as Transform; 
 			farTreeItems[i].tag = "0"; 
 			farTreeItems[i].transform.parent = trees_pivot.transform; 
 		} 
 		value = 15; 
 		for (int n = 0; n < value; n++) { 
 			for (int i = 0; i < farTreeItems.Length; i++) { 
 				if (farTreeItems[i].tag == "0") { 
 					// Far trees sit beyond 0.65 of the road width plus their own width plus a
 					// random whole 0 to 9 units, shifted back by half their depth.
 					farTreeItems[i].position = new Vector3(road_111.position.x + (road_111.GetComponent<Renderer>().bounds.size.x * 0.65f + farTreeItems[i].GetComponent<Renderer>().bounds.size.x + Random.Range(0, 10)), road_111.position.y, road_111.position.z - farTreeItems[i].GetComponent<Renderer>().bounds.size.z / 2 + road_111.GetComponent<Renderer>().bounds.size.z / value * n); 
 					farTreeItems[i].tag = "1"; 
 					break; 
 				} 
 			} 

 			for (int i = 0; i < farTreeItems.Length; i++) { 
 				if (farTreeItems[i].tag == "0") { 
 					farTreeItems[i].position = new Vector3(road_111.position.x - (road_111.GetComponent<Renderer>().bounds.size.x * 0.65f + farTreeItems[i].GetComponent<Renderer>().bounds.size.x + Random.Range(0, 10)), road_111.position.y, road_111.position.z - farTreeItems[i].GetComponent<Renderer>().bounds.size.z / 2 + road_111.GetComponent<Renderer>().bounds.size.z / value * n); 
 					farTreeItems[i].tag = "1"; 
 					break; 
 				} 
 			} 
 		} 

 		// Same row placement for road_222; the first free slots are now 30 to 59, still in the
 		// treePrefab[0] block.
 		value = 15; 
 		for (int n = 0; n < value; n++) { 
 			for (int i = 0; i < treeItems.Length; i++) { 
 				if (treeItems[i].tag == "0") { 
 					treeItems[i].position = new Vector3(road_222.position.x + (road_222.GetComponent<Renderer>().bounds.size.x / 2 + treeItems[i].GetComponent<Renderer>().bounds.size.x / 2), road_222.position.y, road_222.position.z + road_222.GetComponent<Renderer>().bounds.size.z / value * n); 
 					treeItems[i].tag = "1"; 
 					treeItems[i].gameObject.active = true; 
 					break; 
 				} 
 			} 
 			for (int i = 0; i < treeItems.Length; i++) { 
 				if (treeItems[i].tag == "0") { 
 					treeItems[i].position = new Vector3(road_222.position.x - (road_222.GetComponent<Renderer>().bounds.size.x / 2 + treeItems[i].GetComponent<Renderer>().bounds.size.x / 2), road_222.position.y, road_222.position.z + road_222.GetComponent<Renderer>().bounds.size.z / value * n); 
 					treeItems[i].tag = "1"; 
 					treeItems[i].gameObject.active = true; 
 					break; 
 				} 
 			} 
 		} 

 		// Far trees along road_222 use a random extra offset of 0 to 6 units, as in moveRoads.
 		value = 15; 
 		for (int n = 0; n < value; n++) { 
 			for (int i = 0; i < farTreeItems.Length; i++) { 
 				if (farTreeItems[i].tag == "0") { 
 					farTreeItems[i].position = new Vector3(road_222.position.x + (road_222.GetComponent<Renderer>().bounds.size.x * 0.65f + farTreeItems[i].GetComponent<Renderer>().bounds.size.x + Random.Range(0, 7)), road_222.position.y, road_222.position.z - farTreeItems[i].GetComponent<Renderer>().bounds.size.z / 2 + road_222.GetComponent<Renderer>().bounds.size.z / value * n); 
 					farTreeItems[i].tag = "1"; 
 					break; 
 				} 
 			} 

 			for (int i = 0; i < farTreeItems.Length; i++) { 
 				if (farTreeItems[i].tag == "0") { 
 					farTreeItems[i].position = new Vector3(road_222.position.x - (road_222.GetComponent<Renderer>().bounds.size.x * 0.65f + farTreeItems[i].GetComponent<Renderer>().bounds.size.x + Random.Range(0, 7)), road_222.position.y, road_222.position.z - farTreeItems[i].GetComponent<Renderer>().bounds.size.z / 2 + road_222.GetComponent<Renderer>().bounds.size.z / value * n); 
 					farTreeItems[i].tag = "1"; 
 					break; 
 				} 
 			} 
 		} 
 		// Font size scales with screen height from 24 at 640 pixels; integer math gives 40 at 1080
 		// pixels (25920 / 640 = 40.5).
 		fontSize = 24*Screen.height/640; 
 		float margin = fontSize*1.3f; 
 		// Label positions are taken from GUITexture pixel insets minus half the screen size, so
 		// they are measured from the screen centre.
 		scoreLabel = new AKLabel(labelPrefab, new Vector3((scoreBoard.GetChild(0).GetComponent<GUITexture>().pixelInset.x + ((scoreBoard.GetChild(0).GetComponent<GUITexture>().pixelInset.width / 2)) - Screen.width / 2f), ((scoreBoard.GetChild(0).GetComponent<GUITexture>().pixelInset.y - (scoreBoard.GetChild(0).GetComponent<GUITexture>().pixelInset.height * 0.03f) - Screen.height / 2f)), 3), "0", margin); 
 		scoreLabel.setAnchor(TextAnchor.UpperCenter); 
 		scoreLabel.setAlignment(TextAlignment.Left); 
 		alertLabel = new AKLabel(labelPrefab, new Vector3((keysAlert.GetComponent<GUITexture>().pixelInset.x + ((keysAlert.GetComponent<GUITexture>().pixelInset.width) / 2) - Screen.width / 2f), ((keysAlert.GetComponent<GUITexture>().pixelInset.y + ((keysAlert.GetComponent<GUITexture>().pixelInset.height) / 2) - margin * 1) - Screen.height / 2f), 10), "Use Life Keys To Continue..?", margin); 
 		alertLabel.setAnchor(TextAnchor.MiddleCenter); 
 		alertLabel.setAlignment(TextAlignment.Center); 
 		// Parenting these labels to keysAlert lets them follow its slide-in tween.
 		alertLabel.self.parent = keysAlert; 
 		keysCountLabel = new AKLabel(labelPrefab, new Vector3((keysAlert.GetComponent<GUITexture>().pixelInset.x + (keysAlert.GetComponent<GUITexture>().pixelInset.width) * 0.2f - Screen.width / 2f), (keysAlert.GetComponent<GUITexture>().pixelInset.y + (keysAlert.GetComponent<GUITexture>().pixelInset.height) * 0.87f - Screen.height / 2f), 10), "345", fontSize); 
 		keysCountLabel.setAnchor(TextAnchor.MiddleCenter); 
 		keysCountLabel.setAlignment(TextAlignment.Center); 
 		keysCountLabel.self.parent = keysAlert; 
 		keysCountLabel.setActive(false); 
 		keysRequiredLabel = new AKLabel(labelPrefab, new Vector3((keysButton.GetComponent<GUITexture>().pixelInset.x + (keysButton.GetComponent<GUITexture>().pixelInset.width) * 0.1f - Screen.width / 2f), (keysButton.GetComponent<GUITexture>().pixelInset.y + (keysButton.GetComponent<GUITexture>().pixelInset.height) * 0.3f - Screen.height / 2f), 14), "45", fontSize); 
 		keysRequiredLabel.setAnchor(TextAnchor.LowerLeft); 
 		keysRequiredLabel.setAlignment(TextAlignment.Center); 
 		keysRequiredLabel.self.parent = keysAlert; 
 		keysRequiredLabel.setActive(false); 
 		keysAlert.gameObject.active = false; 
 		keysHeart.gameObject.active = false; 
 		hideBg.gameObject.active = false; 
 		// Pop-up labels are created once, parked at (-500, -500) and inactive until moveOpponents
 		// claims one.
 		for (int i = 0; i < popUpLabels.Length; i++) { 
 			AKLabel aLabel = new AKLabel(labelPrefab, new Vector2(- 500, - 500), "S+100", fontSize*1.2f); 
 			aLabel.setAnchor(TextAnchor.MiddleCenter); 
 			aLabel.setAlignment(TextAlignment.Center); 
 			aLabel.setColor(new Color(1, 0.8235294f, 0, 1)); 
 			popUpLabels[i] = aLabel; 
 			popUpLabels[i].setActive(false); 
 		} 
 		scoreLabel.setColor(new Color(1, 0.8235294f, 0, 1)); 
 		GetComponent<AudioSource>().volume = 1; 
 		// When option4 is 2 the effects source is muted, and backupMusic copies that volume onto
 		// the background music.
 		if (PlayerPrefs.GetInt("option4") == 2){ 
 			 GetComponent<AudioSource>().volume = 0; 
 		} 

 		float backupMusic = GetComponent<AudioSource>().volume; 
 		// The engine loop starts at volume 0; movePlayer drives only its pitch.
 		carSound = gameObject.AddComponent (typeof(AudioSource)) as AudioSource; 
 		carSound.loop = true; 
 		carSound.playOnAwake = true; 
 		carSound.clip = carEffect; 
 		carSound.volume = 0; 
 		carSound.pitch = 1.0f; 
 		if (carSound.isPlaying == false){ 
 			 carSound.Play (); 
 		} 
 		backgroungMusic = gameObject.AddComponent (typeof(AudioSource)) as AudioSource; 
 		backgroungMusic.loop = true; 
 		backgroungMusic.playOnAwake = true; 
 		backgroungMusic.clip = bgMusic; 
 		backgroungMusic.volume = backupMusic*1.0f; 
 		backgroungMusic.pitch = 1.0f; 
	 	// Background music starts only when option3 is 1; Update restarts it under the same
	 	// condition.
	 	if (backgroungMusic.isPlaying == false && PlayerPrefs.GetInt("option3") == 1){ 
 			 backgroungMusic.Play (); 
 		} 
 	} 

 	 /// <summary>
 	 /// Hides the help texture two seconds after Start; the null check covers the texture having
 	 /// been removed meanwhile.
 	 /// </summary>
 	 public IEnumerator hideHelp () { 
 		yield return new WaitForSeconds(2); 
 		if (help != null){ 
 			help.enabled = false; 
 		} 
 	} 

 	/// <summary>
 	/// Shakes this GameObject in x and y for 0.25 seconds through iTween; gameFinished calls it on
 	/// a crash.
 	/// </summary>
 	public void  onCameraShakeComplete (){ 
 		Hashtable args = new Hashtable(); 
 		args.Add("x",0.07f); 
 		args.Add("y",0.1f); 
 		args.Add("time",0.25f); 
 		iTween.ShakePosition(gameObject, args); 
 	} 

 	/// <summary>
 	/// Vertical-only shake used when shakeFlag is raised.
 	/// </summary>
 	public void  shakeCameraY (){ 
 		Hashtable args = new Hashtable(); 
 		args.Add("x",0f); 
 		args.Add("y",0.12f); 
 		args.Add("time",0.25f); 
 		iTween.ShakePosition(gameObject, args); 
 	} 

 	/// <summary>
 	/// Each frame branches on isPaused. Only state 0 reads input, integrates speed and moves the
 	/// world; the other states pause audio, or handle a one-shot request and move isPaused on so
 	/// that it runs once. Video results from JCBridge are checked after the branch in every state.
 	/// </summary>
 	public void  Update (){ 
 		if (isPaused == 0){ 
 			 if (MobileControls == false){ 
 				 inputVertical = Input.GetAxis("Vertical"); 
 				 inputHorizontal = Input.GetAxis("Horizontal"); 
 			 } 
 			 else{ 
 				 if (steeringControl == 1){ 
 					 inputHorizontal = Input.acceleration.x; 
 				 } 
 				 else if (steeringControl == 2){ 
 					 if (inputHorizontal < 1 && accelX > 0){ 
 						 if (inputHorizontal < 0){ 
 							 inputHorizontal = 0; 
 						 } 
 						 inputHorizontal = inputHorizontal + accelX; 
 						 if (inputHorizontal > 1){ 
 							 inputHorizontal = 1; 
 						 } 
 					 } 
 					 if (inputHorizontal > -1 && accelX < 0){ 
 						 if (inputHorizontal > 0){ 
 							 inputHorizontal = 0; 
 						 } 
 						 inputHorizontal = inputHorizontal + accelX; 
 						 if (inputHorizontal < -1){ 
 							 inputHorizontal = -1; 
 						 } 
 					 } 
 					 if (accelX == 0){ 
 						 if (inputHorizontal > 0){ 
 							 inputHorizontal = inputHorizontal - 0.05f; 
 							 if (inputHorizontal < 0){ 
 								 inputHorizontal = 0; 
 							 } 
 						 } 
 						 if (inputHorizontal < 0){ 
 							 inputHorizontal = inputHorizontal + 0.05f; 
 							 if (inputHorizontal > 0){ 
 								 inputHorizontal = 0; 
 							 } 
 						 } 
 					 } 
 				 } 
 			 } 
 			 // Accelerating also removes whichever instruction panel is still visible.
 			 if (inputVertical > 0 || (accelerationControl == 2 && inputVertical == 0)){ 
 				 rideFlag = 1; 
 				 if ( (instructions1 != null && instructions1.enabled == true)){ 
 					GameObject.Destroy(instructions1.gameObject); 
 				 } 
 				 if ( (instructions2 != null && instructions2.enabled == true)){ 
 					GameObject.Destroy(instructions2.gameObject); 
 				 } 
 			 } 
 			 else if (inputVertical < 0){ 
 				 rideFlag = -1; 
 			 } 
 			 else if (inputVertical == 0){ 
 				 rideFlag = 0; 
 			 } 
 			 // Tyre marks scroll with the world until they pass z -3, then stay parked there.
 			 if (tyremarkright.position.z > - 3){ 
 				tyremarkright.position = tyremarkright.position - new Vector3(0, 0, currSpeed); 
 			} 
 			 if (tyremarkleft.position.z > - 3){ 
 				tyremarkleft.position = tyremarkleft.position - new Vector3(0, 0, currSpeed); 
 			} 
 			 if (rideFlag == 1){ 
 				 if (prevInput != 1){ 
 					targetRotationX = 0; 
 				 } 
 				scoreBooster = scoreBooster + boostValue; 
 				 // Acceleration has bands with responseVelocityMax 0.7875. Below 0.197 and up to
 				 // 0.394 speed gains accel×10 per frame, up to 0.591 only accel×0.05, and above
 				 // that accel. With accel 0.0004375 the first two bands take 45 frames each and
 				 // the third 9000 frames. Crossing a band boundary tilts the body by 4 degrees.
 				 if (speed < (responseVelocityMax / 4)){ 
 					speed = speed + (accel * 10); 
 					 if (speed >= (responseVelocityMax / 4)){ 
 						targetRotationX = 4; 
 						pitch = pitch * 0.87f; 
 					} 
 				} 
 				 else if (speed < (responseVelocityMax / 2)){ 
 					speed = speed + (accel * 10); 
 					 if (speed >= (responseVelocityMax / 2)){ 
 						targetRotationX = 4; 
 						pitch = pitch * 0.87f; 
 					} 
 				} 
 				 else if (speed < (responseVelocityMax * 0.75f)){ 
 					speed = speed + (accel * 0.05f); 
 					 if (speed >= (responseVelocityMax * 0.75f)){ 
 						targetRotationX = 4; 
 						pitch = pitch * 0.87f; 
 					} 
 				} 
 				 else{ 
 					speed = speed + accel; 
 				} 
 				 // Clamping to maxVelocity also means a car with maxVelocity below a band
 				 // threshold stops there.
 				 if (speed >= maxVelocity){ 
 					speed = maxVelocity; 
 				} 
 				prevInput = 1; 
 				((Links)player.body.GetComponent(typeof(Links))).taleLights.GetComponent<Renderer>().enabled = false; 
 			} 
 			 else if (gameOver == 0){ 
 				 // Braking only runs while gameOver is 0. The brake sound and fresh tyre marks
 				 // come on frames whose millisecond count is odd, and only above a printed speed
 				 // of 60.
 				 if (rideFlag == - 1){ 
 					targetRotationX = 6; 
 					 if (((int)(Time.time * 1000)) % 2 != 0 && printedSpeed > 60){ 
 						GetComponent<AudioSource>().PlayOneShot(brakeSound); 
 						tyremarkright.position = player.body.position - new Vector3(0, 0, 1.8f); 
 						tyremarkleft.position = player.body.position - new Vector3(0, 0, 1.8f); 
 					} 
 					scoreBooster = 0; 
 					speed = speed - speed*decel/3000; 
 					 if (speed < 0){ 
 						speed = 0; 
 					} 
 					prevInput = - 1; 
 					((Links)player.body.GetComponent(typeof(Links))).taleLights.GetComponent<Renderer>().enabled = true; 
 				} 
 				 else if (rideFlag == 0){ 
 					// Coasting tilts the body slightly and lowers speed by five times accel per
 					// frame, stopping at 0.
 					targetRotationX = 2.5f; 
 					scoreBooster = scoreBooster - boostValue*8; 
 					 if (scoreBooster < 0){ 
 						scoreBooster = 0; 
 					} 
 					speed = speed - accel*5; 
 					 if (speed < 0){ 
 						speed = 0; 
 					} 
 					prevInput = 0; 
 					((Links)player.body.GetComponent(typeof(Links))).taleLights.GetComponent<Renderer>().enabled = false; 
 				} 
 			} 
 			// currSpeed scales by deltaTime×100/1.66, about 1.004 at 60 frames per second, so
 			// actualCurrSpeed 0.5 moves the world about 0.502 units that frame.
 			actualCurrSpeed = minVelocity + speed; 
	 	currSpeed = actualCurrSpeed*Time.deltaTime*100/1.66f; 
 			// movePlayer runs before updateLabels, so its low-speed steering scale uses the
 			// printedSpeed of the previous frame.
 			movePlayer (); 
 			moveRoads (); 
 			moveTrees (); 
 			moveOpponents (); 
 			updateLabels (); 
 			 // After a crash the world keeps scrolling for 150 frames, about 2.5 seconds at 60
 			 // frames per second, before the pause and continue prompt.
 			 if (gameOver == 1){ 
 				gameOverDelay = gameOverDelay + 1; 
 				 if (gameOverDelay >= 150){ 
 					isPaused = 1; 
 					displayContinueOptions (); 
 				} 
 			} 
 			 // closeOvertakeDelay advances once per whole second of Time.time; moveOpponents reads
 			 // it to decide whether a scrape extends a streak.
 			 if (((int)Mathf.Floor(Time.time)) != totalseconds){ 
 				totalseconds = (int)Mathf.Floor(Time.time); 
 				closeOvertakeDelay = closeOvertakeDelay + 1; 
 			} 
 			 // Restarts looping audio that was paused; the engine stays silent after a crash
 			 // because gameOver is 1.
 			 if (backgroungMusic.isPlaying == false && PlayerPrefs.GetInt("option3") == 1){ 
 				 backgroungMusic.Play (); 
 			} 
 			 if (carSound.isPlaying == false && gameOver == 0){ 
 				 carSound.Play (); 
 			} 
 			 if (shakeFlag){ 
 				shakeCameraY (); 
 				shakeFlag = false; 
 			} 
 		} 
 		 else if (isPaused == 1){ 
 			 if (backgroungMusic.isPlaying == true){ 
 				backgroungMusic.Pause (); 
 			} 
 			 if (carSound.isPlaying == true){ 
 				carSound.Pause (); 
 			} 
 		} 
 		 else if (isPaused == 2){ 
 			isPaused = 3; 
 			continueTheGame (); 
 		} 
 		 else if (isPaused == 4){ 
 			isPaused = 5; 
 			buyThisKeyPack (); 
 		} 
 		 else if (isPaused == 6){ 
 			isPaused = 7; 
 			hideBg.gameObject.active = false; 
 			continueTheGame (); 
 		} 
 		 else if (isPaused == - 1){ 
 			hideContinueOptions (); 
 			isPaused = - 2; 
 			displayStats (); 
 		} 
 		 // A video result of -1 sets isPaused to -1, so the stats screen opens on the next frame.
 		 if (JCBridge.isVideoWatched == - 1){ 
 			JCBridge.isVideoWatched = 0; 
 			isPaused = - 1; 
 		} 
 		 // A result of 2 revives the run. Opponents within z 35 in the central lanes 2 and 3 are
 		 // moved to z -2, behind the player's z of 3, so the restart lane is clear. The player is
 		 // recentred, and play resumes after a one-second coroutine.
 		 if (JCBridge.isVideoWatched == 2){ 
 			gameOver = 0; 
 			plrSpeed = 0; 
 			gameOverDelay = 0; 
 			 for (int i = 0; i < opponents.Length; i++) { 
 				 if (opponents[i].body.position.z < 35){ 
 					 if (opponents[i].track == 2 || opponents[i].track == 3){ 
 						 int tempTrack = - 2; 
 						 Vector3 tempPos = opponents[i].body.position; 
 						 tempPos.z = tempTrack; 
 						 opponents[i].body.position = tempPos; 
 					 } 
 				 } 
 			} 
 			player.body.position = new Vector3(0, road_111.position.y + ((Links)player.body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.y*0, 3); 
 			JCBridge.isVideoWatched = 0; 
 			StartCoroutine(ContinueGameAfterDelay ()); 
 			print("Continuing with Video"); 
 		} 
 	} 

 	/// <summary>
 	/// Entered from Update once isPaused has moved from 4 to 5; it shows the hideBg overlay and
 	/// then leaves through the keysPack switch without changing other state.
 	/// </summary>
 	public void  buyThisKeyPack (){ 
 		hideBg.gameObject.active = true; 
	switch(keysPack) 
		{ 
			case 1: 
			return;
			case 2: 
			return;
			case 3: 
			return;
			case 4: 
			break; 
		} 
	} 
 
 	/// <summary>
 	/// Adds the chosen pack's key count to keysCount and sets isPaused to 6, so Update hides the
 	/// overlay and calls continueTheGame. For example 10 keys plus pack 2 gives 85. A keysPack
 	/// outside 1 to 4 only shows the overlay.
 	/// </summary>
 	public void  buyThisKeyPack222 (){ 
 		hideBg.gameObject.active = true; 
 		switch(keysPack) 
		{ 
 			case 1: 
 				PlayerPrefs.SetInt("keysCount",(PlayerPrefs.GetInt("keysCount") + availablePacks[1])); 
 				isPaused = 6; 
 				break; 
 			case 2: 
 				PlayerPrefs.SetInt("keysCount",(PlayerPrefs.GetInt("keysCount") + availablePacks[2])); 
 				isPaused = 6; 
 				break; 
 			case 3: 
 				PlayerPrefs.SetInt("keysCount",(PlayerPrefs.GetInt("keysCount") + availablePacks[3])); 
 				isPaused = 6; 
 				break; 
 			case 4: 
 				PlayerPrefs.SetInt("keysCount",(PlayerPrefs.GetInt("keysCount") + availablePacks[4])); 
 				isPaused = 6; 
 				break; 
 		} 
 	} 
 	/// <summary>
 	/// Waits one second after a revive before recentring the player, closing the prompt and setting
 	/// isPaused back to 0.
 	/// </summary>
 	public IEnumerator ContinueGameAfterDelay () { 
 		yield return new WaitForSeconds(1); 
 		player.body.position = new Vector3(0, road_111.position.y + (((Links)player.body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.y) * 0, 3); 
 		hideContinueOptions (); 
 		isPaused = 0; 
 		print("Continuing with Video"); 
 	} 

 	/// <summary>
 	/// If a rewarded video is ready it is launched and the prompt closed, and the outcome comes
 	/// back later through JCBridge.isVideoWatched. Otherwise the panel shows an unavailable message
 	/// and slides in again.
 	/// </summary>
 	public void  continueTheGame (){ 
 		if (GoogleMobileAd.IsRewardedVideoReady == true){ 
 			JCBridge.LaunchRewardVideoAd(); 
 			hideContinueOptions (); 
 			return; 
 		} 
 		alertLabel.setString("Video currently unavailable. Try Later."); 
 		keysAlert.gameObject.active = true; 
 		keysHeart.gameObject.active = true; 
 		// The panel and heart jump to y 1, then tween to (0, 0) over 0.6 seconds with easeOutBack,
 		// which overshoots slightly before settling.
 		int tempHeight = 1; 
 		int tempHeight2 = 1; 
 		Vector3 tempPos = keysAlert.position; 
 		tempPos.y = tempHeight; 
 		keysAlert.position = tempPos; 
 		tempPos = keysHeart.position; 
 		tempPos.y = tempHeight2; 
 		keysHeart.position = tempPos; 
 		iTween.MoveTo(keysAlert.gameObject, iTween.Hash("position", new Vector3(0, 0, keysAlert.position.z), "time", 0.6f, "easetype", iTween.EaseType.easeOutBack)); 
 		iTween.MoveTo(keysHeart.gameObject, iTween.Hash("position", new Vector3(0, 0, keysHeart.position.z), "time", 0.6f, "easetype", iTween.EaseType.easeOutBack)); 
 	} 

 	public void  hideContinueOptions (){ 
 		keysAlert.gameObject.active = false; 
 		keysHeart.gameObject.active = false; 
 	} 

 	/// <summary>
 	/// Builds the continue prompt. When logged in, it starts from leaderboard entry 0 and keeps the
 	/// last entry in array order, other than the player, whose score beats the current score. For
 	/// scores 500, 300, 120 and a current score of 200 it keeps 300.
 	/// </summary>
 	public void  displayContinueOptions (){ 
 		
 		string lname = null; 
 		int lscore = 0; 
 		Texture lphoto = null; 
 		alertLabel.setString("Watch A Video To Continue?"); 
 		if (FacebookInterface.isLoggedIn){ 
 			lname = FacebookInterface.names[0]; 
 			lscore = FacebookInterface.scores[0]; 
 			lphoto = FacebookInterface.photos[0]; 
 			for (int i = 0; i < FacebookInterface.scores.Length; i++) { 
 				if (FacebookInterface.names[i] != FacebookInterface.playerName && FacebookInterface.scores[i] > ((int)score)){ 
 					lname = FacebookInterface.names[i]; 
 					lscore = FacebookInterface.scores[i]; 
 					lphoto = FacebookInterface.photos[i]; 
 				} 
 			} 
 			// Message choice: with nobody ahead, a warning; below the stored best, the gap to it
 			// (best 250 and score 200 gives 50); otherwise the gap to the chosen rival, whose
 			// photo is shown.
 			if (lscore <= ((int)score)){ 
 				alertLabel.setString("Dont Let Others To Beat Your Score.\nWatch A Video To Continue?"); 
 				lphoto = FacebookInterface.playerPhoto; 
 			} 
 			else if (score < PlayerPrefs.GetInt("playerScore")){ 
 				alertLabel.setString("You Are Just " + (PlayerPrefs.GetInt("playerScore") - score) + " Points Away To Beat Your Best Score.\nWatch A Video To Continue?"); 
 				lphoto = FacebookInterface.playerPhoto; 
 			} 
 			else{ 
 				alertLabel.setString("You Are Just " + (lscore - score) + " Points Away To Beat " + lname + "\'s Score.\nWatch A Video To Continue?"); 
 			} 
 			keysHeart.GetComponent<GUITexture>().texture = lphoto; 
 		} 
 		keysCountLabel.setString(string.Empty + PlayerPrefs.GetInt("keysCount")); 
 		keysRequiredLabel.setString(string.Empty + requiredKeys); 
 		keysAlert.gameObject.active = true; 
 		keysHeart.gameObject.active = true; 
 		int tempHeight = 1; 
 		int tempHeight2 = 1; 
 		Vector3 tempPos = keysAlert.position; 
 		tempPos.y = tempHeight; 
 		keysAlert.position = tempPos; 
 		tempPos = keysHeart.position; 
 		tempPos.y = tempHeight2; 
 		keysHeart.position = tempPos; 
 		iTween.MoveTo(keysAlert.gameObject, iTween.Hash("position", new Vector3(0, 0, keysAlert.position.z), "time", 0.6f, "easetype", iTween.EaseType.easeOutBack)); 
 		iTween.MoveTo(keysHeart.gameObject, iTween.Hash("position", new Vector3(0, 0, keysHeart.position.z), "time", 0.6f, "easetype", iTween.EaseType.easeOutBack)); 
 	} 

 	/// <summary>
 	/// Same slide-in as displayContinueOptions with fresh key counts, but the panel is activated
 	/// after its tweens start.
 	/// </summary>
 	public void  displayKeysOptions (){ 
 		keysCountLabel.setString(string.Empty + PlayerPrefs.GetInt("keysCount")); 
 		keysRequiredLabel.setString(string.Empty + requiredKeys); 
 		int tempHeight = 1; 
 		int tempHeight2 = 1; 
 		Vector3 tempPos = keysAlert.position; 
 		tempPos.y = tempHeight; 
 		keysAlert.position = tempPos; 
 		tempPos = keysHeart.position; 
 		tempPos.y = tempHeight2; 
 		keysHeart.position = tempPos; 
 		iTween.MoveTo(keysAlert.gameObject, iTween.Hash("position", new Vector3(0, 0, keysAlert.position.z), "time", 0.6f, "easetype", iTween.EaseType.easeOutBack)); 
 		iTween.MoveTo(keysHeart.gameObject, iTween.Hash("position", new Vector3(0, 0, keysHeart.position.z), "time", 0.6f, "easetype", iTween.EaseType.easeOutBack)); 
 		keysAlert.gameObject.active = true; 
 		keysHeart.gameObject.active = true; 
 	} 

 	/// <summary>
 	/// Moves the live score label off-screen and starts launchLabels only while the alert is still
 	/// hidden, so a repeated call does not start the animation twice.
 	/// </summary>
 	public void  displayStats (){ 
 		scoreLabel.setPosition(new Vector2(- 500, - 500)); 
 		 if (alert.enabled == false){ 
 			StartCoroutine(launchLabels ()); 
 		} 
 		scoreBoard.gameObject.active = false; 
 		alert.enabled = true; 
 		btn1.enabled = true; 
 		btn2.enabled = true; 
 		btn3.enabled = true; 
 		leaderboardScrollview.gameObject.active = true; 
 	} 

 	 /// <summary>
 	 /// Shrinks an image toward half its starting size. seconds is halved, then grows by a 29.5th
 	 /// of that value each frame, so t advances ever more slowly. Each step lerps from the current
 	 /// size, and Mathf.SmoothStep clamps t at 1, so the last step lands exactly on the target.
 	 /// launchLabels doubles the stamp first, so a 100-pixel stamp goes to 200 and back to 100.
 	 /// </summary>
 	 public IEnumerator SmoothScaleImage (GUITexture image, Vector2 endpos, float seconds) { 
 		GetComponent<AudioSource>().PlayOneShot(highscoreSound); 
 		float t = 0; 
 		seconds = seconds/2; 
 		float orgSeconds = seconds; 
 		float diff; 
 		diff = Time.time; 
 		Vector2 newpos = new Vector2 (); 
 		float scl = 0.5f; 
 		float orgWidth = image.GetComponent<GUITexture>().pixelInset.width; 
 		float orgHeight = image.GetComponent<GUITexture>().pixelInset.height; 
 		while (t <= 1.0) { 
 			t += Time.deltaTime / seconds; 
 			seconds += (orgSeconds / 29.5f); 
 			newpos = Vector2.Lerp(new Vector2 (image.GetComponent<GUITexture>().pixelInset.width, image.GetComponent<GUITexture>().pixelInset.height), new Vector2 (orgWidth*scl, orgHeight*scl), Mathf.SmoothStep(0f, 1.0f, t)); 
 			float temp; 
 			temp = newpos.x; 
 			Rect tempRect = image.GetComponent<GUITexture>().pixelInset; 
 			tempRect.width = temp; 
 			image.GetComponent<GUITexture>().pixelInset = tempRect; 
 			temp = newpos.y; 
 			tempRect = image.GetComponent<GUITexture>().pixelInset; 
 			tempRect.height = temp; 
 			image.GetComponent<GUITexture>().pixelInset = tempRect; 
 			yield return null; 
 		} 
 	} 

 	 /// <summary>
 	 /// Slides an image's pixel inset toward endpos. Each frame moves it a SmoothStep(t) fraction
 	 /// of the remaining gap from its current position, and the loop stops once t passes 0.5.
 	 /// </summary>
 	 public IEnumerator SmoothMoveImage (GUITexture image, Vector2 endpos, float seconds) { 
 		float t = 0; 
 		seconds = seconds/2; 
 		float orgSeconds = seconds; 
 		float diff; 
 		diff = Time.time; 
 		Vector2 newpos = new Vector2 (); 
 		while (t <= 0.5) { 
 			t += Time.deltaTime / seconds; 
 			seconds += (orgSeconds / 29.5f); 
 			newpos = Vector2.Lerp(new Vector2 (image.GetComponent<GUITexture>().pixelInset.x, image.GetComponent<GUITexture>().pixelInset.y), endpos, Mathf.SmoothStep(0f, 1.0f, t)); 
 			float temp; 
 			temp = newpos.x; 
 			Rect tempRect = image.GetComponent<GUITexture>().pixelInset; 
 			tempRect.x = temp; 
 			image.GetComponent<GUITexture>().pixelInset = tempRect; 
 			temp = newpos.y; 
 			tempRect = image.GetComponent<GUITexture>().pixelInset; 
 			tempRect.y = temp; 
 			image.GetComponent<GUITexture>().pixelInset = tempRect; 
 			yield return null; 
 		} 
 	} 

 	 /// <summary>
 	 /// Slides a label from its current position toward endpos with the same slowing time scale;
 	 /// the final SmoothStep value of 1 puts it exactly on endpos.
 	 /// </summary>
 	 public IEnumerator SmoothMoveText (AKLabel label, Vector2 endpos, float seconds) { 
 		GetComponent<AudioSource>().PlayOneShot(textSound); 
 		float t = 0; 
 		seconds = seconds/2; 
 		float orgSeconds = seconds; 
 		float diff; 
 		diff = Time.time; 
 		Vector2 newpos = new Vector2 (); 
 		while (t <= 1.0) { 
 			t += Time.deltaTime / seconds; 
 			seconds += (orgSeconds / 29.5f); 
 			newpos = Vector2.Lerp(label.position, endpos, Mathf.SmoothStep(0f, 1.0f, t)); 
 			label.setPosition(newpos); 
 			yield return null; 
 		} 
 	} 

 	 /// <summary>
 	 /// Records each button's inset as its target, then moves it down by one screen height so
 	 /// SmoothMoveImage can bring it back later.
 	 /// </summary>
 	 public IEnumerator launchLabels () { 
		int animSeconds = 2; 
		Vector2 endpos1 = new Vector2(btn1.GetComponent<GUITexture>().pixelInset.x, btn1.GetComponent<GUITexture>().pixelInset.y); 
		Rect tempRect = btn1.GetComponent<GUITexture>().pixelInset; 
		float tempf = btn1.GetComponent<GUITexture>().pixelInset.x; 
		tempRect.x = tempf; 
		btn1.GetComponent<GUITexture>().pixelInset = tempRect; 
		tempf = btn1.GetComponent<GUITexture>().pixelInset.y - Screen.height; 
		tempRect = btn1.GetComponent<GUITexture>().pixelInset; 
		tempRect.y = tempf; 
		btn1.GetComponent<GUITexture>().pixelInset = tempRect; 
		Vector2 endpos2 = new Vector2(btn2.GetComponent<GUITexture>().pixelInset.x, btn2.GetComponent<GUITexture>().pixelInset.y); 
		tempf = btn2.GetComponent<GUITexture>().pixelInset.x; 
		tempRect = btn2.GetComponent<GUITexture>().pixelInset; 
		tempRect.x = tempf; 
		btn2.GetComponent<GUITexture>().pixelInset = tempRect; 
		tempf = btn2.GetComponent<GUITexture>().pixelInset.y - Screen.height; 
		tempRect = btn2.GetComponent<GUITexture>().pixelInset; 
		tempRect.y = tempf; 
		btn2.GetComponent<GUITexture>().pixelInset = tempRect; 
		Vector2 endpos3 = new Vector2(btn3.GetComponent<GUITexture>().pixelInset.x, btn3.GetComponent<GUITexture>().pixelInset.y); 
		tempf = btn3.GetComponent<GUITexture>().pixelInset.x; 
		tempRect = btn3.GetComponent<GUITexture>().pixelInset; 
		tempRect.x = tempf; 
		btn3.GetComponent<GUITexture>().pixelInset = tempRect; 
		tempf = btn3.GetComponent<GUITexture>().pixelInset.y - Screen.height; 
		tempRect = btn3.GetComponent<GUITexture>().pixelInset; 
		tempRect.y = tempf; 
		btn3.GetComponent<GUITexture>().pixelInset = tempRect; 
		int labelFontSize = 23*Screen.height/640; 
		float margin = labelFontSize*1.3f*0.9f; 
	 	float itemPos = 0.25f; 
		float scoreCash = 0; 
		// The run score label and the best-score label start one screen height above their final
		// positions and slide down over the animation time.
		AKLabel label0 = new AKLabel(labelPrefab, new Vector3(- Screen.width/2f+stats0.pixelInset.x+stats0.pixelInset.width/2, Screen.height*0.277f,3), string.Format("{0:F0}",score), margin*1.5f); 
		label0.setAnchor(TextAnchor.MiddleCenter); 
		label0.setAlignment(TextAlignment.Center); 
 		Vector2 endpos = label0.position; 
		label0.setPosition(new Vector2(label0.position.x ,label0.position.y+Screen.height)); 
		StartCoroutine(SmoothMoveText (label0, endpos, animSeconds)); 
		Vector2 endpos4 = new Vector2(stats0.pixelInset.x,stats0.pixelInset.y); 
		tempRect = stats0.pixelInset; 
		float temp = stats0.pixelInset.y + Screen.height; 
		tempRect.y = temp; 
		stats0.pixelInset = tempRect; 
		stats0.enabled = true; 
		StartCoroutine(SmoothMoveImage (stats0, endpos4, animSeconds)); 
		label0 = new AKLabel(labelPrefab, new Vector3(- Screen.width/2f+stats0.pixelInset.x+stats0.pixelInset.width/2+25*Screen.width/480, Screen.height*0.2f,3), string.Format("{0:F0}",((((int)score) <= PlayerPrefs.GetInt("playerScore")) ? PlayerPrefs.GetInt("playerScore"): score)), margin*0.7f); 
		label0.setAnchor(TextAnchor.MiddleLeft); 
		label0.setAlignment(TextAlignment.Center); 
		label0.setColor(Color.yellow); 
		endpos = label0.position; 
		label0.setPosition(new Vector2(label0.position.x ,label0.position.y+Screen.height)); 
		StartCoroutine(SmoothMoveText (label0, endpos, animSeconds)); 
		// Waits 0.5 seconds (2 × 0.25) before the cash panel starts.
		yield return new WaitForSeconds(animSeconds*itemPos); 
		// Cash earned is ten times the score; for example score 37 gives 370.
		scoreCash = scoreCash + (score * 10); 
		label0 = new AKLabel(labelPrefab, new Vector3(- Screen.width/2f+stats4.pixelInset.x+stats4.pixelInset.width*0.65f + 22*Screen.width/480, - Screen.height/2f+stats4.pixelInset.y+stats4.pixelInset.height/2, 3), string.Format("{0:F0}",0), margin*1.2f); 
		label0.setAnchor(TextAnchor.MiddleCenter); 
		label0.setAlignment(TextAlignment.Center); 
		label0.setColor(Color.yellow); 
		endpos = label0.position; 
		label0.setPosition(new Vector2(label0.position.x ,label0.position.y+Screen.height)); 
		StartCoroutine(SmoothMoveText (label0, endpos, animSeconds*0.5f)); 
		Vector2 endpos5 = new Vector2(stats4.pixelInset.x,stats4.pixelInset.y); 
		tempf = stats4.pixelInset.x-0; 
		tempRect = stats4.pixelInset; 
		tempRect.x = tempf; 
		stats4.pixelInset = tempRect; 
		tempf = stats4.pixelInset.y + Screen.height; 
		tempRect = stats4.pixelInset; 
		tempRect.y = tempf; 
		stats4.pixelInset = tempRect; 
		stats4.enabled = true; 
		StartCoroutine(SmoothMoveImage (stats4, endpos5, animSeconds*0.5f)); 

 		// Counts the cash label up in 30 steps of scoreCash/30, 0.03 seconds apart; for 370 the
 		// steps are about 12.3. With a score of 0 the loop is skipped.
 		for (float i = 0; i < scoreCash; i += scoreCash / 30){ 
 			label0.setString(string.Format("{0:F0}",i)); 
			yield return new WaitForSeconds (0.03f);
 			GetComponent<AudioSource>().PlayOneShot(cashIncreaseSound); 
		} 
		label0.setString(string.Format("{0:F0}",scoreCash)); 
		GetComponent<AudioSource>().PlayOneShot(cashBonus); 
		yield return new WaitForSeconds(itemPos*0.5f); 
		// The earned cash is added to availableCash only after the count-up finishes.
		PlayerPrefs.SetInt("availableCash",((int)(PlayerPrefs.GetInt("availableCash",0) + scoreCash))); 
 		// Buttons slide back to their recorded positions one after another, 0.1 seconds apart,
 		// before the interstitial ad call.
 		StartCoroutine(SmoothMoveImage (btn1, endpos1, animSeconds*1.5f)); 
		yield return new WaitForSeconds (0.1f);
 		StartCoroutine(SmoothMoveImage (btn2, endpos2, animSeconds*1.5f)); 
		yield return new WaitForSeconds (0.1f);
 		StartCoroutine(SmoothMoveImage (btn3, endpos3, animSeconds*1.5f)); 
		yield return new WaitForSeconds (0.1f);
 		JCBridge.LaunchAdInterstitial(); 
 		FacebookInterface.isPlaying = 0; 
 		// On a new best score the stamp is doubled in size, then SmoothScaleImage shrinks it back
 		// to its set size with a sound.
 		if (isHighscoreFlag == 1){ 
 			isHighscoreFlag = 0; 
 			bestScoreStamp.enabled = true; 
 			tempf = bestScoreStamp.pixelInset.width*2; 
 			tempRect = bestScoreStamp.pixelInset; 
 			tempRect.width = tempf; 
 			bestScoreStamp.pixelInset = tempRect; 
 			tempf = bestScoreStamp.pixelInset.height*2; 
 			tempRect = bestScoreStamp.pixelInset; 
 			tempRect.height = tempf; 
 			bestScoreStamp.pixelInset = tempRect; 
 			StartCoroutine(SmoothScaleImage (bestScoreStamp, new Vector2(0, 0), 0.5f)); 
 		} 
 	} 

 	public void  launchButtons (){ 
 	} 

 	/// <summary>
 	/// Moves the player sideways and sets body tilt, engine pitch and the post-collision blink.
 	/// </summary>
 	public void  movePlayer (){ 
 		float speedThres = Time.deltaTime * 5; 
 		float xScaler = horSpeedMultiplier*inputHorizontal*handlingSelected/100*0.5f; 
 		if (inputHorizontal > - 0.2f && inputHorizontal < 0.2f){ 
 			 xScaler = 0; 
 		} 
 		 if (gameOver != 0){ 
 			xScaler = 0; 
 		} 
 		 if (gameOver == 1){ 
 			inputHorizontal = 0; 
 		} 
 		 // inputX steps toward inputHorizontal by a third of its size and never overshoots; 0.9
 		 // from rest gives 0.3, 0.6, 0.9. A zero input snaps inputX to 0.
 		 if (inputX < inputHorizontal){ 
 			 if (inputHorizontal > (0)){ 
 				inputX = inputX + (inputHorizontal / 3); 
 			} 
 			 if (inputHorizontal < (0)){ 
 				inputX = inputX - (inputHorizontal / 3); 
 			} 
 			 if (inputX > inputHorizontal){ 
 				inputX = inputHorizontal; 
 			} 
 		} 
 		 if (inputX > inputHorizontal){ 
 			 if (inputHorizontal > (0)){ 
 				inputX = inputX - (inputHorizontal / 3); 
 			} 
 			 if (inputHorizontal < (0)){ 
 				inputX = inputX + (inputHorizontal / 3); 
 			} 
 			 if (inputX < inputHorizontal){ 
 				inputX = inputHorizontal; 
 			} 
 		} 
 		 if (inputHorizontal == 0){ 
 			inputX = 0; 
 		} 
 		// Lateral step per frame. Handling 80, inputX 0.9 and multiplier 0.9 at 60 frames per
 		// second give about 0.65, which is capped at 0.2. Below a printed speed of 60 it is scaled
 		// by 0.8×printedSpeed/60, so at the minimum of 20 about a quarter remains.
 		float xVal = (1) * handlingSelected/100 * inputX * horSpeedMultiplier * Time.deltaTime * 100 / 1.66f; 
 		if (printedSpeed < 60){ 
 			xVal = xVal * ((0) + 0.800f*printedSpeed/60); 
 		} 
 		 if (xVal > 0.2f){ 
 			xVal = 0.2f; 
 		} 
 		 if (xVal < - 0.2f){ 
 			xVal = - 0.2f; 
 		} 
 		float right = 3.41f; 
 		float left = - 3.41f; 
 		float xPos = Mathf.Min (Mathf.Max (player.body.position.x + xVal, left), right); 
 		// y follows the road plus 0.05, and z only changes by plrSpeed, which is non-zero only
 		// after a crash.
 		player.body.position = new Vector3(xPos, road_111.position.y + 0.05f + ((Links)player.body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.y*0, player.body.position.z + plrSpeed); 
 		float temp1 = 50 * xScaler; 
 		float temp2 = 0; 
 		// The tilt used this frame is read before the 0.18-degree decay is applied.
 		float temp3 = targetRotationX; 
 		 if (targetRotationX > (0)){ 
 			targetRotationX = targetRotationX - 0.18f; 
 		} 
 		 if (targetRotationX < (0)){ 
 			targetRotationX = targetRotationX + 0.18f; 
 		} 
 		 // Past ±0.08 input the body rolls ±7.5 and yaws ±5 degrees and steering strength regrows;
 		 // in the dead zone both angles are 0.
 		 if (inputHorizontal > 0.08f){ 
 			temp1 = 7.5f; 
 			temp2 = 5f; 
 			 if (horSpeedMultiplier < actualHorSpeedMultiplier){ 
 				horSpeedMultiplier = horSpeedMultiplier + 0.025f; 
 			} } 
 else if (inputHorizontal < - 0.08f){ 
 			temp1 = - 7.5f; 
 			temp2 = - 5f; 
 			 if (horSpeedMultiplier < actualHorSpeedMultiplier){ 
 				horSpeedMultiplier = horSpeedMultiplier + 0.025f; 
 			} } 
 else if (inputHorizontal > - 0.16f && inputHorizontal < 0.16f){ 
 			temp1 = 0; 
 			temp2 = 0; 
 		} 
 		// At the road edge the car is pinned to ±3.4 and its roll and yaw targets are cleared.
 		if (player.body.position.x > 3.4f){ 
 			player.body.position = new Vector3(3.4f, player.body.position.y, player.body.position.z); 
 			temp1 = 0; 
			temp2 = 0; 
 		} 
 		if (player.body.position.x < - 3.4f){ 
 			player.body.position = new Vector3(- 3.4f, player.body.position.y, player.body.position.z); 
 			temp1 = 0; 
 			temp2 = 0; 
 		} 
 		((Links)player.body.GetComponent(typeof(Links))).actualBody.rotation = Quaternion.Lerp(((Links)player.body.GetComponent(typeof(Links))).actualBody.rotation, Quaternion.Euler(temp3, temp2, temp1), speedThres / 1); 
 		((Links)player.body.GetComponent(typeof(Links))).wheels.rotation = Quaternion.Lerp(((Links)player.body.GetComponent(typeof(Links))).wheels.rotation, Quaternion.Euler(((Links)player.body.GetComponent(typeof(Links))).wheels.eulerAngles.x, temp2, ((Links)player.body.GetComponent(typeof(Links))).wheels.eulerAngles.z), speedThres / 1); 
 		// Body and wheels ease toward the target angles by deltaTime×5 per frame.
 		pitch = 0.1f + actualCurrSpeed*1.0f; 
 		carSound.pitch = pitch; 
 		 // Fifty slow collisions start a blink. The body toggles on alternating 4-millisecond
 		 // buckets of Time.time, and each off-to-on flip counts. The car is recentred at count 3;
 		 // at 5 it stays visible and both counters reset.
 		 if (player.collisionCount >= 50 && player.blinkCount == 0){ 
 			 player.blinkCount = 1; 
 		} 
 		 if (player.blinkCount != 0){ 
 			 if (((int)(Time.time*250)) % 2 == 0 && player.body.gameObject.active){ 
 				 player.body.gameObject.active = false; 
 			} 
 			 if (((int)(Time.time*250)) % 2 == 1 && player.body.gameObject.active == false){ 
 				 player.body.gameObject.active = true; 
 				player.blinkCount = player.blinkCount + 1; 
 				 if (player.blinkCount == 3){ 
 					player.body.position = new Vector3(0, player.body.position.y, player.body.position.z); 
 				} 
 				 if (player.blinkCount >= 5){ 
 					player.body.gameObject.active = true; 
 					player.blinkCount = 0; 
 					player.collisionCount = 0; 
 				} 
 			} 
 		} } 

 	/// <summary>
 	/// Builds the player's four boxes for this frame. mCollidable is the body box, 55 percent wide
 	/// and half-length, shifted a quarter length forward. frontMCollidable is 90 percent of the
 	/// body. mBackCollidable is a rear strip whose width grows with speed. mBackCollidableFalse is
 	/// a narrower rear strip.
 	/// </summary>
 	public void  moveOpponents (){ 
 		AKCollider mCollidable = new AKCollider(new Vector3(player.body.position.x, player.body.position.y + ((Links)player.body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.y / 2, player.body.position.z + ((Links)player.body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.z / 4), new Vector3(((Links)player.body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.x * 0.55f, ((Links)player.body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.y, ((Links)player.body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.z * 0.5f)); 
 		AKCollider frontMCollidable = new AKCollider(new Vector3(player.body.position.x, player.body.position.y + ((Links)player.body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.y / 2, player.body.position.z), new Vector3(((Links)player.body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.x * 0.9f, ((Links)player.body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.y, ((Links)player.body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.z * 0.9f)); 
 		AKCollider mBackCollidable = new AKCollider(new Vector3(player.body.position.x, player.body.position.y + ((Links)player.body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.y / 2, player.body.position.z - ((Links)player.body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.z / 2), new Vector3(((Links)player.body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.x * (1.1f + speed), ((Links)player.body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.y, ((Links)player.body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.z * 0.35f)); 
 		AKCollider mBackCollidableFalse = new AKCollider(new Vector3(player.body.position.x, player.body.position.y + ((Links)player.body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.y / 2, player.body.position.z - ((Links)player.body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.z * 0.375f), new Vector3(((Links)player.body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.x, ((Links)player.body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.y, ((Links)player.body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.z * 0.25f)); 
	 
 		// Respawns opponents that are more than two of their own lengths behind z 0, then moves,
 		// blinks and collision-tests every opponent.
 		for (int i = 0; i < opponents.Length; i++) { 
 			 if (opponents[i].body.position.z < - ((Links)opponents[i].body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.z * 2){ 
 				// The old lane's count drops first, then random lanes are retried until one holds
 				// at most three opponents.
 				int newTrack = Random.Range(1, 5); 
 				trackCount[opponents[i].track] = trackCount[opponents[i].track] - 1; 
 				while(true){ 
 					newTrack = Random.Range(1, 5); 
 					if (trackCount[newTrack]<=3){ 
 						break; 
 					} 
 				} opponents[i].body.eulerAngles = new Vector3 (0, 0, 0); 
 				opponents[i].hornFlag = 0; 
 				opponents[i].body.gameObject.active = true; 
 				opponents[i].blinkCount = 0; 
 				opponents[i].collisionCount = 0; 
 				opponents[i].overtakeFlag = 0; 
 				((Links)opponents[i].body.GetComponent(typeof(Links))).rightIndicator.GetComponent<Renderer>().enabled = false; 
 				((Links)opponents[i].body.GetComponent(typeof(Links))).leftIndicator.GetComponent<Renderer>().enabled = false; 
 				((Links)opponents[i].body.GetComponent(typeof(Links))).taleLights.GetComponent<Renderer>().enabled = false; 
 				// In an empty lane the opponent starts at minZ with a random speed of 0.15 to 0.3.
 				if (trackCount[newTrack] == 0){ 
 					opponents[i].speed = Random.Range(0.15f, 0.3f); 
 					opponents[i].body.position = new Vector3(trackX[newTrack], road_111.position.y + opponents[i].body.GetComponent<Collider>().bounds.size.y*0.5f, minZ); 
 					opponents[i].track = newTrack; 
 					trackCount[newTrack] = trackCount[newTrack] + 1; 
 				} else{ 
 					// Otherwise it copies the speed of the furthest-ahead car in that lane and
 					// starts behind it by twice their summed half-lengths plus a random gap.
 					Vehicle ahead = null; 
 					for (int j = 0; j < opponents.Length; j++) { 
 						if (opponents[j].track == newTrack){ 
 							if (ahead == null){ 
 								ahead = opponents[j]; 
 							}
							 else if (ahead.body.position.z < opponents[j].body.position.z){
 								ahead = opponents[j]; 
 							} 
 						} 
 					} opponents[i].speed = ahead.speed; 
 					// The gap shrinks as distance grows: at distance 0 it is 40 to 70, at 10 it is
 					// 30 to 60. It is multiplied by currSpeed×1.5 when that exceeds 1, and never
 					// placed nearer than minZ.
 					float tempD = 25 + (15 - distance); 
 					float tempD2 = 55 + (15 - distance); 
 					float tempZ = ahead.body.position.z + (((Links)ahead.body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.z / 2 + ((Links)opponents[i].body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.z / 2) * 2 + Random.Range(tempD, tempD2) * ((currSpeed * 1.5f) <= 1 ? 1 : (currSpeed * 1.5f)); 
 					if (tempZ < minZ){ 
 						tempZ = minZ; 
 					} 
 					opponents[i].body.position = new Vector3(trackX[newTrack], road_111.position.y + opponents[i].body.GetComponent<Collider>().bounds.size.y*0.5f, tempZ); 
 					opponents[i].track = newTrack; 
 					trackCount[newTrack] = trackCount[newTrack] + 1; 
 				} 
 			} 
 			int check = 1; 
 			 for (int j = 0; j < opponents.Length; j++) { 
 				 if (opponents[j].body.position.z < minZ + 5){ 
 					check = 1; 
 				} 
 			} 
 			 // Each opponent moves by its own speed minus currSpeed, so it falls back toward the
 			 // player whenever the player is faster.
 			 if (check == 1 || opponents[i].speed - currSpeed < 0){ 
 				opponents[i].body.position = new Vector3(opponents[i].body.position.x, opponents[i].body.position.y, opponents[i].body.position.z + opponents[i].speed - currSpeed); 
 			} 
 			 // After any hit an opponent loses 0.001 of speed per frame.
 			 if (opponents[i].collisionCount > 0){ 
 				opponents[i].speed = opponents[i].speed - 0.001f; 
 			} 
 			 // Blinking opponents toggle like the player; at six flips they are sent to z -50,
 			 // which puts them past the respawn threshold for the next frame.
 			 if (opponents[i].blinkCount != 0){ 
 				 if (((int)(Time.time*250)) % 2 == 0 && opponents[i].body.gameObject.active){ 
 					opponents[i].body.gameObject.active = false; 
 				} 
 				 if (((int)(Time.time*250)) % 2 == 1 && opponents[i].body.gameObject.active == false){ 
 					opponents[i].body.gameObject.active = true; 
 					opponents[i].blinkCount = opponents[i].blinkCount + 1; 
 					 if (opponents[i].blinkCount >= 6){ 
	 				opponents[i].body.position = new Vector3(opponents[i].body.position.x, opponents[i].body.position.y, - 50); 
 					} 
 				} 
 				 if (opponents[i].speed > 0){ 
 					opponents[i].speed = opponents[i].speed - 0.001f; 
 				} 
 			} 
 			 // Enabled indicators flash by toggling their GameObjects on alternating 4-millisecond
 			 // buckets.
 			 if (((Links)opponents[i].body.GetComponent(typeof(Links))).rightIndicator.GetComponent<Renderer>().enabled){ 
 				 if (((int)(Time.time*250)) % 2 == 0 && ((Links)opponents[i].body.GetComponent(typeof(Links))).rightIndicator.gameObject.active){ 
 					((Links)opponents[i].body.GetComponent(typeof(Links))).rightIndicator.gameObject.active = false; 
 				} 
 				 if (((int)(Time.time*250)) % 2 == 1 && (((Links)opponents[i].body.GetComponent(typeof(Links))).rightIndicator.gameObject.active == false)){ 
 					((Links)opponents[i].body.GetComponent(typeof(Links))).rightIndicator.gameObject.active = true; 
 				} 
 			} 
 			 if (((Links)opponents[i].body.GetComponent(typeof(Links))).leftIndicator.GetComponent<Renderer>().enabled){ 
 				 if (((int)(Time.time*250)) % 2 == 0 && ((Links)opponents[i].body.GetComponent(typeof(Links))).leftIndicator.gameObject.active){ 
 					((Links)opponents[i].body.GetComponent(typeof(Links))).leftIndicator.gameObject.active = false; 
 				} 
 				 if (((int)(Time.time*250)) % 2 == 1 && (((Links)opponents[i].body.GetComponent(typeof(Links))).leftIndicator.gameObject.active == false)){ 
 					((Links)opponents[i].body.GetComponent(typeof(Links))).leftIndicator.gameObject.active = true; 
 				} 
 			} 
 			// Opponent boxes: full body, a front strip 35 percent long at the front edge, and a 25
 			// percent strip centred 0.375 lengths forward.
 			AKCollider mCollidableOpp = new AKCollider(new Vector3(opponents[i].body.position.x, opponents[i].body.position.y + ((Links)opponents[i].body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.y / 2, opponents[i].body.position.z), new Vector3(((Links)opponents[i].body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.x * 1.0f, ((Links)opponents[i].body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.y, ((Links)opponents[i].body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.z));
 			AKCollider frontMCollidableOpp = new AKCollider(new Vector3(opponents[i].body.position.x, opponents[i].body.position.y + ((Links)opponents[i].body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.y / 2, opponents[i].body.position.z + ((Links)opponents[i].body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.z / 2), new Vector3(((Links)opponents[i].body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.x * 1.0f, ((Links)opponents[i].body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.y, ((Links)opponents[i].body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.z * 0.35f)); 
 			AKCollider mCollidableOppFalse = new AKCollider(new Vector3(opponents[i].body.position.x, opponents[i].body.position.y + ((Links)opponents[i].body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.y / 2, opponents[i].body.position.z + ((Links)opponents[i].body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.z * 0.375f), new Vector3(((Links)opponents[i].body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.x * 1.0f, ((Links)opponents[i].body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.y, ((Links)opponents[i].body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.z * 0.25f)); 
 			 // Collision tests run only before the game ends, and in priority order: rear contact,
 			 // then body contact, then front or side contact. Only the first match in a frame is
 			 // handled.
 			 if (gameOver == 0){ 
	 
 				 // Contact between the player's rear strip and the opponent's forward strip slows
 				 // the opponent by 10 percent each frame; the first contact plays the impact and
 				 // that vehicle's horn.
 				 if (mBackCollidableFalse.isCollidingWith(mCollidableOppFalse)){ 
 					opponents[i].speed = opponents[i].speed * 0.9f; 
 					opponents[i].collisionCount = opponents[i].collisionCount + 1; 
 					 if (opponents[i].collisionCount == 1){ 
 						GetComponent<AudioSource>().PlayOneShot(impactSound); 
 							// vehiclenumber 1 to 10 maps to a horn clip 0 to 4; any other number
 							// plays no horn.
 							int hornId = ( (Links)(opponents[i].body.GetComponent(typeof(Links)))).vehiclenumber;
 							 if (hornId == 1){ 
 								GetComponent<AudioSource>().PlayOneShot(horns[3]); 
 							} 
 							 else if (hornId == 2){ 
 								GetComponent<AudioSource>().PlayOneShot(horns[0]); 
 							} 
 							 else if (hornId == 3){ 
 								GetComponent<AudioSource>().PlayOneShot(horns[3]); 
 							} 
 							 else if (hornId == 4){ 
 								GetComponent<AudioSource>().PlayOneShot(horns[1]); 
 							} 
 							 else if (hornId == 5){ 
 								GetComponent<AudioSource>().PlayOneShot(horns[0]); 
 							} 
 							 else if (hornId == 6){ 
 								GetComponent<AudioSource>().PlayOneShot(horns[2]); 
 							} 
 							 else if (hornId == 7){ 
 								GetComponent<AudioSource>().PlayOneShot(horns[4]); 
 							} 
 							 else if (hornId == 8){ 
 								GetComponent<AudioSource>().PlayOneShot(horns[2]); 
 							} 
 							 else if (hornId == 9){ 
 								GetComponent<AudioSource>().PlayOneShot(horns[4]); 
 							} 
	 						else if (hornId == 10){ 
 								GetComponent<AudioSource>().PlayOneShot(horns[3]); 
 							} 
 					} 
 				} 
 else if (mCollidable.isCollidingWith(mCollidableOpp) && ((RollOn)opponents[i].body.GetComponent(typeof(RollOn))).rollFlag == false){ 
 					 ((Links)opponents[i].body.GetComponent(typeof(Links))).rightIndicator.GetComponent<Renderer>().enabled = true;

 					((Links)opponents[i].body.GetComponent(typeof(Links))).leftIndicator.GetComponent<Renderer>().enabled = true;

 					((Links)opponents[i].body.GetComponent(typeof(Links))).taleLights.GetComponent<Renderer>().enabled = true;

 					((Links)player.body.GetComponent(typeof(Links))).taleLights.GetComponent<Renderer>().enabled = true;

 					 // Body contact above half of responseVelocityMax (about 0.394) ends the game.
 					 // plrSpeed then makes the player drift with the opponent, and a big spark
 					 // appears at the front.
 					 if (speed > responseVelocityMax * 0.5f){ 
 						gameFinished (); 
 						plrSpeed = opponents[i].speed - (currSpeed); 
 						Instantiate(bigSpark, new Vector3(player.body.position.x, player.body.position.y - 0.5f + ((Links)player.body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.y*0, player.body.position.z + ((Links)player.body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.z*0.5f), Quaternion.identity); 
 					}
					 else{ 
 						// A slower body hit costs 30 percent of speed (0.3 becomes 0.21) and
 						// counts a collision for both cars. The opponent starts blinking at ten,
 						// and its first hit cuts its speed by 40 percent.
 						scoreBooster = 0; 
 						speed = speed*0.7f; 
 						player.collisionCount = player.collisionCount + 1; 
 						opponents[i].collisionCount = opponents[i].collisionCount + 1; 
 						 if (opponents[i].collisionCount >= 10 && opponents[i].blinkCount == 0){ 
 							opponents[i].blinkCount = 1; 
 						} 
 						 if (opponents[i].collisionCount == 1){ 
 							opponents[i].speed = opponents[i].speed*0.6f; 
 							GetComponent<AudioSource>().PlayOneShot(impactSound); 

 							int hornId = ( (Links)(opponents[i].body.GetComponent(typeof(Links)))).vehiclenumber;
 							 if (hornId == 1){ 
 								GetComponent<AudioSource>().PlayOneShot(horns[3]); 
 							} 
 							 else if (hornId == 2){ 
 								GetComponent<AudioSource>().PlayOneShot(horns[0]); 
 							} 
 							 else if (hornId == 3){ 
 								GetComponent<AudioSource>().PlayOneShot(horns[3]); 
 							} 
 							 else if (hornId == 4){ 
 								GetComponent<AudioSource>().PlayOneShot(horns[1]); 
 							} 
 							 else if (hornId == 5){ 
 								GetComponent<AudioSource>().PlayOneShot(horns[0]); 
 							} 
 							 else if (hornId == 6){ 
 								GetComponent<AudioSource>().PlayOneShot(horns[2]); 
 							} 
 							 else if (hornId == 7){ 
 								GetComponent<AudioSource>().PlayOneShot(horns[4]); 
 							} 
 							 else if (hornId == 8){ 
 								GetComponent<AudioSource>().PlayOneShot(horns[2]); 
 							} 
 							 else if (hornId == 9){ 
 								GetComponent<AudioSource>().PlayOneShot(horns[4]); 
 							} 
 							 else if (hornId == 10){ 
 								GetComponent<AudioSource>().PlayOneShot(horns[3]); 
 							} 
 						} 
 						// The opponent is pushed to sit just ahead of the player, then nudged
 						// sideways and turned away from whichever side the player is on.
 						opponents[i].body.position = new Vector3(opponents[i].body.position.x, opponents[i].body.position.y, player.body.position.z + ((Links)player.body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.z / 2 + ((Links)opponents[i].body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.z / 2); 
						 if (player.body.position.x < (opponents[i].body.position.x - ((Links)opponents[i].body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.x/4)){ 
 							opponents[i].body.position = Vector3.Lerp(opponents[i].body.position, new Vector3(opponents[i].body.position.x + 0.1f, opponents[i].body.position.y, opponents[i].body.position.z), 0.05f); 
 							opponents[i].body.rotation = Quaternion.Lerp(opponents[i].body.rotation, Quaternion.Euler(0, (opponents[i].body.eulerAngles.y + 10), 0), Time.deltaTime); 
 						} 
 						 if (player.body.position.x > (opponents[i].body.position.x + ((Links)opponents[i].body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.x/4)){ 
 							opponents[i].body.position = Vector3.Lerp(opponents[i].body.position, new Vector3(opponents[i].body.position.x - 0.1f, opponents[i].body.position.y, opponents[i].body.position.z), 0.05f); 
 							opponents[i].body.rotation = Quaternion.Lerp(opponents[i].body.rotation, Quaternion.Euler(0, (opponents[i].body.eulerAngles.y - 10), 0), Time.deltaTime); 
 						} 
 					} 
 				} 
 else if (frontMCollidable.isCollidingWith(mCollidableOpp) && ((RollOn)opponents[i].body.GetComponent(typeof(RollOn))).rollFlag == false){ 
 					 // A scrape above 0.35 of responseVelocityMax (about 0.276) scores. Scrapes
 					 // within a second of the last raise the streak, so three quick ones score +1,
 					 // +2 and +3. The streak resets otherwise.
 					 if (speed > responseVelocityMax * 0.35f){ 
 						GetComponent<AudioSource>().PlayOneShot(blastSound); 
 						GetComponent<AudioSource>().PlayOneShot(impactSound); 
 						int popUpLevel = 1; 
 						if (closeOvertakeDelay <= 1){ 
 							recentOvertakes = recentOvertakes + 1; 
 						} 
 						else{ 
 							recentOvertakes = 0; 
 						} 
 						popUpLevel = 1 + recentOvertakes; 
 						closeOvertakeDelay = 0; 
 						score = score + popUpLevel; 
 						// Claims the first free pop-up label and places it from the player's world
 						// x and z scaled by screen width.
 						for (int j = 0; j < popUpLabels.Length; j++) { 
 							 if (popUpLabels[j].iTag == 0){ 
 								popUpLabels[j].iTag = 1; 
 								popUpLabels[j].setActive(true); 
 								popUpLabels[j].setString("+" + popUpLevel); 
 								popUpLabels[j].setPosition(new Vector2(player.body.position.x * Screen.width / 12, player.body.position.z * -Screen.width / 50)); 
 								break; 
 							} 
 						} 
 						 // The opponent is rolled away from the player's side and a spark is
 						 // placed on that side of the player.
 						 if (player.body.position.x < opponents[i].body.position.x){ 
 							((RollOn)opponents[i].body.GetComponent(typeof(RollOn))).rollRight(); 
 							Instantiate(spark, new Vector3(player.body.position.x + ((Links)player.body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.x / 2, player.body.position.y + ((Links)player.body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.y / 2, player.body.position.z + Random.Range(-((Links)player.body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.z / 3, ((Links)player.body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.z / 3)), Quaternion.identity); 
 							GetComponent<AudioSource>().PlayOneShot(sparkSound); 
 						} 
 						 if (player.body.position.x > opponents[i].body.position.x){ 
 							((RollOn)opponents[i].body.GetComponent(typeof(RollOn))).rollLeft(); 
 							Instantiate(spark, new Vector3(player.body.position.x - ((Links)player.body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.x / 2, player.body.position.y + ((Links)player.body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.y / 2, player.body.position.z + Random.Range(-((Links)player.body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.z / 3, ((Links)player.body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.z / 3)), Quaternion.identity); 
 							GetComponent<AudioSource>().PlayOneShot(sparkSound); 
 						} 
 					} 
 					 else{ 
 						 ((Links)opponents[i].body.GetComponent(typeof(Links))).rightIndicator.GetComponent<Renderer>().enabled = true;

 						((Links)opponents[i].body.GetComponent(typeof(Links))).leftIndicator.GetComponent<Renderer>().enabled = true;

 						((Links)opponents[i].body.GetComponent(typeof(Links))).taleLights.GetComponent<Renderer>().enabled = true;

 						((Links)player.body.GetComponent(typeof(Links))).taleLights.GetComponent<Renderer>().enabled = true; 
 						 // A slow scrape eases the opponent to sit edge to edge beside the player.
 						 // It also cuts steering strength to 0.02, which takes about 36 steering
 						 // frames to regrow past 0.9.
 						 if (player.body.position.x < opponents[i].body.position.x){ 
 							opponents[i].body.position = Vector3.Lerp(opponents[i].body.position, new Vector3(player.body.position.x + ((Links)player.body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.x/2 + ((Links)opponents[i].body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.x/2, opponents[i].body.position.y, opponents[i].body.position.z), Time.deltaTime*5); 
 							opponents[i].body.rotation = Quaternion.Lerp(opponents[i].body.rotation, Quaternion.Euler(0, 5, 0), Time.deltaTime); 
 						} 
 						 if (player.body.position.x > opponents[i].body.position.x){ 
 							opponents[i].body.position = Vector3.Lerp(opponents[i].body.position, new Vector3(player.body.position.x - ((Links)player.body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.x/2 - ((Links)opponents[i].body.GetComponent(typeof(Links))).actualBody.GetComponent<Renderer>().bounds.size.x/2, opponents[i].body.position.y, opponents[i].body.position.z), Time.deltaTime*5); 
 							opponents[i].body.rotation = Quaternion.Lerp(opponents[i].body.rotation, Quaternion.Euler(0, - 5, 0), Time.deltaTime); 
 						} 
 						horSpeedMultiplier = 0.02f; 
 						opponents[i].collisionCount = opponents[i].collisionCount + 1; 
 						 if (opponents[i].collisionCount >= 50 && opponents[i].blinkCount == 0){ 
 							opponents[i].blinkCount = 1; 
 						} 
 						 // The impact and horn play once per opponent life; hornFlag is cleared on
 						 // respawn.
 						 if (opponents[i].hornFlag == 0){ 
 							GetComponent<AudioSource>().PlayOneShot(impactSound); 
 								int hornId = ( (Links)(opponents[i].body.GetComponent(typeof(Links)))).vehiclenumber;
 								 if (hornId == 1){ 
 									GetComponent<AudioSource>().PlayOneShot(horns[3]); 
 								} 
 								 else if (hornId == 2){ 
 									GetComponent<AudioSource>().PlayOneShot(horns[0]); 
 								} 
 								 else if (hornId == 3){ 
 									GetComponent<AudioSource>().PlayOneShot(horns[3]); 
 								} 
 								 else if (hornId == 4){ 
 									GetComponent<AudioSource>().PlayOneShot(horns[1]); 
 								} 
 								 else if (hornId == 5){ 
 									GetComponent<AudioSource>().PlayOneShot(horns[0]); 
 								} 
 								 else if (hornId == 6){ 
 									GetComponent<AudioSource>().PlayOneShot(horns[2]); 
 								} 
 								 else if (hornId == 7){ 
 									GetComponent<AudioSource>().PlayOneShot(horns[4]); 
 								} 
 								 else if (hornId == 8){ 
 									GetComponent<AudioSource>().PlayOneShot(horns[2]); 
 								} 
 								 else if (hornId == 9){ 
 									GetComponent<AudioSource>().PlayOneShot(horns[4]); 
 								} 
	 							else if (hornId == 10){ 
 									GetComponent<AudioSource>().PlayOneShot(horns[3]); 
 								} 
 							opponents[i].hornFlag = 1; 
 						} 
 					} 
 				} 
 				 // A close overtake counts once per opponent life, when the player's speed-widened
 				 // rear strip passes the opponent's front strip above half of responseVelocityMax.
 				 if (mBackCollidable.isCollidingWith(frontMCollidableOpp) && opponents[i].overtakeFlag == 0 && speed > responseVelocityMax * 0.5f){ 
 					closeOvertakeCount = closeOvertakeCount + 1; 
 					opponents[i].overtakeFlag = 1; 
 					GetComponent<AudioSource>().PlayOneShot((airSounds[Random.Range(0, 4)])); 
 				} 
 			} 
 		} } 

 	/// <summary>
 	/// Marks the run over, stores a new best score and flags it for the stats screen, stops the
 	/// engine loop and shakes the camera.
 	/// </summary>
 	public void  gameFinished (){ 
 		GetComponent<AudioSource>().PlayOneShot(impactSound); 
 		gameOver = 1; 
 		FacebookInterface.shouldUpadteScores = true; 
 		if (((int)score) > PlayerPrefs.GetInt("playerScore")){ 
 			PlayerPrefs.SetInt("playerScore",((int)score)); 
 			FacebookInterface.playerScore = ((int)score); 
 			FacebookInterface.playerScoreBackUp = ((int)score); 
 			isHighscoreFlag = 1; 
 		} 
 		carSound.Stop (); 
 		GetComponent<AudioSource>().PlayOneShot(blastSound); 
 		onCameraShakeComplete (); 
 	} 

 	/// <summary>
 	/// Scrolls both road segments, recycles any that have fully passed behind z 0, and fills
 	/// recycled normal segments with trees.
 	/// </summary>
 	public void  moveRoads (){ 
 		// Distance 7.4 gives treeNumber 2, so new near trees come from slots 120 to 179 and use
 		// treePrefab[2].
 		treeNumber = ((int)distance) % 5; 
 		road_111.position = new Vector3(road_111.position.x, road_111.position.y, road_111.position.z - currSpeed); 
 		road_222.position = new Vector3(road_222.position.x, road_222.position.y, road_222.position.z - currSpeed); 
 		if (road_111.position.z < - road_111.GetComponent<Collider>().bounds.size.z){ 

 			 // Road swap sequence: once distance reaches roadChangeDistance, the next two recycles
 			 // use the alternate prefab with no trees (flag 1, then 2). The two after that return
 			 // to the normal prefab with trees, and the last of them sets flag 0 and the next
 			 // change point 1.3 further on.
 			 if (distance >= roadChangeDistance && roadChangeFlag == 0){ 
 				roadChangeFlag = 1; 
 			} 
 			 if (roadChangeFlag == 1){ 
 				Destroy(road_111.gameObject); 
 				road_111 = Instantiate(roadPrefab222, new Vector3(0, -5, -42), Quaternion.identity) as Transform; 
 			} 
 			 else if (roadChangeFlag == 2){ 
 				Destroy(road_111.gameObject); 
 				road_111 = Instantiate(roadPrefab, new Vector3(0, -5, -42), Quaternion.identity) as Transform; 
 			} 
 			// Every recycled segment is placed one collider length beyond the other, keeping the
 			// road continuous.
 			road_111.position = new Vector3(road_222.position.x, road_222.position.y, road_222.position.z + road_222.GetComponent<Collider>().bounds.size.z); 
 			if (roadChangeFlag != 1){ 
 				int value = 15; 
 				for (int n = 0; n < value; n++) { 
 					// Rows claim the first free slot within the current 60-slot block, one on each
 					// side, so a block serves 30 rows at most.
 					int index = value * 4 * treeNumber; 
 					for (; index < value * 4 + value * 4 * treeNumber; index ++) { 
 						if (treeItems[index].tag == "0"){ 
 							treeItems[index].position = new Vector3(road_111.position.x + (road_111.GetComponent<Renderer>().bounds.size.x / 2 + treeItems[index].GetComponent<Renderer>().bounds.size.x / 2), road_111.position.y, road_111.position.z + road_111.GetComponent<Renderer>().bounds.size.z / value * n); 
 							treeItems[index].tag = "1"; 
 							treeItems[index].gameObject.active = true; 
 							break; 
 						} 
 					} index = value * 4 * treeNumber; 
 					for (; index < value * 4 + value * 4 * treeNumber; index ++) { 
 						if (treeItems[index].tag == "0"){ 
 							treeItems[index].position = new Vector3(road_111.position.x - (road_111.GetComponent<Renderer>().bounds.size.x / 2 + treeItems[index].GetComponent<Renderer>().bounds.size.x / 2), road_111.position.y, road_111.position.z + road_111.GetComponent<Renderer>().bounds.size.z / value * n);
	 					treeItems[index].tag = "1"; 
 							treeItems[index].gameObject.active = true; 
 							break; 
 						} 
 					} 
 				} 
 				value = 15; 
 				for (int n = 0; n < value; n++) { 
 					for (int i = 0; i < farTreeItems.Length; i++) { 
 						if (farTreeItems[i].tag == "0"){ 
 							farTreeItems[i].position = new Vector3(road_111.position.x + (road_111.GetComponent<Renderer>().bounds.size.x * 0.65f + farTreeItems[i].GetComponent<Renderer>().bounds.size.x + Random.Range(0, 7)), road_111.position.y, road_111.position.z - farTreeItems[i].GetComponent<Renderer>().bounds.size.z / 2 + road_111.GetComponent<Renderer>().bounds.size.z / value * n); 
 							farTreeItems[i].tag = "1"; 
 							farTreeItems[i].gameObject.active = true; 
 							break; 
 						} 
 					} 
 					for (int i = 0; i < farTreeItems.Length; i++) { 
 						if (farTreeItems[i].tag == "0"){ 
 							farTreeItems[i].position = new Vector3(road_111.position.x - (road_111.GetComponent<Renderer>().bounds.size.x * 0.65f + farTreeItems[i].GetComponent<Renderer>().bounds.size.x + Random.Range(0, 7)), road_111.position.y, road_111.position.z - farTreeItems[i].GetComponent<Renderer>().bounds.size.z / 2 + road_111.GetComponent<Renderer>().bounds.size.z / value * n); 
 							farTreeItems[i].tag = "1"; 
 							farTreeItems[i].gameObject.active = true; 
 							break; 
 						} 
 					} 
 				} 
 			} 
 		} 
 		// road_222 is recycled the same way; it is the segment that advances the flag from 1 to 2
 		// and from 2 back to 0.
 		if (road_222.position.z < - road_222.GetComponent<Collider>().bounds.size.z){ 
 			 if (roadChangeFlag == 1){ 
 				Destroy(road_222.gameObject); 
 				road_222 = Instantiate(roadPrefab222, new Vector3(0, -5, -42), Quaternion.identity) as Transform; 
 				roadChangeFlag = 2; 
 			} 
 			 else if (roadChangeFlag == 2){ 
 				Destroy(road_222.gameObject); 
 				road_222 = Instantiate(roadPrefab, new Vector3(0, -5, -42), Quaternion.identity) as Transform; 
 				roadChangeFlag = 0; 
 				roadChangeDistance = distance + 1.3f; 
	 }
 			road_222.position = new Vector3(road_111.position.x, road_111.position.y, road_111.position.z + road_111.GetComponent<Collider>().bounds.size.z); 
 			if (roadChangeFlag != 2){ 
 				int value = 15; 
 				for (int n = 0; n < value; n++) { 
 					int index = value * 4 * treeNumber; 
 					for (; index < value * 4 + value * 4 * treeNumber; index ++) { 
 						if (treeItems[index].tag == "0"){ 
 							treeItems[index].position = new Vector3(road_222.position.x + (road_222.GetComponent<Renderer>().bounds.size.x / 2 + treeItems[index].GetComponent<Renderer>().bounds.size.x / 2), road_222.position.y, road_222.position.z + road_222.GetComponent<Renderer>().bounds.size.z / value * n); 
 							treeItems[index].tag = "1"; 
 							treeItems[index].gameObject.active = true; 
 							break; 
 						} 
 					} index = value * 4 * treeNumber; 
 					for (; index < value * 4 + value * 4 * treeNumber; index ++) { 
 						if (treeItems[index].tag == "0"){ 
 							treeItems[index].position = new Vector3(road_222.position.x - (road_222.GetComponent<Renderer>().bounds.size.x / 2 + treeItems[index].GetComponent<Renderer>().bounds.size.x / 2), road_222.position.y, road_222.position.z + road_222.GetComponent<Renderer>().bounds.size.z / value * n);
	 					treeItems[index].tag = "1"; 
 							treeItems[index].gameObject.active = true; 
 							break; 
 						} 
 					} 
 				} 
 				value = 15; 
 				for (int n = 0; n < value; n++) { 
 					for (int i = 0; i < farTreeItems.Length; i++) { 
 						if (farTreeItems[i].tag == "0"){ 
 							farTreeItems[i].position = new Vector3(road_222.position.x + (road_222.GetComponent<Renderer>().bounds.size.x * 0.65f + farTreeItems[i].GetComponent<Renderer>().bounds.size.x + Random.Range(0, 7)), road_222.position.y, road_222.position.z - farTreeItems[i].GetComponent<Renderer>().bounds.size.z / 2 + road_222.GetComponent<Renderer>().bounds.size.z / value * n); 
 							farTreeItems[i].tag = "1"; 
 							farTreeItems[i].gameObject.active = true; 
 							break; 
 						} 
 					} 
 					for (int i = 0; i < farTreeItems.Length; i++) { 
 						if (farTreeItems[i].tag == "0"){ 
 							farTreeItems[i].position = new Vector3(road_222.position.x - (road_222.GetComponent<Renderer>().bounds.size.x * 0.65f + farTreeItems[i].GetComponent<Renderer>().bounds.size.x + Random.Range(0, 7)), road_222.position.y, road_222.position.z - farTreeItems[i].GetComponent<Renderer>().bounds.size.z / 2 + road_222.GetComponent<Renderer>().bounds.size.z / value * n); 
 							farTreeItems[i].tag = "1"; 
 							farTreeItems[i].gameObject.active = true; 
 							break; 
 						} 
 					} 
 				} 
 			} 
 		} 
 	} 

 	/// <summary>
 	/// Scrolls every placed tree by currSpeed. Once a tree is fully behind z 0 it is parked at (0,
 	/// 0, -50), tagged free and deactivated for reuse.
 	/// </summary>
 	public void  moveTrees (){ 
 		 for (int i = 0; i < treeItems.Length; i++) { 
 			 if (treeItems[i].tag == "1"){ 
 				treeItems[i].position = new Vector3(treeItems[i].position.x, treeItems[i].position.y, treeItems[i].position.z - currSpeed); 
 				 if (treeItems[i].position.z < - treeItems[i].GetComponent<Renderer>().bounds.size.z){ 
 					treeItems[i].position = new Vector3(0, 0, -50);
                    treeItems[i].tag = "0"; 
 					treeItems[i].gameObject.active = false; 
 				} 
 			} 
 		} 
 		 for (int i = 0; i < farTreeItems.Length; i++) { 
 			 if (farTreeItems[i].tag == "1"){ 
 				farTreeItems[i].position = new Vector3(farTreeItems[i].position.x, farTreeItems[i].position.y, farTreeItems[i].position.z - currSpeed); 
 				 if (farTreeItems[i].position.z < - farTreeItems[i].GetComponent<Renderer>().bounds.size.z){ 
 					farTreeItems[i].position = new Vector3(0, 0, -50);
                    farTreeItems[i].tag = "0"; 
 					farTreeItems[i].gameObject.active = false; 
 				} 
 			} 
 		} 
 	} 

 	/// <summary>
 	/// Distance and speed readouts only advance while the game runs. At actualCurrSpeed 0.5 and 60
 	/// frames per second distance gains 0.02 per second, so one unit takes 50 seconds.
 	/// </summary>
 	public void  updateLabels (){ 
 		 if (gameOver == 0){ 
 			distance = distance + (actualCurrSpeed/1500); 
 			printedSpeed = (actualCurrSpeed*1000/5); 
	 		 // highDistance only grows at a printed speed of 100 or more, which means
	 		 // actualCurrSpeed of at least 0.5.
	 		 if (printedSpeed >= 100){ 
 				highDistance = highDistance + (actualCurrSpeed/1500); 
 			} scoreLabel.setColor(new Color (1, 0.8235294f, 0, 1)); 
 			scoreLabel.setString(string.Format("{0:F0}",score)); 
 		} 
 else{ 
 			scoreLabel.setColor(new Color (1, 0.8235294f, 0, 1)); 
 			scoreLabel.setString(string.Format("{0:F0}",score)); 
 		} 
 		 // Active pop-ups ease upward and lose 2 opacity per frame, so from 255 they last 128
 		 // frames. They are then parked, reset to full opacity and freed.
 		 for (int i = 0; i < popUpLabels.Length; i++) { 
 			 if (popUpLabels[i].iTag == 1){ 
 				popUpLabels[i].setPosition(Vector2.Lerp(popUpLabels[i].position, new Vector2(popUpLabels[i].position.x, popUpLabels[i].position.y + 10), Time.deltaTime*5)); 
 				popUpLabels[i].setOpacity(popUpLabels[i].opacity - 2); 
 				 if (popUpLabels[i].opacity <= 0){ 
 					popUpLabels[i].setPosition(new Vector2(- 500, - 500)); 
 					popUpLabels[i].setOpacity(255); 
 					popUpLabels[i].iTag = 0; 
 					popUpLabels[i].setActive(false); 
 				} 
 			} 
 		} 
 	} 
} 
