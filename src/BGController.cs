/*
 * Scrolls three background layers while the game runs and is not paused. Layer one moves its
 * transform, and layers two and three slide their texture offsets. SlowDown, SpeedUp and onDead
 * switch all three speeds together.
 */
using UnityEngine;

public class BGController : MonoBehaviour {
	public static BGController instance;

	public Transform bgTransform1, bgTransform2, bgTransform3;
	public float speedup1, speedup2, speedup3, slowdown1, slowdown2, slowdown3;
	private float bgSpeed, bgSpeed1, bgSpeed2, bgSpeed3;

	void Start () {
		instance = this;
		bgSpeed1 = speedup1;
		bgSpeed2 = speedup2;
		bgSpeed3 = speedup3;
		// Inspector slowdown values are replaced here by half of each speedup; for example,
		// speedup1 = 4 gives slowdown1 = 2.
		slowdown1 = speedup1/2;
		slowdown2 = speedup2/2;
		slowdown3 = speedup3/2;
	}

	void Update () {
		if (GUIController.instance.play && !PlayerController.instance.pause) {
			bgSpeed = bgSpeed1 * Time.deltaTime;
			bgTransform1.Translate(Vector3.right * -bgSpeed1 * Time.deltaTime);
			// These two layers shift by their speed value each frame, with no deltaTime factor.
			bgTransform2.renderer.material.mainTextureOffset -= new Vector2(bgSpeed2, 0);
			bgTransform3.renderer.material.mainTextureOffset -= new Vector2(bgSpeed3, 0);
		}
	}

	public void SlowDown(){
		bgSpeed1 = slowdown1;
		bgSpeed2 = slowdown2;
		bgSpeed3 = slowdown3;
	}

	public void SpeedUp(){
		bgSpeed1 = speedup1;
		bgSpeed2 = speedup2;
		bgSpeed3 = speedup3;
	}

	public void onDead(){
		// Negative half speeds make every layer scroll the other way at the slow rate.
		bgSpeed1 = -slowdown1;
		bgSpeed2 = -slowdown2;
		bgSpeed3 = -slowdown3;
	}
}
