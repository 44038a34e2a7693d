/*
 * Runs a level's HUD and flow. A four-second countdown comes first. Then, each frame, the time
 * line shrinks and moves the Moko marker, the bonus gauge grants a fireball whenever it fills, and
 * the stopwatch and heart icons update. At the finish line it shows the score popup and saves
 * results. Other controllers read play and PlayerController's pause flag to decide whether to
 * move. Touch and mouse presses go through Down, which raycasts against the back, pause, resume
 * and home buttons.
 */
using UnityEngine;
using System.Collections;	

public class GUIController : MonoBehaviour {
	public static GUIController instance;
	
	public GameObject heart1, heart2, heart3, 
			   line, gaugeBurger, moko, countdownMask, popUpScore, popUpDead, back1, back2, pauseBtn, pauseBox, resume, home;
	public TextMesh stopwatch, bonus, bonusGB, countdownText;
	public exSpriteFont score;
	public AudioSource BGM;
	public Texture lightStar;
	public Camera camera1;

	public string time;
	/// <summary>
	/// gameTime is the target level length in seconds; it sets how fast the time line drains and is
	/// compared with elapsed time when scoring.
	/// </summary>
	public float gameTime, playerSpeed, bonusGauge, selisihWaktu, selisihScore, totalScore, playerScore;
	public int bonusCount, kebal, fireBall, bintangScore, jumlahFood, foodScore, heartScore, timeScore;
	/// <summary>
	/// play is true only while running; finish turns on when the time line empties; end makes the
	/// finish block run once.
	/// </summary>
	public bool play,finish,end;
	
	private Transform lineTransform, gaugeBurgerTransform, mokoTransform;
	private float seconds, lineScale, lineBurgerScale, lineTime,mokoPos,countdown;
	private int minutes;

	// Use this for initialization
	void Start () {
		// Music stays inactive until the countdown passes four seconds.
		BGM.gameObject.SetActive(false);
		kebal = 0;
		instance = this;
		end = false;
		// FoodCount must run before ProcessMaxScore, which multiplies jumlahFood into the maximum
		// score.
		FoodCount();

		gaugeBurgerTransform = gaugeBurger.transform;
		lineTransform = line.transform;
		mokoTransform = moko.transform;
		fireBall = 0;

		lineScale = 1;
		lineTime = 0;
		playerSpeed = 9.4f;
		seconds = 0;
		minutes = 0;
		
		bonus.text = "" + bonusCount;
		countdown = 0;
		countdownText.text = "";
		
		play = false;
		finish = false;

		// This reads PlayerController.instance.heart, so the player's instance must already be set
		// when this Start runs.
		ProcessMaxScore();

		// The coroutine plays a tick at one, two and three seconds, alongside the countdown text
		// drawn in Update.
		StartCoroutine("CountDown");
	}

	void OnEnable(){
		// Handlers are added here and removed in OnDisable, so a disabled controller no longer
		// receives presses.
		Gesture.onTouchDownE += OnTouchDownE;
		Gesture.onMouse1DownE += OnMouse1DownE;
	}

	void OnDisable(){
		Gesture.onTouchDownE -= OnTouchDownE;
		Gesture.onMouse1DownE -= OnMouse1DownE;
	}

