using UnityEngine;

public class Burger : MonoBehaviour {
	
	public GameObject burgerEffect; // The effect that will happen when the player successfully eats the burger
	public Transform mulutMoko; //the mouth of the player's character
	Transform myTransform;
	bool isEat = false; //Signals whether the burger has been eaten

	void Start () {
		myTransform = transform;
	}
	
	void Update () {
		if(GUIController.instance.play && Vector3.Distance(mulutMoko.position, myTransform.position) < 0.05f && !isEat) { //get the distance between the player and the burger, if its close then the player will eat the burger
			GameObject effect = Instantiate(burgerEffect, myTransform.position, Quaternion.identity) as GameObject;
			// Parented so the effect moves with the burger.
			effect.transform.parent = myTransform;
			PlayerController.instance.Eat();
			GUIController.instance.bonusCount++;
			GUIController.instance.bonusGauge++;
			GUIController.instance.bonus.text = "" + GUIController.instance.bonusCount;
			myTransform.renderer.enabled = false;
			// The object stays active after hiding, so this flag alone stops later frames from
			// eating it again.
			isEat = true;
		}
	}
}
