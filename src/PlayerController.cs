using UnityEngine;
using System.Collections;

/// <summary>
/// The player (Moko). It stays in place while the ground moves; it holds the hearts and the pause
/// and tutorial flags the other scripts read, and reacts to food, traps and taps.
/// </summary>
public class PlayerController : MonoBehaviour {
	public static PlayerController instance;

	public GameObject fireBall;
	public int heart = 3;
	public bool pause, dead, suddenDead, tutorial1, tutorial2;

	void Awake () {
		instance = this;
	}

	void OnEnable(){
		Gesture.onTouchDownE += Down;
		Gesture.onMouse1DownE += Down;
	}

	void OnDisable(){
		Gesture.onTouchDownE -= Down;
		Gesture.onMouse1DownE -= Down;
	}

	// Any tap ends tutorial 1, the way tapping trap3 ends tutorial 2.
	void Down(Vector2 pos){
		if(tutorial1){
			tutorial1 = false;
			pause = false;
			TriggerTutorial.instance.Next1();
		}
	}

	public void Eat(){
		SoundController.instance.Eat();
	}

	/// <summary>
	/// A heart less; everything runs at half speed for two seconds. With no hearts left the player dies.
	/// </summary>
	public void Traped(){
		heart--;
		SoundController.instance.Hit();
		if(heart <= 0){
			SuddenDead();
			return;
		}
		GUIController.instance.SlowDown();
		BGController.instance.SlowDown();
		BurgerController.instance.SlowDown();
		TrapController.instance.SlowDown();
		EffectController.instance.SlowDown();
		StartCoroutine("SpeedUp");
	}

	IEnumerator SpeedUp(){
		yield return new WaitForSeconds(2);
		GUIController.instance.SpeedUp();
		BGController.instance.SpeedUp();
		BurgerController.instance.SpeedUp();
		TrapController.instance.SpeedUp();
		EffectController.instance.SpeedUp();
	}

	public void SuddenDead(){
		dead = true;
		GUIController.instance.play = false;
		BGController.instance.onDead();
		GUIController.instance.Dead();
	}

	// Shoots a fireball from the mouth when the player has one.
	public void Shoot(){
		if(GUIController.instance.fireBall > 0){
			GUIController.instance.fireBall--;
			SoundController.instance.Shoot();
			Instantiate(fireBall, transform.FindChild("Mulut").position, Quaternion.identity);
		}
	}

	public void Finish(){
		transform.FindChild("Moko").animation.Stop();
	}
}
