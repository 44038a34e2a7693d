/*
 * Drives the level-select map. On start it paints each Level<i> object with a check or lock
 * texture from DbController.levelStatus. While enabled, it turns Gesture touch and mouse presses
 * into a raycast from camera1. Tapping an unlocked level stores its index in levelStat and opens
 * the play pop-up with that level's score and stars. The play button then runs Load with that
 * index, and back returns to Home.
 */
using UnityEngine;
using System.Collections;

public class MapController : MonoBehaviour 
{
	public GameObject level0, level1, level2, level3, back,
	loading, transisi, bg1, bg2, bg3, bg4, popUpPlay, transisiPopUp,
	playBtn;
	public exSpriteFont scoreText, levelText;
	public Texture statCheck,statLock;
	public Texture darkStar, lightStar;

	public Camera camera1;

	public int levelStat;

	/* Status 
	 * 0 = locked
	 * 1 = unlocked
	*/

	// Use this for initialization
	void Start () 
	{
		// Each index i needs a scene object named "Level"+i, e.g. Level0 for index 0. A status of
		// 1 gets the check texture and any other value gets the lock texture.
		for(int i = 0; i < DbController.levelStatus.Length; i++)
		{
			GameObject level = GameObject.Find("Level"+i);
			if(DbController.levelStatus[i] == 1)
			{
				level.renderer.material.mainTexture = statCheck;
			}
			else
			{
				level.renderer.material.mainTexture = statLock;
			}
		}

		// Turns the transition object on here; Load later plays its animation before the scene
		// change.
		transisi.SetActive(true);
	}

	IEnumerator Level()
	{
		yield return new WaitForSeconds(2f);
		level0.SetActive(true);
	}
	
	/// <summary>
	/// Gesture's events are static, so handlers are added here and removed in OnDisable to stop a
	/// disabled map from still reacting to presses.
	/// </summary>
	void OnEnable () 
	{
		Gesture.onTouchDownE += OnTouchDownE;
		Gesture.onMouse1DownE += OnMouse1DownE;
	}

	void OnDisable () 
	{
		Gesture.onTouchDownE -= OnTouchDownE;
		Gesture.onMouse1DownE -= OnMouse1DownE;
	}

	void OnTouchDownE (Vector2 pos) 
	{
		Down(pos);
	}

	void OnMouse1DownE (Vector2 pos) 
	{
		Down(pos);
	}

	void Down(Vector2 pos)
	{
		// Casts from the pressed screen point up to 1000 units. Only the nearest collider hit is
		// compared against each button below.
		Ray ray = camera1.ScreenPointToRay(pos);
		RaycastHit hit;
		
		if(Physics.Raycast(ray, out hit, 1000))
		{
			// These are separate ifs rather than else-if, but they all compare the same hit. A
			// level tap only records the index, and CheckLevelAvaibality opens the pop-up only for
			// an unlocked level.
			if(hit.collider.transform == level0.collider.transform)
			{
				AudioController.Instance.ClickButton();
				levelStat = 0;
				CheckLevelAvaibality();
			}

			if(hit.collider.transform == level1.collider.transform)
			{
				AudioController.Instance.ClickButton();
				levelStat = 1;
				CheckLevelAvaibality();
			}

			if(hit.collider.transform == level2.collider.transform)
			{
				AudioController.Instance.ClickButton();
				levelStat = 2;
				CheckLevelAvaibality();
			}

			if(hit.collider.transform == level3.collider.transform)
			{
				AudioController.Instance.ClickButton();
				levelStat = 3;
				CheckLevelAvaibality();
			}

			if(hit.collider.transform == back.collider.transform)
			{
				AudioController.Instance.BackButton();
				StartCoroutine("Back");
			}

			// Hides the pop-up and starts Load with whatever index the last level tap left in
			// levelStat.
			if(hit.collider.transform == playBtn.collider.transform)
			{
				AudioController.Instance.ClickButton();
				popUpPlay.SetActive(false);
				StartCoroutine("Load", levelStat);
			}

			// Tapping the transisiPopUp collider closes the pop-up without loading anything.
			if(hit.collider.transform == transisiPopUp.collider.transform)
			{
				AudioController.Instance.BackButton();
				popUpPlay.SetActive(false);
			}
		}
	}

