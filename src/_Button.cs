/*
 * Turns a mouse click on this object's collider into a button press. Pressing scales the object
 * uniformly and can swap its texture. Releasing restores the up texture, returns the scale after
 * timeScale seconds and later sends messageName to targetObject. A coroutine started every frame
 * checks the mouse, so Down, Up and the delayed send share currentScale and upEnable.
 */
using UnityEngine;
using System.Collections;

public class _Button : MonoBehaviour {

    public Camera cam;
    public Texture downTexture;
    public Texture upTexture;
    public Texture hoverInTexture;
    public Texture hoverOutTexture;
    public GameObject targetObject;
    private bool upEnable;
    private float currentScale;
    public string messageName = string.Empty;
    public float targetScale = 1.0f;
    public float timeScale = 0.05f;
    private float lastScale;
    public float pressedWaitTime = 0.3f;

    void Start() {
        targetScale = Mathf.Abs(targetScale);
        // Only the x scale is read, so a non-uniform scale becomes uniform on the first press.
        currentScale = gameObject.transform.localScale.x;
    }
    void Update() {
        StartCoroutine("Button");
    }
    void Down() {
        if (downTexture != null && gameObject.renderer != null) {
            gameObject.renderer.material.mainTexture = downTexture;
        }
        // For example, an x scale of 2 with targetScale 0.9 gives 1.8 on all three axes.
        lastScale = currentScale * targetScale;
        gameObject.transform.localScale = new Vector3(lastScale, lastScale, lastScale);
    }
    void Up() {
        upEnable = true;
        if (upTexture != null && gameObject.renderer != null) {
            gameObject.renderer.material.mainTexture = upTexture;
        }
        StartCoroutine(TimeScale("up"));
    }
    IEnumerator TimeScale(string up_) {
        yield return new WaitForSeconds(timeScale);
        if (up_ == "up") {
            // Restores the scale read in Start.
            gameObject.transform.localScale = new Vector3(currentScale, currentScale, currentScale);
        }
    }
    IEnumerator Button() {
        if (Input.GetMouseButtonDown(0)) {
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            // Hits beyond 1000 units are ignored, and a nearer collider in front blocks the press.
            if (Physics.Raycast(ray, out hit, 1000.0f) && hit.collider.transform == gameObject.collider.transform) {
                Down();
            }
        }
        if (Input.GetMouseButtonUp(0)) {
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, 1000.0f) && hit.collider.transform == gameObject.collider.transform) {
                Up();
            }
        }
        // Only a coroutine started once the button is released sends the message, pressedWaitTime
        // after the release; it clears the flag, so a release sends the message only once.
        bool released = upEnable;
        yield return new WaitForSeconds(pressedWaitTime);
        if (released && upEnable && targetObject != null) {
            targetObject.SendMessage(messageName);
            upEnable = false;
        }
    }
}
