/*
 * Plays the splash animations and loads Story after the Splash1 and then Splash3 clip lengths have
 * elapsed. Hit skips ahead in two stages: the first stops splash1 and plays Splash3 at once, and
 * the second loads Story immediately. The next flag, raised by NextHit 0.5 s after start or after
 * each skip, keeps Hit from acting before then, and hit records the current stage.
 */
using UnityEngine;
using System.Collections;

public class SplashController : MonoBehaviour 
{
	public GameObject splash1, splash2;

	private int hit;
	private bool next;
	// Use this for initialization
	void Start () 
	{	
		splash1.animation.Play();
		splash2.animation.Play("Splash2");
		StartCoroutine("NextSplash");
		StartCoroutine("NextHit");
	}

	IEnumerator NextHit()
	{
		yield return new WaitForSeconds(0.5f);
		next = true;
	}

	IEnumerator NextSplash()
	{
		yield return new WaitForSeconds(splash1.transform.animation["Splash1"].length);
		splash2.animation.Play("Splash3");

		yield return new WaitForSeconds(splash2.transform.animation["Splash3"].length);
		Application.LoadLevel("Story");
	}

	IEnumerator NextSplash1()
	{
		yield return new WaitForSeconds(splash2.transform.animation["Splash3"].length);
		Application.LoadLevel("Story");
	}

	void Hit()
	{
		if(hit == 0 && splash1.transform.animation.isPlaying && next)
		{
			// Stopping NextSplash keeps it from replaying Splash3 or loading Story on its own
			// timer; NextSplash1 takes over, waiting only the Splash3 length.
			StopCoroutine("NextSplash");
			StopCoroutine("NextHit");
			splash1.animation.Stop();
			splash1.SetActive(false);

			splash2.animation.Play("Splash3");

			next = false;	
			hit = 1;
			StartCoroutine("NextSplash1");
			StartCoroutine("NextHit");
		}

		if(hit == 1 && splash2.transform.animation.isPlaying && next)
		{
			StopCoroutine("NextSplash1");
			splash2.animation.Stop();
			splash2.SetActive(false);

			Application.LoadLevel("Story");

			next = false;
			hit = 2;
		}
	}
}
