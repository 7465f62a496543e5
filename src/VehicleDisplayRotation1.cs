/*
 * Runs a vehicle selection and shop screen: Awake builds fixed price and stat tables, seeds
 * PlayerPrefs on the first run and loads the saved car with its upgrade prices, then Start lays
 * out the stat bars, labels and frames. Update polls public static fields that other scripts set
 * (target car, colour, tyre, upgrade, buy state, navigation) and reacts to each. It switches the
 * shown car, applies owned paint and tyres, opens purchase alerts through showAlert, and applies a
 * confirmed purchase by writing PlayerPrefs and then calling updateCash and hideAlert. A nonzero
 * navigate slides the frames shut, and the tween's completion calls navigatenow to load a scene.
 * Mouse drags spin the model and shift the camera.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class VehicleDisplayRotation1 : MonoBehaviour
{
    /// <summary>
    /// Rotation step in degrees from the last drag event, clamped to the range -5 to 5 in
    /// OnMouseDrag.
    /// </summary>
    public float speed;

    /// <summary>
    /// Pointer position at the last press or drag event; OnMouseDrag measures each movement from
    /// here.
    /// </summary>
    private Vector3 prevPoint;

    /// <summary>
    /// One-based car number that should be shown. Update compares it with currentlyDisplayedCar
    /// and, when they differ, swaps the model and reloads that car's stats and prices.
    /// </summary>
    [NonSerialized]
    public static int targetDisplayedCar;

    /// <summary>
    /// Set in Start to the length of vehiclesArray.
    /// </summary>
    [NonSerialized]
    public static int totalVehicles;

    /// <summary>
    /// One-based colour index the player has picked for the current car. When it differs from
    /// currentColour, Update applies it or opens a purchase alert; a cancel or a lack of cash
    /// reverts it to currentColour.
    /// </summary>
    [NonSerialized]
    public static int selectedColour;

    /// <summary>
    /// One-based tyre index picked for the current car, handled like selectedColour but compared
    /// with currentTyre.
    /// </summary>
    [NonSerialized]
    public static int selectedTyre;

    /// <summary>
    /// Upgrade being requested: 0 for none, 1 for speed, 2 for handling, 3 for break. A nonzero
    /// value makes Update open an alert, and it returns to 0 after a purchase, a cancel or a lack
    /// of cash.
    /// </summary>
    [NonSerialized]
    public static int selectedUpgrade;

    /// <summary>
    /// Colour index last applied to the model; used to undo selectedColour when an alert is
    /// cancelled or cash is short.
    /// </summary>
    public int currentColour;

    public int currentTyre;

    /// <summary>
    /// Alert type last passed to showAlert (1 vehicle, 2 paint, 3 tyre, 4 upgrade, 5 insufficient
    /// cash); buyVehicleFlag 3 uses it to decide what to charge for.
    /// </summary>
    public int currentPurchase;

    public GUITexture frameRight;

    public GUITexture frameLeft;

    /// <summary>
    /// Navigation request: 1 Menu, 2 ThemeSelection, 3 Shop. checkNavigationButtons clears it on
    /// the same frame it is seen, so each request fires once.
    /// </summary>
    [NonSerialized]
    public static int navigate;

    /// <summary>
    /// Holds the navigate code while the closing frame tween runs, so navigatenow can read it when
    /// the tween ends.
    /// </summary>
    [NonSerialized]
    public static int navigateBackUp;

    public AudioClip closeSound;

    public AudioClip cashSound;

    public AudioClip tickSound;

    /// <summary>
    /// Car number currently active in the scene. Awake sets it to 1, so if the saved car is not 1,
    /// the first Update sees a mismatch and switches to it.
    /// </summary>
    [NonSerialized]
    public static int currentlyDisplayedCar;

    [NonSerialized]
    public static int cashBoughtFlag;

    /// <summary>
    /// Car models in one-based car order at index car-1. vehiclesReflectonArray is indexed the same
    /// way, so both arrays must be the same length.
    /// </summary>
    public Transform[] vehiclesArray;

    public Transform[] vehiclesReflectonArray;

    public Font font;

    public Transform labelPrefab;

    public GUITexture speedBar;

    public GUITexture handlingBar;

    public GUITexture breakBar;

    public GUITexture speedMaxLine;

    public GUITexture handlingMaxLine;

    public GUITexture breakMaxLine;

    public GUITexture cashGui;

    public Transform featuresGroup;

    public Transform lockGroup;

    public Transform alertGroup;

    public Transform hideBg;

    public GUITexture buyButton;

    public GUITexture getcoinsButton;

    [NonSerialized]
    public static bool featuresVisible;

    /// <summary>
    /// Full pixel width of each stat bar, captured from its inset in Start. A stat value of 100
    /// fills the whole width.
    /// </summary>
    public float speedWidth;

    public float handlingWidth;

    public float breakWidth;

    /// <summary>
    /// Per-car caps on the upgradable stats, indexed by car number. Awake replaces whatever the
    /// inspector assigned.
    /// </summary>
    public float[] speedMaximum;

    public float[] handlingMaximum;

    public float[] breakMaximum;

    /// <summary>
    /// Base stat values for each car, indexed 1 to 8 (index 0 is unused). They seed PlayerPrefs on
    /// the first run and are the base for upgrade pricing.
    /// </summary>
    private float[] speedPercent;

    private float[] handlingPercent;

    private float[] breakPercent;

    /// <summary>
    /// Purchase price per car number; cars 1 and 2 cost 0.
    /// </summary>
    private int[] vehiclePrice;

    /// <summary>
    /// Paint price per colour index; the same table applies to every car.
    /// </summary>
    [NonSerialized]
    public static int[] paintPrice;

    [NonSerialized]
    public static int[] tyrePrice;

    /// <summary>
    /// Next upgrade cost per stat (1 speed, 2 handling, 3 break), or -1 once the stat has reached
    /// its car's maximum.
    /// </summary>
    [NonSerialized]
    public static int[] upgradePrice;

    /// <summary>
    /// Saved stat values for the current car, read from PlayerPrefs whenever the car changes or an
    /// upgrade is bought.
    /// </summary>
    private float speedSelected;

    private float handlingSelected;

    private float breakSelected;

    /// <summary>
    /// Cached copy of the saved cash. Purchases write PlayerPrefs directly, and updateCash then
    /// refreshes this copy and the label.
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
    /// Screen position copied every frame into both colourBorder and tyreBorder;
    /// currentSelectedItem decides which of the two is visible.
    /// </summary>
    [NonSerialized]
    public static Vector2 colourBorderPosition;

    /// <summary>
    /// Model of the currently shown car. Its VehicleTextureLinks component receives the chosen
    /// colour and tyre.
    /// </summary>
    [NonSerialized]
    public static Transform currentUpperTransform;

    /// <summary>
    /// Which option panel is active: 2 shows the colour border, 3 shows the tyre border, and any
    /// other value hides both.
    /// </summary>
    [NonSerialized]
    public static int currentSelectedItem;

    /// <summary>
    /// Vehicle purchase state: 1 opens the buy alert and moves to 2 (waiting), 3 applies whichever
    /// purchase currentPurchase names, and 4 cancels it; Update returns 3 and 4 to 0.
    /// </summary>
    [NonSerialized]
    public static int buyVehicleFlag;

    [NonSerialized]
    public static bool showingFeatures;

    public VehicleDisplayRotation1()
    {
    }

    /// <summary>
    /// Sets up the fixed tables, writes default save data on the first run, and loads the saved
    /// car's stats so upgradePrice is ready before Start and Update read it.
    /// </summary>
    public virtual void Awake()
    {
        // Size 11 with cars 1 to 8 filled; index 0 and 9 to 10 stay 0, so car numbers outside 1 to
        // 8 will find no real data.
        this.vehiclePrice = new int[11];
        this.vehiclePrice[1] = 0;
        this.vehiclePrice[2] = 0;
        this.vehiclePrice[3] = 50000;
        this.vehiclePrice[4] = 90000;
        this.vehiclePrice[5] = 120000;
        this.vehiclePrice[6] = 150000;
        this.vehiclePrice[7] = 170000;
        this.vehiclePrice[8] = 200000;
        VehicleDisplayRotation1.paintPrice = new int[11];
        VehicleDisplayRotation1.paintPrice[1] = 0;
        VehicleDisplayRotation1.paintPrice[2] = 0;
        VehicleDisplayRotation1.paintPrice[3] = 0;
        VehicleDisplayRotation1.paintPrice[4] = 1000;
        VehicleDisplayRotation1.paintPrice[5] = 1500;
        VehicleDisplayRotation1.paintPrice[6] = 2500;
        VehicleDisplayRotation1.paintPrice[7] = 2500;
        VehicleDisplayRotation1.paintPrice[8] = 1500;
        VehicleDisplayRotation1.tyrePrice = new int[11];
        VehicleDisplayRotation1.tyrePrice[1] = 0;
        VehicleDisplayRotation1.tyrePrice[2] = 0;
        VehicleDisplayRotation1.tyrePrice[3] = 0;
        VehicleDisplayRotation1.tyrePrice[4] = 500;
        VehicleDisplayRotation1.tyrePrice[5] = 1000;
        VehicleDisplayRotation1.tyrePrice[6] = 1500;
        VehicleDisplayRotation1.tyrePrice[7] = 1500;
        VehicleDisplayRotation1.tyrePrice[8] = 2000;
        // Base stats per car; the values are on the same 0 to 100 scale that the bars use.
        this.speedPercent = new float[11];
        this.handlingPercent = new float[11];
        this.breakPercent = new float[11];
        this.speedPercent[1] = 35;
        this.handlingPercent[1] = 30;
        this.breakPercent[1] = 20;
        this.speedPercent[2] = 40;
        this.handlingPercent[2] = 25;
        this.breakPercent[2] = 25;
        this.speedPercent[3] = 35;
        this.handlingPercent[3] = 35;
        this.breakPercent[3] = 30;
        this.speedPercent[4] = 45;
        this.handlingPercent[4] = 30;
        this.breakPercent[4] = 25;
        this.speedPercent[5] = 40;
        this.handlingPercent[5] = 45;
        this.breakPercent[5] = 40;
        this.speedPercent[6] = 55;
        this.handlingPercent[6] = 55;
        this.breakPercent[6] = 60;
        this.speedPercent[7] = 65;
        this.handlingPercent[7] = 65;
        this.breakPercent[7] = 70;
        this.speedPercent[8] = 75;
        this.handlingPercent[8] = 60;
        this.breakPercent[8] = 65;
        // Stat caps per car. Upgrade pricing and the max marker lines are both measured against
        // these.
        this.speedMaximum = new float[11];
        this.handlingMaximum = new float[11];
        this.breakMaximum = new float[11];
        this.speedMaximum[1] = 50;
        this.handlingMaximum[1] = 45;
        this.breakMaximum[1] = 30;
        this.speedMaximum[2] = 55;
        this.handlingMaximum[2] = 40;
        this.breakMaximum[2] = 35;
        this.speedMaximum[3] = 55;
        this.handlingMaximum[3] = 50;
        this.breakMaximum[3] = 50;
        this.speedMaximum[4] = 60;
        this.handlingMaximum[4] = 50;
        this.breakMaximum[4] = 50;
        this.speedMaximum[5] = 65;
        this.handlingMaximum[5] = 55;
        this.breakMaximum[5] = 60;
        this.speedMaximum[6] = 70;
        this.handlingMaximum[6] = 65;
        this.breakMaximum[6] = 75;
        this.speedMaximum[7] = 80;
        this.handlingMaximum[7] = 75;
        this.breakMaximum[7] = 80;
        this.speedMaximum[8] = 90;
        this.handlingMaximum[8] = 85;
        this.breakMaximum[8] = 85;
        if (PlayerPrefs.GetInt("firstTimeFlag", 1) == 1)
        {
            // Seeds each of the 8 cars with its base stats, colour 1 and tyre 1 selected, and the
            // car marked as not owned.
            for (int i = 1; i <= 8; i++)
            {
                PlayerPrefs.SetInt(string.Format("speedPercernt{0:F0}", i), (int) this.speedPercent[i]);
                PlayerPrefs.SetInt(string.Format("handlingPercent{0:F0}", i), (int) this.handlingPercent[i]);
                PlayerPrefs.SetInt(string.Format("breakPercent{0:F0}", i), (int) this.breakPercent[i]);
                PlayerPrefs.SetInt(string.Format("selectedColour{0:F0}", i), 1);
                PlayerPrefs.SetInt(string.Format("selectedTyre{0:F0}", i), 1);
                PlayerPrefs.SetInt(string.Format("vehicleStatus{0:F0}", i), 0);
                for (int j = 1; j <= 8; j++)
                {
                    // Colours and tyres 1 to 3 start owned for every car; 4 to 8 must be bought.
                    if (j <= 3)
                    {
                        PlayerPrefs.SetInt(string.Format("paintStatus{0:F0}_{1:F0}", i, j), 1);
                        PlayerPrefs.SetInt(string.Format("tyreStatus{0:F0}_{1:F0}", i, j), 1);
                    }
                    else
                    {
                        PlayerPrefs.SetInt(string.Format("paintStatus{0:F0}_{1:F0}", i, j), 0);
                        PlayerPrefs.SetInt(string.Format("tyreStatus{0:F0}_{1:F0}", i, j), 0);
                    }
                }
            }
            // Car 1 is the only car owned at the start.
            PlayerPrefs.SetInt(string.Format("vehicleStatus{0:F0}", 1), 1);
            PlayerPrefs.SetInt("availableCash", 0);
            PlayerPrefs.SetInt("themeStatus_1", 1);
            PlayerPrefs.SetInt("themeStatus_2", 0);
            PlayerPrefs.SetInt("themeStatus_3", 0);
            PlayerPrefs.SetInt("themeStatus_4", 0);
            PlayerPrefs.SetInt("firstTimeFlag", 2);
            print("writing...");
        }
        // Resets this key to 0 every time the scene loads, not just on the first run.
        PlayerPrefs.SetInt("keysCount", 0);
        // Restores the last shown car (default 1) and its saved colour and tyre.
        VehicleDisplayRotation1.targetDisplayedCar = PlayerPrefs.GetInt("selectedCar", 1);
        VehicleDisplayRotation1.selectedColour = PlayerPrefs.GetInt(string.Format("selectedColour{0:F0}", VehicleDisplayRotation1.targetDisplayedCar), 1);
        VehicleDisplayRotation1.selectedTyre = PlayerPrefs.GetInt(string.Format("selectedTyre{0:F0}", VehicleDisplayRotation1.targetDisplayedCar), 1);
        VehicleDisplayRotation1.currentlyDisplayedCar = 1;
        // The base stat serves as the fallback if no saved value exists. The key spelling must
        // match the other reads and writes exactly.
        this.speedSelected = PlayerPrefs.GetInt(string.Format("speedPercernt{0:F0}", VehicleDisplayRotation1.targetDisplayedCar), (int) this.speedPercent[VehicleDisplayRotation1.targetDisplayedCar]);
        this.handlingSelected = PlayerPrefs.GetInt(string.Format("handlingPercent{0:F0}", VehicleDisplayRotation1.targetDisplayedCar), (int) this.handlingPercent[VehicleDisplayRotation1.targetDisplayedCar]);
        this.breakSelected = PlayerPrefs.GetInt(string.Format("breakPercent{0:F0}", VehicleDisplayRotation1.targetDisplayedCar), (int) this.breakPercent[VehicleDisplayRotation1.targetDisplayedCar]);
        VehicleDisplayRotation1.upgradePrice = new int[5];
        // Each upgrade costs 500 more than the previous one. For car 3 with base speed 35 and
        // saved speed 45: (45 - 35) / 5 + 1 = 3, so the cost is 1500. The float math truncates
        // toward zero when cast.
        VehicleDisplayRotation1.upgradePrice[1] = (int) (((this.speedSelected - this.speedPercent[VehicleDisplayRotation1.targetDisplayedCar]) / 5 + 1) * 500);
        VehicleDisplayRotation1.upgradePrice[2] = (int) (((this.handlingSelected - this.handlingPercent[VehicleDisplayRotation1.targetDisplayedCar]) / 5 + 1) * 500);
        VehicleDisplayRotation1.upgradePrice[3] = (int) (((this.breakSelected - this.breakPercent[VehicleDisplayRotation1.targetDisplayedCar]) / 5 + 1) * 500);
        // Once a stat reaches its car's maximum (car 3 speed 55, for example), -1 marks that
        // upgrade as unavailable.
        if (this.speedSelected >= this.speedMaximum[VehicleDisplayRotation1.targetDisplayedCar])
            VehicleDisplayRotation1.upgradePrice[1] = -1;
        if (this.handlingSelected >= this.handlingMaximum[VehicleDisplayRotation1.targetDisplayedCar])
            VehicleDisplayRotation1.upgradePrice[2] = -1;
        if (this.breakSelected >= this.breakMaximum[VehicleDisplayRotation1.targetDisplayedCar])
            VehicleDisplayRotation1.upgradePrice[3] = -1;
        MusicPlayingScipt.targetMusicFlag = "menu";
    }

    /// <summary>
    /// Builds the on-screen layout from the values Awake loaded. Start needs Awake's speedSelected
    /// and upgrade data, which Unity's call order provides.
    /// </summary>
    public virtual void Start()
    {
        // An option4 value of 2 mutes this component's AudioSource.
        if (PlayerPrefs.GetInt("option4") == 2)
            this.GetComponent<AudioSource>().volume = 0;
        // The lock, alert and hidden background start off. Update turns the lock on if the car is
        // not owned.
        this.lockGroup.gameObject.active = false;
        this.alertGroup.gameObject.active = false;
        this.hideBg.gameObject.active = false;
        VehicleDisplayRotation1.featuresVisible = true;
        VehicleDisplayRotation1.totalVehicles = this.vehiclesArray.Length;
        // The colour border is shown first.
        VehicleDisplayRotation1.currentSelectedItem = 2;
        VehicleDisplayRotation1.buyVehicleFlag = 0;
        VehicleDisplayRotation1.selectedUpgrade = 0;
        // The bar widths must be captured before they are resized below; the resizing scales from
        // these full widths.
        this.speedWidth = this.speedBar.pixelInset.width;
        this.handlingWidth = this.handlingBar.pixelInset.width;
        this.breakWidth = this.breakBar.pixelInset.width;
        this.availableCash = PlayerPrefs.GetInt("availableCash", 0);
        int i;
        int fontSize;
        Rect inset = this.speedBar.pixelInset;
        // Bar width = full width × stat / 100. For a 200-pixel bar and speed 35, the bar is 70
        // pixels wide.
        inset.width = this.speedWidth * this.speedSelected / 100;
        this.speedBar.pixelInset = inset;
        inset = this.handlingBar.pixelInset;
        inset.width = this.handlingWidth * this.handlingSelected / 100;
        this.handlingBar.pixelInset = inset;
        inset = this.breakBar.pixelInset;
        inset.width = this.breakWidth * this.breakSelected / 100;
        this.breakBar.pixelInset = inset;
        inset = this.speedMaxLine.pixelInset;
        // The max marker sits at the bar's left edge plus the width the cap would fill. For a
        // 200-pixel bar starting at x 100 with cap 50, the marker sits at x 200.
        inset.x = this.speedBar.pixelInset.x + this.speedWidth * this.speedMaximum[VehicleDisplayRotation1.targetDisplayedCar] / 100;
        this.speedMaxLine.pixelInset = inset;
        inset = this.handlingMaxLine.pixelInset;
        inset.x = this.handlingBar.pixelInset.x + this.handlingWidth * this.handlingMaximum[VehicleDisplayRotation1.targetDisplayedCar] / 100;
        this.handlingMaxLine.pixelInset = inset;
        inset = this.breakMaxLine.pixelInset;
        inset.x = this.breakBar.pixelInset.x + this.breakWidth * this.breakMaximum[VehicleDisplayRotation1.targetDisplayedCar] / 100;
        this.breakMaxLine.pixelInset = inset;
        // Hides every model, then shows only car 1, because currentlyDisplayedCar is 1 here.
        // Update switches to the saved car if it differs.
        for (i = 0; i < this.vehiclesArray.Length; i++)
        {
            this.vehiclesArray[i].gameObject.active = false;
            this.vehiclesReflectonArray[i].gameObject.active = false;
        }
        this.vehiclesArray[VehicleDisplayRotation1.currentlyDisplayedCar - 1].gameObject.active = true;
        this.vehiclesReflectonArray[VehicleDisplayRotation1.currentlyDisplayedCar - 1].gameObject.active = true;
        VehicleDisplayRotation1.currentUpperTransform = this.vehiclesArray[VehicleDisplayRotation1.currentlyDisplayedCar - 1];
        // Integer math scales the font with screen width: 1024 gives 20, and 800 gives 15 (16000 /
        // 1024 rounded down).
        fontSize = 20 * Screen.width / 1024;
        // Labels use coordinates centred on the screen while pixelInset starts at the bottom-left,
        // so half the screen size is subtracted. The label is placed just right of the bar's full
        // width.
        this.speedLabel222 = new AKLabel(this.labelPrefab, new Vector3(-Screen.width / 2f + (this.speedBar.pixelInset.x + this.speedWidth) + Screen.width * 0.01f, -Screen.height / 2f + this.speedBar.pixelInset.y - Screen.width * 0.005f, 1), string.Format("{0:F0}", this.speedSelected), fontSize);
        this.speedLabel222.setAnchor(TextAnchor.LowerLeft);
        this.speedLabel222.setAlignment(TextAlignment.Left);
        this.handlingLabel222 = new AKLabel(this.labelPrefab, new Vector3(-Screen.width / 2f + (this.handlingBar.pixelInset.x + this.handlingWidth) + Screen.width * 0.01f, -Screen.height / 2f + this.handlingBar.pixelInset.y - Screen.width * 0.005f, 1), string.Format("{0:F0}", this.handlingSelected), fontSize);
        this.handlingLabel222.setAnchor(TextAnchor.LowerLeft);
        this.handlingLabel222.setAlignment(TextAlignment.Left);
        // Cash label sits near the top-right corner, offset by multiples of the font size.
        this.cashLabel = new AKLabel(this.labelPrefab, new Vector3(Screen.width / 2f - fontSize * 6, Screen.height / 2f - fontSize * 3f, 1), string.Format("{0:F0}", this.availableCash), fontSize * 1.3f);
        this.cashLabel.setAnchor(TextAnchor.MiddleLeft);
        this.cashLabel.setAlignment(TextAlignment.Left);
        inset = this.cashGui.pixelInset;
        // Moves the cash icon left of the label by 1.2 times its width, converting back from
        // centred to bottom-left coordinates.
        inset.x = this.cashLabel.position.x + Screen.width / 2f - this.cashGui.pixelInset.width * 1.2f;
        this.cashGui.pixelInset = inset;
        inset = this.cashGui.pixelInset;
        inset.y = this.cashLabel.position.y + Screen.height / 2f - this.cashGui.pixelInset.height / 2f;
        this.cashGui.pixelInset = inset;
        // This starting text is replaced by showAlert, which writes only the price.
        this.alertLabel = new AKLabel(this.labelPrefab, new Vector3(15 * Screen.width / 1024, 42 * Screen.height / 768, 7), string.Format("DO YOU WANT TO BUY THIS ITEM FOR \n{0:F0} CASH?", this.availableCash), fontSize * 1.3f);
        this.alertLabel.setAnchor(TextAnchor.MiddleLeft);
        this.alertLabel.setAlignment(TextAlignment.Center);
        this.alertLabel.setActive(false);
        // Starts hidden, showing car 2's price. Update fills in the real price when a locked car
        // is shown.
        this.vehiclePriceLabel = new AKLabel(this.labelPrefab, new Vector3(Screen.width * 0.02f, Screen.height * 0.05f, 1), string.Format("{0:F0}", this.vehiclePrice[2]), fontSize * 1.3f);
        this.vehiclePriceLabel.setAnchor(TextAnchor.MiddleRight);
        this.vehiclePriceLabel.setAlignment(TextAlignment.Center);
        this.vehiclePriceLabel.setActive(false);
        this.GetComponent<AudioSource>().PlayOneShot(this.closeSound);
        // Slides the frames apart to x 1 and x -1 over 0.5 s. Both use frameRight's inset y.
        iTween.MoveTo(this.frameRight.gameObject, iTween.Hash("position", new Vector3(1, this.frameRight.pixelInset.y, 10), "easetype", iTween.EaseType.easeInSine, "time", 0.5f));
        iTween.MoveTo(this.frameLeft.gameObject, iTween.Hash("position", new Vector3(-1, this.frameRight.pixelInset.y, 10), "easetype", iTween.EaseType.easeInSine, "time", 0.5f));
    }

    /// <summary>
    /// Runs each frame as a state machine over the shared static fields. It handles, in order:
    /// border placement, car switch, colour, tyre, upgrade request, buy state, then navigation and
    /// the car-2 lock check. Order matters, because the colour and tyre checks read
    /// currentUpperTransform, which the car switch sets.
    /// </summary>
    public virtual void Update()
    {
        int i;
        // Copies the shared border position into both borders every frame; only visibility
        // differs.
        Rect inset = this.colourBorder.pixelInset;
        inset.x = VehicleDisplayRotation1.colourBorderPosition.x;
        this.colourBorder.pixelInset = inset;
        inset = this.colourBorder.pixelInset;
        inset.y = VehicleDisplayRotation1.colourBorderPosition.y;
        this.colourBorder.pixelInset = inset;
        inset = this.tyreBorder.pixelInset;
        inset.x = VehicleDisplayRotation1.colourBorderPosition.x;
        this.tyreBorder.pixelInset = inset;
        inset = this.tyreBorder.pixelInset;
        inset.y = VehicleDisplayRotation1.colourBorderPosition.y;
        this.tyreBorder.pixelInset = inset;
        if (VehicleDisplayRotation1.currentSelectedItem == 2)
        {
            this.colourBorder.GetComponent<GUITexture>().enabled = true;
            this.tyreBorder.GetComponent<GUITexture>().enabled = false;
        }
        else if (VehicleDisplayRotation1.currentSelectedItem == 3)
        {
            this.colourBorder.GetComponent<GUITexture>().enabled = false;
            this.tyreBorder.GetComponent<GUITexture>().enabled = true;
        }
        else
        {
            this.colourBorder.GetComponent<GUITexture>().enabled = false;
            this.tyreBorder.GetComponent<GUITexture>().enabled = false;
        }
        // Runs once per car change. targetDisplayedCar is one-based and must lie within both model
        // arrays and the 1 to 8 tables.
        if (VehicleDisplayRotation1.currentlyDisplayedCar != VehicleDisplayRotation1.targetDisplayedCar)
        {
            VehicleDisplayRotation1.currentlyDisplayedCar = VehicleDisplayRotation1.targetDisplayedCar;
            for (i = 0; i < this.vehiclesArray.Length; i++)
            {
                this.vehiclesArray[i].gameObject.active = false;
                this.vehiclesReflectonArray[i].gameObject.active = false;
            }
            this.vehiclesArray[VehicleDisplayRotation1.currentlyDisplayedCar - 1].gameObject.active = true;
            this.vehiclesReflectonArray[VehicleDisplayRotation1.currentlyDisplayedCar - 1].gameObject.active = true;
            VehicleDisplayRotation1.currentUpperTransform = this.vehiclesArray[VehicleDisplayRotation1.currentlyDisplayedCar - 1];
            // Saves the choice so the next scene load's Awake restores this car.
            PlayerPrefs.SetInt("selectedCar", VehicleDisplayRotation1.targetDisplayedCar);
            // Reloads this car's saved stats, then its upgrade prices and bar sizes, using the
            // same math as Awake and Start.
            this.speedSelected = PlayerPrefs.GetInt(string.Format("speedPercernt{0:F0}", VehicleDisplayRotation1.targetDisplayedCar), (int) this.speedPercent[VehicleDisplayRotation1.targetDisplayedCar]);
            this.handlingSelected = PlayerPrefs.GetInt(string.Format("handlingPercent{0:F0}", VehicleDisplayRotation1.targetDisplayedCar), (int) this.handlingPercent[VehicleDisplayRotation1.targetDisplayedCar]);
            this.breakSelected = PlayerPrefs.GetInt(string.Format("breakPercent{0:F0}", VehicleDisplayRotation1.targetDisplayedCar), (int) this.breakPercent[VehicleDisplayRotation1.targetDisplayedCar]);
            VehicleDisplayRotation1.upgradePrice[1] = (int) (((this.speedSelected - this.speedPercent[VehicleDisplayRotation1.targetDisplayedCar]) / 5 + 1) * 500);
            VehicleDisplayRotation1.upgradePrice[2] = (int) (((this.handlingSelected - this.handlingPercent[VehicleDisplayRotation1.targetDisplayedCar]) / 5 + 1) * 500);
            VehicleDisplayRotation1.upgradePrice[3] = (int) (((this.breakSelected - this.breakPercent[VehicleDisplayRotation1.targetDisplayedCar]) / 5 + 1) * 500);
            if (this.speedSelected >= this.speedMaximum[VehicleDisplayRotation1.targetDisplayedCar])
                VehicleDisplayRotation1.upgradePrice[1] = -1;
            if (this.handlingSelected >= this.handlingMaximum[VehicleDisplayRotation1.targetDisplayedCar])
                VehicleDisplayRotation1.upgradePrice[2] = -1;
            if (this.breakSelected >= this.breakMaximum[VehicleDisplayRotation1.targetDisplayedCar])
                VehicleDisplayRotation1.upgradePrice[3] = -1;
            inset = this.speedBar.pixelInset;
            inset.width = this.speedWidth * this.speedSelected / 100;
            this.speedBar.pixelInset = inset;
            inset = this.handlingBar.pixelInset;
            inset.width = this.handlingWidth * this.handlingSelected / 100;
            this.handlingBar.pixelInset = inset;
            inset = this.breakBar.pixelInset;
            inset.width = this.breakWidth * this.breakSelected / 100;
            this.breakBar.pixelInset = inset;
            this.speedLabel222.setString(string.Format("{0:F0}", this.speedSelected));
            this.handlingLabel222.setString(string.Format("{0:F0}", this.handlingSelected));
            inset = this.speedMaxLine.pixelInset;
            inset.x = this.speedBar.pixelInset.x + this.speedWidth * this.speedMaximum[VehicleDisplayRotation1.targetDisplayedCar] / 100;
            this.speedMaxLine.pixelInset = inset;
            inset = this.handlingMaxLine.pixelInset;
            inset.x = this.handlingBar.pixelInset.x + this.handlingWidth * this.handlingMaximum[VehicleDisplayRotation1.targetDisplayedCar] / 100;
            this.handlingMaxLine.pixelInset = inset;
            inset = this.breakMaxLine.pixelInset;
            inset.x = this.breakBar.pixelInset.x + this.breakWidth * this.breakMaximum[VehicleDisplayRotation1.targetDisplayedCar] / 100;
            this.breakMaxLine.pixelInset = inset;
            // The car's saved colour and tyre become both the selection and the applied values, so
            // the colour and tyre checks below do nothing on this frame.
            VehicleDisplayRotation1.selectedColour = PlayerPrefs.GetInt(string.Format("selectedColour{0:F0}", VehicleDisplayRotation1.targetDisplayedCar), 1);
            VehicleDisplayRotation1.selectedTyre = PlayerPrefs.GetInt(string.Format("selectedTyre{0:F0}", VehicleDisplayRotation1.targetDisplayedCar), 1);
            this.currentColour = VehicleDisplayRotation1.selectedColour;
            this.currentTyre = VehicleDisplayRotation1.selectedTyre;
            ((VehicleTextureLinks) VehicleDisplayRotation1.currentUpperTransform.GetComponent(typeof(VehicleTextureLinks))).targetTexture = 
                VehicleDisplayRotation1.selectedColour;
            ((VehicleTextureLinks) VehicleDisplayRotation1.currentUpperTransform.GetComponent(typeof(VehicleTextureLinks))).targetTyre = 
                VehicleDisplayRotation1.selectedTyre;
            // A car with vehicleStatus 0 is not owned. The feature panel is moved off-screen to y
            // -1000, the lock is shown, and the price label displays this car's price.
            if (PlayerPrefs.GetInt(string.Format("vehicleStatus{0:F0}", VehicleDisplayRotation1.targetDisplayedCar)) == 0)
            {
                VehicleDisplayRotation1.showingFeatures = false;
                Vector3 featuresPosition = this.featuresGroup.position;
                featuresPosition.y = -1000;
                this.featuresGroup.position = featuresPosition;
                VehicleDisplayRotation1.featuresVisible = false;
                this.lockGroup.gameObject.active = true;
                this.vehiclePriceLabel.setActive(true);
                this.vehiclePriceLabel.setString(string.Format("{0:F0}", this.vehiclePrice[VehicleDisplayRotation1.currentlyDisplayedCar]));
            }
            else
            {
                // Owned car: features return to y 0 and the lock and price label are hidden.
                Vector3 featuresPosition = this.featuresGroup.position;
                featuresPosition.y = 0;
                this.featuresGroup.position = featuresPosition;
                VehicleDisplayRotation1.featuresVisible = true;
                this.lockGroup.gameObject.active = false;
                this.vehiclePriceLabel.setActive(false);
                VehicleDisplayRotation1.showingFeatures = true;
            }
        }
        // The player picked a different colour from the applied one.
        if (this.currentColour != VehicleDisplayRotation1.selectedColour)
        {
            // An owned colour is applied to the model and saved for this car; currentColour then
            // matches, so this block stops firing.
            if (PlayerPrefs.GetInt(string.Format("paintStatus{0:F0}_{1:F0}", VehicleDisplayRotation1.targetDisplayedCar, VehicleDisplayRotation1.selectedColour)) == 1 && 
                ((VehicleTextureLinks) VehicleDisplayRotation1.currentUpperTransform.GetComponent(typeof(VehicleTextureLinks))).targetTexture != VehicleDisplayRotation1.selectedColour)
            {
                ((VehicleTextureLinks) VehicleDisplayRotation1.currentUpperTransform.GetComponent(typeof(VehicleTextureLinks))).targetTexture = 
                    VehicleDisplayRotation1.selectedColour;
                PlayerPrefs.SetInt(string.Format("selectedColour{0:F0}", VehicleDisplayRotation1.targetDisplayedCar), VehicleDisplayRotation1.selectedColour);
                this.currentColour = VehicleDisplayRotation1.selectedColour;
            }
            // Unowned colour: opens the paint alert if cash covers the price, otherwise the
            // insufficient-cash path, which reverts selectedColour. The alert check stops the
            // alert from reopening every frame while it is shown.
            if (PlayerPrefs.GetInt(string.Format("paintStatus{0:F0}_{1:F0}", VehicleDisplayRotation1.targetDisplayedCar, VehicleDisplayRotation1.selectedColour)) == 0 && 
                !this.alertGroup.gameObject.active)
            {
                // Cash equal to the price is enough. For example, 1500 cash buys colour 5 at 1500.
                if (this.availableCash >= VehicleDisplayRotation1.paintPrice[VehicleDisplayRotation1.selectedColour])
                    this.showAlert(2);
                else
                    this.showAlert(5);
            }
        }
        // Same flow as colour, using the tyre keys and tyrePrice.
        if (this.currentTyre != VehicleDisplayRotation1.selectedTyre)
        {
            if (PlayerPrefs.GetInt(string.Format("tyreStatus{0:F0}_{1:F0}", VehicleDisplayRotation1.targetDisplayedCar, VehicleDisplayRotation1.selectedTyre)) == 1 && 
                ((VehicleTextureLinks) VehicleDisplayRotation1.currentUpperTransform.GetComponent(typeof(VehicleTextureLinks))).targetTyre != VehicleDisplayRotation1.selectedTyre)
            {
                ((VehicleTextureLinks) VehicleDisplayRotation1.currentUpperTransform.GetComponent(typeof(VehicleTextureLinks))).targetTyre = 
                    VehicleDisplayRotation1.selectedTyre;
                PlayerPrefs.SetInt(string.Format("selectedTyre{0:F0}", VehicleDisplayRotation1.targetDisplayedCar), VehicleDisplayRotation1.selectedTyre);
                this.currentTyre = VehicleDisplayRotation1.selectedTyre;
            }
            if (PlayerPrefs.GetInt(string.Format("tyreStatus{0:F0}_{1:F0}", VehicleDisplayRotation1.targetDisplayedCar, VehicleDisplayRotation1.selectedTyre)) == 0 && 
                !this.alertGroup.gameObject.active)
            {
                if (this.availableCash >= VehicleDisplayRotation1.tyrePrice[VehicleDisplayRotation1.selectedTyre])
                    this.showAlert(3);
                else
                    this.showAlert(5);
            }
        }
        // Upgrade requests wait while any alert is open. selectedUpgrade indexes upgradePrice
        // directly, so it must be 1 to 3.
        if (VehicleDisplayRotation1.selectedUpgrade != 0 && !this.alertGroup.gameObject.active)
        {
            if (this.availableCash >= VehicleDisplayRotation1.upgradePrice[VehicleDisplayRotation1.selectedUpgrade])
                this.showAlert(4);
            else
                this.showAlert(5);
        }
        // State 1 is handled on one frame only: the flag moves to 2 so the alert opens once and
        // waits.
        if (VehicleDisplayRotation1.buyVehicleFlag == 1)
        {
            if (this.availableCash >= this.vehiclePrice[VehicleDisplayRotation1.currentlyDisplayedCar])
                this.showAlert(1);
            else
                this.showAlert(5);
            VehicleDisplayRotation1.buyVehicleFlag = 2;
        }
        else if (VehicleDisplayRotation1.buyVehicleFlag == 3)
        {
            // Confirmed vehicle purchase: unlocks the panels, marks the car owned, deducts its
            // price from saved cash, then refreshes the cached cash.
            if (this.currentPurchase == 1)
            {
                this.lockGroup.gameObject.active = false;
                Vector3 featuresPosition = this.featuresGroup.position;
                featuresPosition.y = 0;
                this.featuresGroup.position = featuresPosition;
                VehicleDisplayRotation1.featuresVisible = true;
                this.vehiclePriceLabel.setActive(false);
                PlayerPrefs.SetInt(string.Format("vehicleStatus{0:F0}", VehicleDisplayRotation1.currentlyDisplayedCar), 1);
                // Cash is read back from PlayerPrefs rather than from availableCash, so the saved
                // value is the source of truth.
                PlayerPrefs.SetInt("availableCash", PlayerPrefs.GetInt("availableCash") - this.vehiclePrice[VehicleDisplayRotation1.currentlyDisplayedCar]);
                updateCash();
                hideAlert(2);
            }
            if (this.currentPurchase == 2)
            {
                // Marks the paint owned but leaves currentColour as is. On the next frame the
                // colour check finds it owned and applies and saves it.
                PlayerPrefs.SetInt(string.Format("paintStatus{0:F0}_{1:F0}", VehicleDisplayRotation1.targetDisplayedCar, VehicleDisplayRotation1.selectedColour), 1);
                PlayerPrefs.SetInt("availableCash", PlayerPrefs.GetInt("availableCash") - VehicleDisplayRotation1.paintPrice[VehicleDisplayRotation1.selectedColour]);
                this.updateCash();
                this.hideAlert(2);
            }
            if (this.currentPurchase == 3)
            {
                PlayerPrefs.SetInt(string.Format("tyreStatus{0:F0}_{1:F0}", VehicleDisplayRotation1.targetDisplayedCar, VehicleDisplayRotation1.selectedTyre), 1);
                PlayerPrefs.SetInt("availableCash", PlayerPrefs.GetInt("availableCash") - VehicleDisplayRotation1.tyrePrice[VehicleDisplayRotation1.selectedTyre]);
                this.updateCash();
                this.hideAlert(2);
            }
            // Confirmed upgrade: raises the chosen stat by 5, charges the price, then reloads
            // stats, prices and bars. For car 3 speed 45 → 50, the next price is (50 - 35) / 5 + 1
            // = 4, so 2000.
            if (this.currentPurchase == 4)
            {
                // Reloads the saved stats first, so the +5 is based on the stored value rather
                // than a stale field.
                this.speedSelected = PlayerPrefs.GetInt(string.Format("speedPercernt{0:F0}", VehicleDisplayRotation1.targetDisplayedCar), (int) this.speedPercent[VehicleDisplayRotation1.targetDisplayedCar]);
                this.handlingSelected = PlayerPrefs.GetInt(string.Format("handlingPercent{0:F0}", VehicleDisplayRotation1.targetDisplayedCar), (int) this.handlingPercent[VehicleDisplayRotation1.targetDisplayedCar]);
                this.breakSelected = PlayerPrefs.GetInt(string.Format("breakPercent{0:F0}", VehicleDisplayRotation1.targetDisplayedCar), (int) this.breakPercent[VehicleDisplayRotation1.targetDisplayedCar]);
                if (VehicleDisplayRotation1.selectedUpgrade == 1)
                    PlayerPrefs.SetInt(string.Format("speedPercernt{0:F0}", VehicleDisplayRotation1.targetDisplayedCar), (int) (this.speedSelected + 5));
                else if (VehicleDisplayRotation1.selectedUpgrade == 2)
                    PlayerPrefs.SetInt(string.Format("handlingPercent{0:F0}", VehicleDisplayRotation1.targetDisplayedCar), (int) (this.handlingSelected + 5));
                else if (VehicleDisplayRotation1.selectedUpgrade == 3)
                    PlayerPrefs.SetInt(string.Format("breakPercent{0:F0}", VehicleDisplayRotation1.targetDisplayedCar), (int) (this.breakSelected + 5));
                // Charges the price computed before this upgrade; the recalculation below sets up
                // the next one.
                PlayerPrefs.SetInt("availableCash", PlayerPrefs.GetInt("availableCash") - VehicleDisplayRotation1.upgradePrice[VehicleDisplayRotation1.selectedUpgrade]);
                this.speedSelected = PlayerPrefs.GetInt(string.Format("speedPercernt{0:F0}", VehicleDisplayRotation1.targetDisplayedCar), (int) this.speedPercent[VehicleDisplayRotation1.targetDisplayedCar]);
                this.handlingSelected = PlayerPrefs.GetInt(string.Format("handlingPercent{0:F0}", VehicleDisplayRotation1.targetDisplayedCar), (int) this.handlingPercent[VehicleDisplayRotation1.targetDisplayedCar]);
                this.breakSelected = PlayerPrefs.GetInt(string.Format("breakPercent{0:F0}", VehicleDisplayRotation1.targetDisplayedCar), (int) this.breakPercent[VehicleDisplayRotation1.targetDisplayedCar]);
                VehicleDisplayRotation1.upgradePrice[1] = (int) (((this.speedSelected - this.speedPercent[VehicleDisplayRotation1.targetDisplayedCar]) / 5 + 1) * 500);
                VehicleDisplayRotation1.upgradePrice[2] = (int) (((this.handlingSelected - this.handlingPercent[VehicleDisplayRotation1.targetDisplayedCar]) / 5 + 1) * 500);
                VehicleDisplayRotation1.upgradePrice[3] = (int) (((this.breakSelected - this.breakPercent[VehicleDisplayRotation1.targetDisplayedCar]) / 5 + 1) * 500);
                if (this.speedSelected >= this.speedMaximum[VehicleDisplayRotation1.targetDisplayedCar])
                    VehicleDisplayRotation1.upgradePrice[1] = -1;
                if (this.handlingSelected >= this.handlingMaximum[VehicleDisplayRotation1.targetDisplayedCar])
                    VehicleDisplayRotation1.upgradePrice[2] = -1;
                if (this.breakSelected >= this.breakMaximum[VehicleDisplayRotation1.targetDisplayedCar])
                    VehicleDisplayRotation1.upgradePrice[3] = -1;
                inset = this.speedBar.pixelInset;
                inset.width = this.speedWidth * this.speedSelected / 100;
                this.speedBar.pixelInset = inset;
                inset = this.handlingBar.pixelInset;
                inset.width = this.handlingWidth * this.handlingSelected / 100;
                this.handlingBar.pixelInset = inset;
                inset = this.breakBar.pixelInset;
                inset.width = this.breakWidth * this.breakSelected / 100;
                this.breakBar.pixelInset = inset;
                this.speedLabel222.setString(string.Format("{0:F0}", this.speedSelected));
                this.handlingLabel222.setString(string.Format("{0:F0}", this.handlingSelected));
                this.updateCash();
                VehicleDisplayRotation1.selectedUpgrade = 0;
                this.hideAlert(2);
            }
            // Any confirmation ends here, even when currentPurchase was 5 and nothing was charged.
            VehicleDisplayRotation1.buyVehicleFlag = 0;
        }
        else if (VehicleDisplayRotation1.buyVehicleFlag == 4)
        {
            // Cancel: hideAlert(1) closes the alert and reverts the colour, tyre and upgrade
            // selections.
            this.hideAlert(1);
            VehicleDisplayRotation1.buyVehicleFlag = 0;
        }
        // Navigation is checked after purchases, and the car-2 lock check runs last so it can
        // override the lock state set by the car switch on the same frame.
        this.checkNavigationButtons();
        this.checkFacebookCar();
    }

    /// <summary>
    /// Car 2 stays locked based on FacebookInterface.isLoggedIn rather than its saved
    /// vehicleStatus. It runs every frame but changes the panels only when the login state and the
    /// lock disagree, and the price label stays hidden in both cases.
    /// </summary>
    public virtual void checkFacebookCar()
    {
        if (VehicleDisplayRotation1.currentlyDisplayedCar == 2)
        {
            print(this.lockGroup.gameObject.active);
            if (!FacebookInterface.isLoggedIn && !this.lockGroup.gameObject.active)
            {
                VehicleDisplayRotation1.showingFeatures = false;
                Vector3 featuresPosition = this.featuresGroup.position;
                featuresPosition.y = -1000;
                this.featuresGroup.position = featuresPosition;
                VehicleDisplayRotation1.featuresVisible = false;
                this.lockGroup.gameObject.active = true;
                this.vehiclePriceLabel.setActive(false);
            }
            else if (FacebookInterface.isLoggedIn && this.lockGroup.gameObject.active)
            {
                print("bbbbbbbbbbbbbbbbbbbbbb");
                // Logged in while locked: restores the feature panel and removes the lock.
                Vector3 featuresPosition = this.featuresGroup.position;
                featuresPosition.y = 0;
                this.featuresGroup.position = featuresPosition;
                VehicleDisplayRotation1.featuresVisible = true;
                this.lockGroup.gameObject.active = false;
                this.vehiclePriceLabel.setActive(false);
                VehicleDisplayRotation1.showingFeatures = true;
            }
        }
    }

    /// <summary>
    /// Called by iTween when the closing frame tween ends. It loads the scene that navigateBackUp
    /// names and resets the code to 0.
    /// </summary>
    public virtual void navigatenow()
    {
        if (VehicleDisplayRotation1.navigateBackUp == 1)
        {
            Application.LoadLevel("Menu");
            VehicleDisplayRotation1.navigateBackUp = 0;
        }
        if (VehicleDisplayRotation1.navigateBackUp == 2)
        {
            Application.LoadLevel("ThemeSelection");
            VehicleDisplayRotation1.navigateBackUp = 0;
        }
        // Codes other than 1 to 3 load nothing.
        if (VehicleDisplayRotation1.navigateBackUp != 3)
            return;
        Application.LoadLevel("Shop");
        VehicleDisplayRotation1.navigateBackUp = 0;
    }

    /// <summary>
    /// Starts a navigation: the request moves into navigateBackUp and is cleared, so the tween
    /// below starts only once per request.
    /// </summary>
    public virtual void checkNavigationButtons()
    {
        if (VehicleDisplayRotation1.navigate == 0)
            return;
        VehicleDisplayRotation1.navigateBackUp = VehicleDisplayRotation1.navigate;
        VehicleDisplayRotation1.navigate = 0;
        this.GetComponent<AudioSource>().PlayOneShot(this.closeSound);
        // Slides both frames to x 0 over 0.3 s. Only frameRight's tween calls navigatenow when it
        // completes, so the scene load waits for the closing animation.
        iTween.MoveTo(this.frameRight.gameObject, iTween.Hash("position", new Vector3(0, this.frameRight.pixelInset.y, 10), "easetype", iTween.EaseType.easeInSine, "time", 0.3f, "oncompletetarget", this.gameObject, "oncomplete", "navigatenow"));
        iTween.MoveTo(this.frameLeft.gameObject, iTween.Hash("position", new Vector3(0, this.frameRight.pixelInset.y, 10), "easetype", iTween.EaseType.easeInSine, "time", 0.3f));
    }

    /// <summary>
    /// Plays the cash sound and syncs the cached cash and its label with PlayerPrefs; call it after
    /// any write to availableCash.
    /// </summary>
    public virtual void updateCash()
    {
        this.GetComponent<AudioSource>().PlayOneShot(this.cashSound);
        this.availableCash = PlayerPrefs.GetInt("availableCash", 0);
        this.cashLabel.setString(string.Format("{0:F0}", this.availableCash));
    }

    /// <summary>
    /// Opens the confirmation alert for a purchase type and records it in currentPurchase for the
    /// later buyVehicleFlag 3 step. It sets StaticAlertGUI.currentAlert (1 to 6) to tell that
    /// script what is shown. Type 5 opens nothing.
    /// </summary>
    public virtual void showAlert(int number)
    {
        this.currentPurchase = number;
        if (number == 1)
        {
            this.alertLabel.setString(string.Format("{0:F0}", this.vehiclePrice[VehicleDisplayRotation1.currentlyDisplayedCar]));
            this.alertLabel.setActive(true);
            this.alertGroup.gameObject.active = true;
            this.buyButton.enabled = true;
            this.getcoinsButton.enabled = false;
            StaticAlertGUI.currentAlert = 1;
        }
        if (number == 2)
        {
            this.alertLabel.setString(string.Format("{0:F0}", VehicleDisplayRotation1.paintPrice[VehicleDisplayRotation1.selectedColour]));
            this.alertLabel.setActive(true);
            this.alertGroup.gameObject.active = true;
            this.buyButton.enabled = true;
            this.getcoinsButton.enabled = false;
            StaticAlertGUI.currentAlert = 2;
        }
        if (number == 3)
        {
            this.alertLabel.setString(string.Format("{0:F0}", VehicleDisplayRotation1.tyrePrice[VehicleDisplayRotation1.selectedTyre]));
            this.alertLabel.setActive(true);
            this.alertGroup.gameObject.active = true;
            this.buyButton.enabled = true;
            this.getcoinsButton.enabled = false;
            StaticAlertGUI.currentAlert = 3;
        }
        // The upgrade alert's StaticAlertGUI code is 4, 5 or 6 for speed, handling or break.
        if (number == 4)
        {
            this.alertGroup.gameObject.active = true;
            this.buyButton.enabled = true;
            this.getcoinsButton.enabled = false;
            if (VehicleDisplayRotation1.selectedUpgrade == 1)
            {
                this.alertLabel.setString(string.Format("{0:F0}", VehicleDisplayRotation1.upgradePrice[VehicleDisplayRotation1.selectedUpgrade]));
                StaticAlertGUI.currentAlert = 4;
            }
            else if (VehicleDisplayRotation1.selectedUpgrade == 2)
            {
                this.alertLabel.setString(string.Format("{0:F0}", VehicleDisplayRotation1.upgradePrice[VehicleDisplayRotation1.selectedUpgrade]));
                StaticAlertGUI.currentAlert = 5;
            }
            else if (VehicleDisplayRotation1.selectedUpgrade == 3)
            {
                this.alertLabel.setString(string.Format("{0:F0}", VehicleDisplayRotation1.upgradePrice[VehicleDisplayRotation1.selectedUpgrade]));
                StaticAlertGUI.currentAlert = 6;
            }
            this.alertLabel.setActive(true);
        }
        // Type 5 (not enough cash) reverts the picks to the applied colour and tyre and clears the
        // upgrade, so the Update checks stop firing, then plays a tick sound.
        if (number != 5)
            return;
        VehicleDisplayRotation1.selectedColour = this.currentColour;
        VehicleDisplayRotation1.selectedTyre = this.currentTyre;
        VehicleDisplayRotation1.selectedUpgrade = 0;
        this.GetComponent<AudioSource>().PlayOneShot(this.tickSound);
    }

    /// <summary>
    /// 1 is a cancel: it closes the alert and reverts the picks to what is applied. 2 only closes
    /// the alert after a purchase, leaving the new pick in place for Update to apply.
    /// </summary>
    public virtual void hideAlert(int number)
    {
        if (number == 1)
        {
            this.alertGroup.gameObject.active = false;
            this.alertLabel.setActive(false);
            VehicleDisplayRotation1.selectedColour = this.currentColour;
            VehicleDisplayRotation1.selectedTyre = this.currentTyre;
            VehicleDisplayRotation1.selectedUpgrade = 0;
        }
        if (number != 2)
            return;
        this.alertGroup.gameObject.active = false;
        this.alertLabel.setActive(false);
    }

    /// <summary>
    /// Coroutine that eases a GUITexture's inset toward endpos over successive frames.
    /// </summary>
    public virtual IEnumerator SmoothMoveImage(GUITexture image, Vector2 endpos, float seconds)
    {
        float t = 0;
        // The step duration starts at half the given time and grows each frame by orgSeconds /
        // 29.5, so t advances more slowly as the move goes on.
        seconds /= 2;
        float orgSeconds = seconds;
        float diff = Time.time;
        Vector2 newpos;
        newpos = new Vector2();
        // Ends once t passes 1; at that point SmoothStep returns 1 and the inset is placed exactly
        // at endpos.
        while (t <= 1.0f)
        {
            t += Time.deltaTime / seconds;
            seconds += orgSeconds/29.5f;
            // Lerps from the current inset rather than a fixed start, so each frame covers a
            // fraction of the remaining distance.
            newpos = Vector2.Lerp(new Vector2(image.GetComponent<GUITexture>().pixelInset.x,
                                             image.GetComponent<GUITexture>().pixelInset.y), endpos, Mathf.SmoothStep(0.0f, 1.0f, t));
            Rect inset = image.GetComponent<GUITexture>().pixelInset;
            inset.x = newpos.x;
            image.GetComponent<GUITexture>().pixelInset = inset;
            inset = image.GetComponent<GUITexture>().pixelInset;
            inset.y = newpos.y;
            image.GetComponent<GUITexture>().pixelInset = inset;
            yield return null;
        }
    }

    /// <summary>
    /// Records where a press on this object's collider began, so the first drag step is measured
    /// from it.
    /// </summary>
    public virtual void OnMouseDown()
    {
        Vector3 mousePos = new Vector2(Input.mousePosition.x,
                                      Input.mousePosition.y);
        this.prevPoint = mousePos;
    }

    public virtual void OnMouseDrag()
    {
        Vector3 mousePos = new Vector2(Input.mousePosition.x,
                                      Input.mousePosition.y);
        // Horizontal movement divided by 5 gives degrees, clamped to ±5 per event. Dragging 40
        // pixels right gives -8, which is clamped to -5.
        this.speed = (prevPoint.x - mousePos.x) / 5f;
        if (this.speed > 5)
            this.speed = 5;
        if (this.speed < -5)
            this.speed = -5;
        // Spins the model about its own Y axis by the clamped step.
        this.transform.Rotate(0, this.speed, 0);
        // Vertical drag moves SmoothFollowCopy.zCor by 1/20 of the pixel change; dragging up 40
        // pixels adds 2.
        SmoothFollowCopy.zCor -= (prevPoint.y - mousePos.y)/20f;
        this.prevPoint = mousePos;
    }

    public virtual void Main()
    {
    }
}
