/*
 * Drives the title screen. Touch and mouse presses are raycast from camera1 against the play, quit
 * and how-to buttons. Each hit plays a click or back sound and starts Click. Click either gives
 * the button a short squash and then loads the Map scene or quits, or steps through the two
 * how-to-play pages.
 */
using UnityEngine;
using System.Collections;

public class HomeController : MonoBehaviour {
	public GameObject play, quit, how, howtoplay, how1, how2;
	public Camera camera1;

	/// <summary>
	/// Only the three main buttons are switched on here; the how-to pages keep whatever state the
	/// scene gives them.
	/// </summary>
	void Awake () {
		play.SetActive (true);
		quit.SetActive (true);
		how.SetActive (true);
	}

	void OnEnable(){
		Gesture.onTouchDownE += OnTouchDownE;
		Gesture.onMouse1DownE += OnMouse1DownE;
	}
	
	void OnDisable(){
		Gesture.onTouchDownE -= OnTouchDownE;
		Gesture.onMouse1DownE -= OnMouse1DownE;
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
		
		// The raycast never hits inactive objects, so the how1 and how2 checks fire only while
		// that page is showing.
		if (Physics.Raycast(ray, out hit, 1000)) {
			if(hit.collider.transform == play.collider.transform) {
				AudioController.Instance.ClickButton();
				StartCoroutine("Click", "play");
			}
			if(hit.collider.transform == quit.collider.transform) {
				AudioController.Instance.BackButton();
				StartCoroutine("Click", "quit");
			}
			if(hit.collider.transform == how.collider.transform) {
				AudioController.Instance.ClickButton();
				StartCoroutine("Click", "how");
			}

			if(hit.collider.transform == how1.collider.transform) {
				AudioController.Instance.ClickButton();
				StartCoroutine("Click", "how1");
			}
			if(hit.collider.transform == how2.collider.transform) {
				AudioController.Instance.ClickButton();
				StartCoroutine("Click", "how2");
			}
		}
	}

	/// <summary>
	/// Runs as a coroutine so a button can stay squashed for 0.2 s before its action takes effect.
	/// </summary>
	IEnumerator Click(string action){
		if(action == "how"){
			// Shrinks the button to about 91 % of its normal size, then restores it.
			how.transform.localScale = new Vector3 (0.0032f, 0.0032f, 0.0035f);
			yield return new WaitForSeconds(0.2f);
			how.transform.localScale = new Vector3 (0.0035f, 0.0035f, 0.00355f);
			howtoplay.SetActive(true);
			how1.SetActive(true);
			how2.SetActive(false);
		}

		// Tapping page one moves to page two, and tapping page two closes the panel and resets it
		// to page one.
		if(action == "how1"){
			how1.SetActive(false);
			how2.SetActive(true);
		}

		if(action == "how2"){
			howtoplay.SetActive(false);
			how1.SetActive(true);
			how2.SetActive(false);
		}

		if(action == "play"){
			play.transform.localScale = new Vector3 (0.0032f, 0.0032f, 0.0035f);
			yield return new WaitForSeconds(0.2f);
			play.transform.localScale = new Vector3 (0.0035f, 0.0035f, 0.00355f);
			// Scene loading waits until the squash finishes.
			Application.LoadLevel("Map");
		}		
		if(action == "quit"){
			quit.transform.localScale = new Vector3 (0.0032f, 0.0032f, 0.0035f);
			yield return new WaitForSeconds(0.2f);
			quit.transform.localScale = new Vector3 (0.0035f, 0.0035f, 0.00355f);
			Application.Quit();
		}
	}
}
