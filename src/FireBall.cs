using UnityEngine;

public class FireBall : MonoBehaviour {
	public static FireBall instance;

	public GameObject trapEffect;
	public bool hit;
	private float fireSpeed;
	// Use this for initialization
	void Start () {
		// Units per second; each frame moves it by its own deltaTime.
		fireSpeed = 10;
		hit = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(!hit){
			transform.Translate(Vector3.right * fireSpeed * Time.deltaTime);
			// Re-issued every frame; the earliest call wins, so it lives a quarter second of game time.
			Destroy(gameObject, 0.25f);
		}
	}

	void OnTriggerEnter(Collider other) {
		if(other.tag == "TrapLv3") {
			SoundController.instance.Hit();
			// The effect is parented under the object named "Trap", which must exist in the scene
			// or Find returns null.
			GameObject trapClone = Instantiate(trapEffect, other.transform.position,  Quaternion.identity) as GameObject; // Instantiate effect for hit
			trapClone.transform.parent = GameObject.Find("Trap").transform; // Parenting effect to trap

			hit = true;
			Destroy(other.gameObject);
			Destroy(gameObject);
		}
	}
}
