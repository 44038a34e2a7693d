/*
 * Holds a speed that SlowDown sets to half of speedup and SpeedUp restores to speedup. Its Update
 * checks the play and pause flags but moves nothing.
 */
using UnityEngine;

public class BurgerController : MonoBehaviour {
	public static BurgerController instance;
	
	public float speedup, slowdown;
	
	private Transform burgerTransform; 
	 
	private float speed, burgerSpeed;

	// Use this for initialization
	void Start () {
		instance = this;
		burgerTransform = transform;
		speed = speedup;
		slowdown = speedup/2;

	}
	
	// Update is called once per frame
	void Update () {
		if (GUIController.instance.play && !PlayerController.instance.pause) {
		}
	}

	public void SlowDown(){
		speed = slowdown;
	}

	public void SpeedUp(){
		speed = speedup;
	}
}
