/*
 * Plays one looping background clip on a single persistent object, driven by static flags: other
 * scripts set targetMusicFlag, as MainMenu does with "menu", and Update starts or stops playback
 * when it differs from currentMusicFlag, provided isMusicOn is 1.
 */
using UnityEngine;

public class MusicPlayingScipt: MonoBehaviour {
	public AudioClip bgMusic;
	
	AudioSource backgroungMusic;
	public static string currentMusicFlag;
	public static string targetMusicFlag;
	public static int isMusicOn;
	public static bool isCreated;
	
	public void Awake () 
	{                   //willl cross the transition from scene to scene
		DontDestroyOnLoad(transform.gameObject);		
		
		if(isCreated==true)
			Destroy(transform.gameObject);
		
		isCreated = true;
	} 
	
	public void Start ()
	{
		// isMusicOn is read from option3 only here; 1 means on and 2 means off.
		isMusicOn = PlayerPrefs.GetInt ("option3");		
		backgroungMusic = (AudioSource) gameObject.AddComponent(typeof(AudioSource));
		backgroungMusic.loop = true;
		backgroungMusic.playOnAwake = true;
		backgroungMusic.clip = bgMusic;
		backgroungMusic.volume = 0.7f;
		backgroungMusic.pitch = 1;
		backgroungMusic.rolloffMode = AudioRolloffMode.Linear;
	}
	
	public void Update ()
	{
		if(isMusicOn == 1 && (currentMusicFlag != targetMusicFlag))
		{
			// Only "menu" and "game" change playback; any other value is just recorded.
			if(targetMusicFlag=="menu") backgroungMusic.Play();
			if(targetMusicFlag=="game") backgroungMusic.Stop();
			currentMusicFlag = targetMusicFlag;
		}
		
		if(isMusicOn == 2 && (backgroungMusic.isPlaying==true))
		{
			backgroungMusic.Stop();
			// Clearing the flag means that once music is on again, a target of "menu" differs and
			// restarts playback.
			currentMusicFlag = string.Empty;
		}
	} // ENDS UPDATE FUNCTION	
	
	public void Main () {}
}
