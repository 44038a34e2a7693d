/*
 * Loads the Story scene as soon as it starts, and again on any frame in which the left mouse
 * button is held.
 */
using UnityEngine;
using System.Collections;

public class SplashController1 : MonoBehaviour 
{
	public GameObject splash1;
	// Use this for initialization
	void Start () 
	{	
		Application.LoadLevel("Story");
	}

	void Update()
	{
		if(Input.GetMouseButton(0))
		{
			Application.LoadLevel("Story");
		}
	}

	IEnumerator Next()
	{
		yield return new WaitForSeconds(splash1.transform.animation["Splash3"].length);
		Application.LoadLevel("Story");
	}
}
