/*
 * Keeps one persistent instance that picks, for the saved language index, one texture from each of
 * 47 per-button arrays into the shared finalButtonTextures table, which other scripts can read by
 * slot number. Awake on the first instance builds the table and then drops indices 0 to 7 of every
 * array; any later instance destroys itself. When targetLanguage is set to an index that differs
 * from currentLanguage, Update saves it, destroys this instance, clears isCreated and sets
 * MainMenu.navigate to 3, which MainMenu turns into a load of the Menu scene, so a Language object
 * loaded afterwards rebuilds the table for the new index.
 */
using UnityEngine;

public class Language: MonoBehaviour {
	/// <summary>
	/// currentLanguage is the index the table was built for and targetLanguage the requested one;
	/// Update acts on the first frame they differ.
	/// </summary>
	public static int currentLanguage;
	public static int targetLanguage;
	/// <summary>
	/// Static so it survives scene loads and lets an instance that arrives with a later scene see
	/// that one already exists.
	/// </summary>
	public static bool isCreated;
	public Texture2D[] _00_Language;
	public Texture2D[] _01_Play;
	public Texture2D[] _02_Options;
	public Texture2D[] _03_Highscore;
	public Texture2D[] _04_Tilt;
	public Texture2D[] _05_Auto;
	public Texture2D[] _06_Manual;
	public Texture2D[] _07_Touch;
	public Texture2D[] _08_Back;
	public Texture2D[] _09_Menu;
	public Texture2D[] _10_Paint;
	public Texture2D[] _11_Tyres;
	public Texture2D[] _12_Upgrade;
	public Texture2D[] _13_Speed;
	public Texture2D[] _14_Handling;
	public Texture2D[] _15_Braking;
	public Texture2D[] _16_Buy;
	public Texture2D[] _17_Cancel;
	public Texture2D[] _18_Getcoins;
	public Texture2D[] _19_Mainmenu;
	public Texture2D[] _20_Garage;
	public Texture2D[] _21_Playagain;
	public Texture2D[] _22_Restart;
	public Texture2D[] _23_Resume;
	public Texture2D[] _24_On;
	public Texture2D[] _25_Off;
	public Texture2D[] _26_PlayNext;
	public Texture2D[] _27_Ok;
	public Texture2D[] _28_LabelsBg;
	public Texture2D[] _29_YourScore;
	public Texture2D[] _30_TotalDistance;
	public Texture2D[] _31_KeepAbove100;
	public Texture2D[] _32_CloseOvertakes;
	public Texture2D[] _33_TotalCash;
	public Texture2D[] _34_UnlockCar;
	public Texture2D[] _35_UnlockPaint;
	public Texture2D[] _36_UnlockTyre;
	public Texture2D[] _37_UnlockSpeed;
	public Texture2D[] _38_UnlockHandle;
	public Texture2D[] _39_UnlockBraking;
	public Texture2D[] _40_UnlockTheme;
	public Texture2D[] _41_UnlockCash;
	public Texture2D[] _42_UpgradeBars;
	public Texture2D[] _43_OptionScreen;
	public Texture2D[] _44_BestScore;
	public Texture2D[] _45_PlayHeart;
	public Texture2D[] _46_UnlockAll;
	/// <summary>
	/// Set to 46 in Awake, which is the highest filled slot rather than the number of filled slots
	/// (47).
	/// </summary>
	public static int buttonsCount;
	private int languagesCount;
	private int selectedLanguage;
	/// <summary>
	/// Sized buttonsCount+5 = 51; slots 0 to 46 are filled in Awake and slots 47 to 50 stay null.
	/// </summary>
	public static Texture2D[] finalButtonTextures;
	public void Awake () 
	{
		// Runs before the duplicate check, so the first instance persists and a duplicate is
		// destroyed just below.
		DontDestroyOnLoad(transform.gameObject);
		buttonsCount = 46;
		// Defaults to 0 when nothing is saved; MainMenu's first-run setup stores 0 to 7 here. The
		// value must be a valid index into every texture array below.
		selectedLanguage = PlayerPrefs.GetInt("mylanguage", 0);
		// Both fields are reset to the saved value on every Awake, including a duplicate's, so no
		// change is pending after a scene load.
		currentLanguage = selectedLanguage;
		targetLanguage = selectedLanguage;
		
		if(isCreated==true)
			Destroy(transform.gameObject);
		else
		{
			isCreated = true;
			// The table is only rebuilt once isCreated is false again, which Update arranges on a
			// language change.
			finalButtonTextures = new Texture2D[buttonsCount+5];
			
			// Slot i takes the selectedLanguage entry of the array whose prefix is i, so this
			// order is the lookup contract for callers, e.g. language 2 puts _01_Play[2] in slot
			// 1.
			finalButtonTextures[0] = _00_Language[selectedLanguage];
			finalButtonTextures[1] = _01_Play[selectedLanguage];
			finalButtonTextures[2] = _02_Options[selectedLanguage];
			finalButtonTextures[3] = _03_Highscore[selectedLanguage];
			finalButtonTextures[4] = _04_Tilt[selectedLanguage];
			finalButtonTextures[5] = _05_Auto[selectedLanguage];
			finalButtonTextures[6] = _06_Manual[selectedLanguage];
			finalButtonTextures[7] = _07_Touch[selectedLanguage];
			finalButtonTextures[8] = _08_Back[selectedLanguage];
			finalButtonTextures[9] = _09_Menu[selectedLanguage];
			finalButtonTextures[10] = _10_Paint[selectedLanguage];
			finalButtonTextures[11] = _11_Tyres[selectedLanguage];
			finalButtonTextures[12] = _12_Upgrade[selectedLanguage];
			finalButtonTextures[13] = _13_Speed[selectedLanguage];
			finalButtonTextures[14] = _14_Handling[selectedLanguage];
			finalButtonTextures[15] = _15_Braking[selectedLanguage];
			finalButtonTextures[16] = _16_Buy[selectedLanguage];
			finalButtonTextures[17] = _17_Cancel[selectedLanguage];
			finalButtonTextures[18] = _18_Getcoins[selectedLanguage];
			finalButtonTextures[19] = _19_Mainmenu[selectedLanguage];
			finalButtonTextures[20] = _20_Garage[selectedLanguage];
			finalButtonTextures[21] = _21_Playagain[selectedLanguage];
			finalButtonTextures[22] = _22_Restart[selectedLanguage];
			finalButtonTextures[23] = _23_Resume[selectedLanguage];
			finalButtonTextures[24] = _24_On[selectedLanguage];
			finalButtonTextures[25] = _25_Off[selectedLanguage];
			finalButtonTextures[26] = _26_PlayNext[selectedLanguage];
			finalButtonTextures[27] = _27_Ok[selectedLanguage];
			finalButtonTextures[28] = _28_LabelsBg[selectedLanguage];
			finalButtonTextures[29] = _29_YourScore[selectedLanguage];
			finalButtonTextures[30] = _30_TotalDistance[selectedLanguage];
			finalButtonTextures[31] = _31_KeepAbove100[selectedLanguage];
			finalButtonTextures[32] = _32_CloseOvertakes[selectedLanguage];
			finalButtonTextures[33] = _33_TotalCash[selectedLanguage];
			finalButtonTextures[34] = _34_UnlockCar[selectedLanguage];
			finalButtonTextures[35] = _35_UnlockPaint[selectedLanguage];
			finalButtonTextures[36] = _36_UnlockTyre[selectedLanguage];
			finalButtonTextures[37] = _37_UnlockSpeed[selectedLanguage];
			finalButtonTextures[38] = _38_UnlockHandle[selectedLanguage];
			finalButtonTextures[39] = _39_UnlockBraking[selectedLanguage];
			finalButtonTextures[40] = _40_UnlockTheme[selectedLanguage];
			finalButtonTextures[41] = _41_UnlockCash[selectedLanguage];
			finalButtonTextures[42] = _42_UpgradeBars[selectedLanguage];
			finalButtonTextures[43] = _43_OptionScreen[selectedLanguage];
			finalButtonTextures[44] = _44_BestScore[selectedLanguage];
			finalButtonTextures[45] = _45_PlayHeart[selectedLanguage];
			finalButtonTextures[46] = _46_UnlockAll[selectedLanguage];
			
			// Clears indices 0 to 7 of every array, the selected one included; the chosen textures
			// stay referenced through finalButtonTextures. Each array needs at least 8 entries, or
			// indexing throws IndexOutOfRangeException.
			for(int i=0; i<=7; i++)
			{
				_00_Language[i] = null;
				_01_Play[i] = null;
				_02_Options[i] = null;
				_03_Highscore[i] = null;
				_04_Tilt[i] = null;
				_05_Auto[i] = null;
				_06_Manual[i] = null;
				_07_Touch[i] = null;
				_08_Back[i] = null;
				_09_Menu[i] = null;
				_10_Paint[i] = null;
				_11_Tyres[i] = null;
				_12_Upgrade[i] = null;
				_13_Speed[i] = null;
				_14_Handling[i] = null;
				_15_Braking[i] = null;
				_16_Buy[i] = null;
				_17_Cancel[i] = null;
				_18_Getcoins[i] = null;
				_19_Mainmenu[i] = null;
				_20_Garage[i] = null;
				_21_Playagain[i] = null;
				_22_Restart[i] = null;
				_23_Resume[i] = null;
				_24_On[i] = null;
				_25_Off[i] = null;
				_26_PlayNext[i] = null;
				_27_Ok[i] = null;
				_28_LabelsBg[i] = null;
				_29_YourScore[i] = null;
				_30_TotalDistance[i] = null;
				_31_KeepAbove100[i] = null;
				_32_CloseOvertakes[i] = null;
				_33_TotalCash[i] = null;
				_34_UnlockCar[i] = null;
				_35_UnlockPaint[i] = null;
				_36_UnlockTyre[i] = null;
				_37_UnlockSpeed[i] = null;
				_38_UnlockHandle[i] = null;
				_39_UnlockBraking[i] = null;
				_40_UnlockTheme[i] = null;
				_41_UnlockCash[i] = null;
				_42_UpgradeBars[i] = null;
				_43_OptionScreen[i] = null;
				_44_BestScore[i] = null;
				_45_PlayHeart[i] = null;
				_46_UnlockAll[i] = null;
			}
		}
	}
	
	public void Start ()
	{
		
	}
	
	public void Update ()
	{
		// Example: targetLanguage set to 2 while currentLanguage is 0 triggers this once, because
		// currentLanguage is made equal below.
		if(currentLanguage!=targetLanguage)
		{
			// Destroy takes effect at the end of the frame, so the lines after it still run.
			Destroy(transform.gameObject);
			// Lets the next instance's Awake build the table instead of destroying itself.
			isCreated = false;
			PlayerPrefs.SetInt("mylanguage", targetLanguage);
			currentLanguage = targetLanguage;
			// MainMenu maps 3 to loading the Menu scene after its closing frame tween.
			MainMenu.navigate=3;
		}
	}
	
	public void Main () {}
}
