/*
 * Moves this transform along its own negative right axis at speedup units per second while the
 * game runs and is not paused. SlowDown halves the speed and SpeedUp restores it.
 */
using UnityEngine;

public class EffectController : MonoBehaviour {
	public static EffectController instance;
	
	public float speedup, slowdown;
	
	private Transform effectTransform;
	
	private float speed,effectSpeed;

	// Use this for initialization
	void Start () {
		instance = this;
		effectTransform = transform;
		speed = speedup;
		// The inspector slowdown value is overwritten with half of speedup.
		slowdown = speedup/2;
	}
	
	// Update is called once per frame
	void Update () {
		if (GUIController.instance.play && !PlayerController.instance.pause) {
			effectSpeed = speed * Time.deltaTime;
			// Movement is scaled by deltaTime, so at a speed of 4 the object moves 4 units per
			// second.
			effectTransform.localPosition -= effectTransform.right * effectSpeed;
		}
	}

	public void SlowDown(){
		speed = slowdown;
	}

	public void SpeedUp(){
		speed = speedup;
	}
}
