/*
 * ButtonFunction logs a fixed line each time it is called.
 */
using UnityEngine;

public class scri : MonoBehaviour {
    void Start() {
    }
    void Update() {
    }
    void ButtonFunction() {
        Debug.Log("Test");
    }
}
