/*
 * Holds the game's sound clips and plays each one on this object's AudioSource with PlayOneShot,
 * so effects can overlap. Other scripts reach it through the static instance.
 */
using UnityEngine;

public class SoundController : MonoBehaviour 
{	
	public static SoundController instance;


	public AudioClip swipe;
	public AudioClip eat;
	public AudioClip hit;
	public AudioClip count;
	public AudioClip lose;
	public AudioClip win;
	public AudioClip shoot;
	
	void Start () 
	{	
		// instance is assigned only here, so calls made before Start runs do not reach this
		// object.
		instance = this;
	}
	
	public void Swipe () 
	{
		audio.PlayOneShot(swipe);
	}

	public void Eat () 
	{
		audio.PlayOneShot(eat);
	}

	public void Hit () 
	{
		audio.PlayOneShot(hit);
	}

	public void Count () 
	{
		audio.PlayOneShot(count);
	}

	public void Win () 
	{
		audio.PlayOneShot(win);
	}

	public void Lose () 
	{
		audio.PlayOneShot(lose);
	}
	
	public void Shoot () 
	{
		audio.PlayOneShot(shoot);
	}
}
