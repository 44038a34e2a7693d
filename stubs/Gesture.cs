// Stand-in for the input plug-in: a Gesture component in a scene raises onMouse1DownE with the
// screen position when the left button goes down. There is no touch screen here, so onTouchDownE
// is there for its subscribers and never raised.
using UnityEngine;

public class Gesture : MonoBehaviour {
	public static event System.Action<Vector2> onTouchDownE, onMouse1DownE;

	void Update() {
		if (Input.GetMouseButtonDown(0) && onMouse1DownE != null) onMouse1DownE(Input.mousePosition);
	}
}
