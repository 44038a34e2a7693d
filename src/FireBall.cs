using UnityEngine;

public class FireBall : MonoBehaviour {
	public static FireBall instance;

	public GameObject trapEffect;
	public bool hit;
	private float fireSpeed;
	// Use this for initialization
	void Start () {
		// Step per frame is fixed from the first frame's deltaTime, so later speed varies with
		// frame rate.
		fireSpeed = 10 * Time.deltaTime;
		hit = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(!hit){
			transform.Translate(Vector3.right * fireSpeed);
			// Re-issued every frame; the lifetime is based on the current deltaTime.
			Destroy(gameObject, 15 * Time.deltaTime);
		}
	}

	void OnTriggerEnter(Collider other) {
		if(other.tag == "TrapLv3") {
			SoundController.instance.Hit();
			// The effect is parented under the object named "Trap", which must exist in the scene
			// or Find returns null.
			GameObject trapClone = Instantiate(trapEffect, other.transform.position,  Quaternion.identity) as GameObject; // Instantiate effect for hit
			trapClone.gameObject.transform.parent = GameObject.Find("Trap").transform; // Parenting effect to trap

			hit = true;
			Destroy(other.gameObject);
			Destroy(gameObject);
		}
	}
}
