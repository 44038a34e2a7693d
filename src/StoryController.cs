/*
 * Plays a four-panel story in order. For each panel the Pic child's animation runs, then Animasi
 * waits that clip's length (Story1 to Story4), hides the panel and shows the next one with its
 * sounds, and finally loads Home. A mouse click at any time skips straight to Home.
 */
using UnityEngine;
using System.Collections;

public class StoryController : MonoBehaviour 
{
	public GameObject story1, story2, story3, story4;
	public AudioClip sound1, sound2a, sound2b, sound3, sound4;
    
	IEnumerator Animasi()
	{
		audio.PlayOneShot(sound1);
		yield return new WaitForSeconds(story1.transform.FindChild("Pic").transform.animation["Story1"].length);
		// Stop ends sound1 before panel two begins. The later sounds are not stopped when the
		// panels change.
		audio.Stop();
		story1.SetActive(false);
		story2.SetActive(true);
		audio.PlayOneShot(sound2a); audio.PlayOneShot(sound2b);
		story2.transform.FindChild("Pic").transform.animation.Play();
		
		yield return new WaitForSeconds(story2.transform.FindChild("Pic").transform.animation["Story2"].length);
		audio.PlayOneShot(sound3);		
		story2.SetActive(false);
		story3.SetActive(true);
		story3.transform.FindChild("Pic").transform.animation.Play();
		
		yield return new WaitForSeconds(story3.transform.FindChild("Pic").transform.animation["Story3"].length);
		story3.SetActive(false);
		story4.SetActive(true);
		story4.transform.FindChild("Pic").transform.animation.Play();
		
		yield return new WaitForSeconds(story4.transform.FindChild("Pic").transform.animation["Story4"].length);
		Application.LoadLevel("Home");
	}

	// Use this for initialization
	void Start () 
	{	
		// Start sets every panel's visibility itself so only story1 shows, whatever the scene's
		// saved state. Animasi starts the animations of the later panels.
		story1.SetActive(true);
		story2.SetActive(false);
		story3.SetActive(false);
		story4.SetActive(false);

		story1.transform.FindChild("Pic").transform.animation.Play();
		StartCoroutine("Animasi");
	}
	
	void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			Application.LoadLevel("Home");
		}
	}
}