	/// <summary>
	/// A level whose status is not 1 does nothing. An unlocked level shows a 1-based label (index 2
	/// gives "Level 3"), its stored score and its stars, then plays the animation on the PopUp
	/// child.
	/// </summary>
	void CheckLevelAvaibality()
	{
		if(DbController.levelStatus[levelStat] == 1)
		{
			popUpPlay.SetActive(true);
			levelText.text = "Level "+(levelStat+1);
			scoreText.text = "Score : "+DbController.levelScore[levelStat];
			CheckStars();
			popUpPlay.transform.FindChild("PopUp").transform.animation.Play();
		}
	}

	/// <summary>
	/// Lights Star1 to StarN for the count N in DbController.levelStar[levelStat] and darkens the
	/// rest, finding each star by name. For example, 2 lights Star1 and Star2 and darkens Star3,
	/// while 0 darkens all three.
	/// </summary>
	public void CheckStars()
	{
		Debug.Log("Level "+(levelStat+1)+" bintang "+DbController.levelStar[levelStat]);
		
		if(DbController.levelStar[levelStat] == 3)
		{
			Debug.Log(":D");
			for(int stars = 0; stars < DbController.levelStar[levelStat]; stars ++)
			{
				GameObject newStar = GameObject.Find("Star"+(stars+1));
				newStar.renderer.material.mainTexture = lightStar;
			}
		}
		else if(DbController.levelStar[levelStat] > 0 && DbController.levelStar[levelStat] < 3)
		{
			for(int stars = 0; stars < DbController.levelStar[levelStat]; stars ++)
			{
				GameObject newStar = GameObject.Find("Star"+(stars+1));
				newStar.renderer.material.mainTexture = lightStar;
				// This inner loop repeats on each pass of the outer loop, darkening Star3 down to
				// Star(N+1) each time. For N = 1 it darkens Star3 and Star2.
				for(int unlit = 3; unlit > DbController.levelStar[levelStat]; unlit --)
				{
					newStar = GameObject.Find("Star"+(unlit));
					newStar.renderer.material.mainTexture = darkStar;
				}
			}

		}
		else
		{
			for(int stars = 3; stars > DbController.levelStar[levelStat]; stars --)
			{
				GameObject newStar = GameObject.Find("Star"+(stars));
				newStar.renderer.material.mainTexture = darkStar;
			}
		}
	}
	
	/// <summary>
	/// Stores the chosen level in DbController.currentLevel and shows loading with the background
	/// for index 0 to 3. It then writes the score and level text and, after 3 seconds, loads the
	/// scene named "Level"+i, e.g. Level2 for index 2.
	/// </summary>
	IEnumerator Load(int i)
	{
		DbController.currentLevel = i;
		int historyScore = DbController.levelScore[i];
		Debug.Log(historyScore);
		transisi.transform.animation.Play();
		loading.SetActive(true);
		
		if(i == 0)
		{
			bg1.SetActive(true);
		}
		else if(i == 1)
		{
			bg2.SetActive(true);
		}
		else if(i == 2)
		{
			bg3.SetActive(true);
		}
		else if(i == 3)
		{
			bg4.SetActive(true);
		}

		scoreText.text = "Score: "+historyScore;
		levelText.text = "Level "+(i+1);
				
		yield return new WaitForSeconds(3f);
		Application.LoadLevel("Level"+i);
	}
	
	IEnumerator Back()
	{
		// Shrinks the back button from 0.001 to 0.0009 for 0.2 s as press feedback, so Home loads
		// about 0.4 s after the tap.
		back.transform.localScale = new Vector3(0.0009f, 0.0009f, 0.0009f);
		yield return new WaitForSeconds(0.2f);
		back.transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);
		yield return new WaitForSeconds(0.2f);
		Application.LoadLevel("Home");
	}
}
