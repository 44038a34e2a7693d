/*
 * Loads and saves per-level progress through PlayerPrefs. The static arrays hold status, best
 * score and stars for four levels, and other scripts read and write them directly. Only the first
 * instance survives scene loads. On the very first run it writes defaults with only level one
 * unlocked; on later runs it reloads the saved values.
 */
using UnityEngine;

public class DbController : MonoBehaviour {
	public static DbController Instance;

	private static DbController cek = null;
	/// <summary>
	/// Index into the three level arrays, so it runs from 0 to 3.
	/// </summary>
	public static int currentLevel = 0;
	public static int[] levelScore = new int[4];
	public static int[] levelStar = new int[4];
	/// <summary>
	/// A value of 1 means the level is unlocked.
	/// </summary>
	public static int[] levelStatus = new int[4];
	public static int tutorial = 0;
	private int playing;

	public static DbController Cek{get{ return cek;}}

	// Use this for initialization
	void Awake () {
		// A duplicate, such as one in a reloaded scene, is destroyed before it can reload or reset
		// progress.
		if(cek != null && cek != this) 
		{
			Destroy(this.gameObject) ;
			return;
		} 
		else 
		{
			cek = this;
			Instance = this;
		}
		DontDestroyOnLoad(this.gameObject);
	}

	void Start(){
		// The "playing" key is written only in the else branch below, so its presence marks that
		// defaults were already saved.
		if(PlayerPrefs.HasKey("playing")){
			playing = PlayerPrefs.GetInt("playing");
			// Saved keys are numbered from 1 while the arrays start at 0, so levelStatus1 fills
			// index 0.
			levelStatus[0] = PlayerPrefs.GetInt("levelStatus1");
			levelStatus[1] = PlayerPrefs.GetInt("levelStatus2");
			levelStatus[2] = PlayerPrefs.GetInt("levelStatus3");
			levelStatus[3] = PlayerPrefs.GetInt("levelStatus4");
			levelScore[0] = PlayerPrefs.GetInt("levelScore1");
			levelScore[1] = PlayerPrefs.GetInt("levelScore2");
			levelScore[2] = PlayerPrefs.GetInt("levelScore3");
			levelScore[3] = PlayerPrefs.GetInt("levelScore4");
			levelStar[0] = PlayerPrefs.GetInt("levelStar1");
			levelStar[1] = PlayerPrefs.GetInt("levelStar2");
			levelStar[2] = PlayerPrefs.GetInt("levelStar3");
			levelStar[3] = PlayerPrefs.GetInt("levelStar4");
			tutorial = PlayerPrefs.GetInt("tutorial");
		}else{
			// On first launch only level one is unlocked, and every score and star count starts at
			// zero.
			levelStatus[0] = 1;
			levelStatus[1] = 0;
			levelStatus[2] = 0;
			levelStatus[3] = 0;
			levelScore[0] = 0;
			levelScore[1] = 0;
			levelScore[2] = 0;
			levelScore[3] = 0;
			levelStar[0] = 0;
			levelStar[1] = 0;
			levelStar[2] = 0;
			levelStar[3] = 0;
			PlayerPrefs.SetInt("levelStatus1", 1);
			PlayerPrefs.SetInt("levelStatus2", 0);
			PlayerPrefs.SetInt("levelStatus3", 0);
			PlayerPrefs.SetInt("levelStatus4", 0);
			PlayerPrefs.SetInt("levelScore1", 0);
			PlayerPrefs.SetInt("levelScore2", 0);
			PlayerPrefs.SetInt("levelScore3", 0);
			PlayerPrefs.SetInt("levelScore4", 0);
			PlayerPrefs.SetInt("levelStar1", 0);
			PlayerPrefs.SetInt("levelStar2", 0);
			PlayerPrefs.SetInt("levelStar3", 0);
			PlayerPrefs.SetInt("levelStar4", 0);
			// Writing this key last makes later launches take the loading branch above.
			PlayerPrefs.SetInt("playing", 1);
			PlayerPrefs.SetInt("tutorial", 0);
			PlayerPrefs.Save();
		}
	}
}