	// Update is called once per tim
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.Quit();
		}
		if (play && !finish) {
			// While paused, the line, gauge and stopwatch freeze, but the heart icons below still
			// refresh.
			if (!PlayerController.instance.pause) {
				// Count down for time line
				if (lineTransform.localScale.x > 0) {
					// Scaling line gauge as the player's movement
					lineScale = Time.deltaTime * playerSpeed / (gameTime*10);
					// From a scale of 1 the line empties after gameTime*10/playerSpeed seconds;
					// for example, gameTime 30 at 9.4 takes about 31.9 s.
					lineTransform.localScale -= new Vector3 (lineScale, 0, 0);
					lineTime += lineScale;
					// The marker moves linearly from -0.73; once lineTime reaches 1 it sits at
					// 0.77.
					mokoPos = -0.73f + (lineTime * 1.5f);
					mokoTransform.localPosition = new Vector3 (mokoPos, mokoTransform.localPosition.y, mokoTransform.localPosition.z);
				} else if (lineTransform.localScale.x <= 0) {
					// Clearing play and setting finish sends the same frame into the finish block
					// below.
					lineScale = 0;
					play = false;
					finish = true;
				}

				// Scaling bonus gauge
				if (bonusGauge < 25) {
					// Calculate size of bonus gauge
					lineBurgerScale = bonusGauge/25; 
					// Scaling bonus gauge
					gaugeBurgerTransform.localScale = new Vector3 (1, lineBurgerScale, 1);
					// bonusGB is text for how many fire is the player get
					bonusGB.text = "" + fireBall;
				} else {
					// At 25 or more the gauge empties and adds one fireball charge; below that,
					// for example, 12.5 draws it at half height.
					ResetGauge(); 
				}
				
				// Timer
				seconds += Time.deltaTime;
				// Once seconds pass 59, a minute is carried and the leftover fraction kept.
				if ((int)seconds > 59) {
					seconds -= 60f;
					minutes += 1;
				}
				// The four cases pad minutes and seconds to two digits; 1 minute and 5.7 seconds
				// shows "01:05".
				if ((int)seconds < 10 && minutes < 10) {
					time = "0" + minutes + ":0" + (int)seconds;
				}
				
				if ((int)seconds >= 10 && minutes < 10) {
					time = "0" + minutes + ":" + (int)seconds;
				}
				
				if ((int)seconds < 10 && minutes >= 10) {
					time = "" + minutes + ":0" + (int)seconds;
				}
				
				if ((int)seconds >= 10 && minutes >= 10) {
					time = "" + minutes + ":" + (int)seconds;
				}
	
				stopwatch.text = time;	
			}	
	
			// Show hearts as collected
			if (PlayerController.instance.heart == 3) {
				heart1.SetActive (true);
				heart2.SetActive (true);
				heart3.SetActive (true);
			} else if (PlayerController.instance.heart == 2) {
				heart1.SetActive (true);
				heart2.SetActive (true);
				heart3.SetActive (false);
			} else if (PlayerController.instance.heart == 1) {
				heart1.SetActive (true);
				heart2.SetActive (false);
				heart3.SetActive (false);
			} else if (PlayerController.instance.heart == 0) {
				heart1.SetActive (false);
				heart2.SetActive (false);
				heart3.SetActive (false);
			}
		}

		// This is the pre-start phase: nothing moves until countdown passes 4.
		if (!play && !finish && !PlayerController.instance.dead) {
			// Starting of the game. Countdown from 3-0, moko can't run, action can't be taken
			countdown += Time.deltaTime;
			if (countdown >= 1 && countdown <= 4) {
				// 1.0–1.99 s shows "3", 2.x shows "2", 3.x shows "1", and exactly 4.0 shows "0".
				countdownText.text = ""+(4-(int)countdown);
			} 
	
			if (countdown > 4) {
				BGM.gameObject.SetActive (true);
				BGM.Play ();
				play = true;
				PlayerController.instance.transform.FindChild("Moko").transform.animation.Play ("Run");
				countdownText.gameObject.SetActive (false);
				countdownMask.SetActive (false);
			}
		}

		// Guarded by end, so the score is computed and saved once per level.
		if (!play && finish && !end) {
			// Finish line
			BGM.Stop();
			SoundController.instance.Win();
			// This must come before the star loop because it sets bintangScore.
			ProcessPlayerScore();

			countdownMask.SetActive (true);
			popUpScore.SetActive (true);

			for(int i=0; i<bintangScore; i++){
				Debug.Log("aaa");
				// GameObject.Find returns only active objects, so the stars are looked up after
				// popUpScore is activated; each of Star1 to StarN must exist.
				GameObject star = GameObject.Find("Star"+(i+1));
				star.renderer.material.mainTexture = lightStar;
			}

			score.text = "Score: " + playerScore;

			popUpScore.transform.FindChild("PopUp").transform.animation.Play ();
			PlayerController.instance.Finish();
			end = true;
		}
	}

	/// <summary>
	/// Uses scaled time, so the ticks stall if timeScale is zero.
	/// </summary>
	IEnumerator CountDown(){ // Click sound every end of countdown
	   yield return new WaitForSeconds(1);
	   SoundController.instance.Count();					
	   yield return new WaitForSeconds(1);	     
	   SoundController.instance.Count();
	   yield return new WaitForSeconds(1);
	   SoundController.instance.Count();
	}

	public void ResetGauge(){
		bonusGauge = 0;
		lineBurgerScale = 0;
		gaugeBurgerTransform.localScale = new Vector3 (1, lineBurgerScale, 1);
		// Each full gauge grants one fireball charge.
		fireBall += 1;
	}

	public void Dead() { // Dead sound, show popup when died, and Stop bgm
		BGM.Stop();
		SoundController.instance.Lose();
		popUpDead.SetActive(true);
		countdownMask.SetActive (true);
		popUpDead.transform.FindChild("PopUp").transform.animation.Play ();	
	}

	public void SlowDown(){
		// Halving playerSpeed also halves how fast the time line drains and the marker advances.
		playerSpeed = 4.7f;
	}

	public void SpeedUp(){
		playerSpeed = 9.4f;
	}

	void OnTouchDownE(Vector2 pos) {
		Down(pos);
	}
		
	void OnMouse1DownE(Vector2 pos) {
		Down(pos);
	}

	void Down(Vector2 pos){
		Ray ray = camera1.ScreenPointToRay(pos);
		RaycastHit hit;
		
		// Each button is checked separately by comparing the hit collider's transform with that
		// button's collider.
		if (Physics.Raycast(ray, out hit, 1000)) {
			if(hit.collider.transform == back1.collider.transform){
				AudioController.Instance.BackButton();
				StartCoroutine("Click", "back1");
			}

			if(hit.collider.transform == back2.collider.transform){
				AudioController.Instance.BackButton();
				StartCoroutine("Click", "back2");
			}

			if(hit.collider.transform == pauseBtn.collider.transform){
				AudioController.Instance.BackButton();
				PlayerController.instance.pause = true;
				// A timeScale of zero stops deltaTime, which freezes everything scaled by it until
				// resume sets it back to 1.
				Time.timeScale = 0f;
				pauseBox.SetActive(true);
			}

			if(hit.collider.transform == resume.collider.transform){
				AudioController.Instance.BackButton();
				PlayerController.instance.pause = false;
				Time.timeScale = 1f;
				pauseBox.SetActive(false);
			}
			
			if(hit.collider.transform == home.collider.transform){
				AudioController.Instance.BackButton();
				// timeScale is reset before loading so the Map scene does not start frozen.
				Time.timeScale = 1f;
				Application.LoadLevel("Map");
			}
		}
	}

	/// <summary>
	/// Shrinks the pressed back button to 0.82 for 0.2 s, restores 0.88, and then loads the Map
	/// scene whatever name was passed.
	/// </summary>
	IEnumerator Click(string btn){
		if(btn == "back1"){
			back1.transform.localScale = new Vector3(0.82f,0.82f,0.82f);
			yield return new WaitForSeconds(0.2f);
			back1.transform.localScale = new Vector3(0.88f,0.88f,0.88f);
		}

		if(btn == "back2"){
			back2.transform.localScale = new Vector3(0.82f,0.82f,0.82f);
			yield return new WaitForSeconds(0.2f);
			back2.transform.localScale = new Vector3(0.88f,0.88f,0.88f);
		}

		Application.LoadLevel("Map");
	}

	private void FoodCount(){
		// FindObjectsOfType returns only active objects, so burgers disabled at start are not
		// counted.
		GameObject[] gameObjects = FindObjectsOfType(typeof(GameObject)) as GameObject[];
		for(int i=0; i<gameObjects.Length; i++){
			if(gameObjects[i].name == "burger"){
				// Only objects named exactly "burger" count, and the counter is added to rather
				// than reset.
				jumlahFood++;
			}
		}
		Debug.Log(gameObjects.Length);
		Debug.Log("jumlah food : " +jumlahFood);
	}

	private void ProcessMaxScore(){
		// Calculate score is count when play begins
		foodScore = jumlahFood * 50;
		// For example, 10 burgers and 3 hearts give 500 + 750 + 1000 = 2250.
		heartScore = PlayerController.instance.heart * 250;
		timeScore = 1000;
		totalScore = foodScore + heartScore + timeScore;
		Debug.Log("foodScore " + foodScore + "heart Socre " + heartScore + "timeScore "+ timeScore + " = " + totalScore);
	}

	private void ProcessPlayerScore(){
		// Calculate when player score is count when game over
		foodScore = bonusCount * 50;
		heartScore = PlayerController.instance.heart * 250;

		if(minutes > 0){
			// Folding minutes back into seconds gives total elapsed time; this also changes the
			// stopwatch's seconds field.
			seconds += minutes * 60;
		}

		selisihWaktu = seconds - gameTime;
		Debug.Log("selisihWaktu: " + selisihWaktu);

		// A finish up to 3 s over gameTime earns 1000, over 3 and up to 6 s earns 500, and over 6
		// s earns 0.
		if(selisihWaktu > 6){
			timeScore = 0;
		} else if(selisihWaktu > 3){
			timeScore = 500;
		} else {
			timeScore = 1000;
		}

		playerScore = foodScore + heartScore + timeScore;
		Debug.Log("playerScore: " + playerScore);
		selisihScore = totalScore - playerScore;
		Debug.Log("selisihScore: " + selisihScore);

		// With a total of 2250, a gap above 225 gives 1 star, a gap above 112.5 gives 2, and
		// anything smaller gives 3.
		if(selisihScore > 0.2 * totalScore){
			bintangScore = 1;
		} else if (selisihScore > 0.1 * totalScore){
			bintangScore = 2;
		} else {
			bintangScore = 3;
		}

		Debug.Log("bintangScore: " + bintangScore);

		int level = DbController.currentLevel;
		// Only a strictly higher score overwrites the saved score, stars and status; a tie changes
		// nothing.
		if(playerScore > DbController.levelScore[level]){
			DbController.levelScore[level] = (int)playerScore;
			DbController.levelStar[level] = bintangScore;
			DbController.levelStatus[level] = 1;

			PlayerPrefs.SetInt("levelScore"+(level+1), (int)playerScore);
			PlayerPrefs.SetInt("levelStar"+(level+1), bintangScore);
			PlayerPrefs.SetInt("levelStatus"+(level+1), 1);

			// The next level is unlocked unless this is index 3, the last of the four.
			if((level+1)!=DbController.levelStatus.Length){
				DbController.levelStatus[(level+1)] = 1;
				PlayerPrefs.SetInt("levelStatus"+((level+1)+1), 1);
				Debug.Log(PlayerPrefs.GetInt("levelStatus"+(level+1)));
			}
			PlayerPrefs.Save();
			Debug.Log("star level 1 : "+PlayerPrefs.GetInt("levelStar"+(level+1)));
		}
	}
}
