/*
 * Keeps one sound player alive across scene loads. The first instance to wake fills both static
 * slots and survives loads. Later copies destroy themselves. Callers play the button, back or
 * shield clip through Instance.
 */
using UnityEngine;

public class AudioController : MonoBehaviour {
	public static AudioController Instance = null;

	private static AudioController cek;
	public AudioClip button,back,shield;

	public static AudioController Cek{get{ return cek;}}

	// Use this for initialization
	void Awake () 
	{
		// A second copy, for example one in a reloaded scene, removes itself so only the first
		// player is kept.
		if(cek != null && cek != this) 
		{
			Destroy(this.gameObject) ;
			return;
		} 
		else 
		{
			cek = this;
			Instance = this;
		}
		DontDestroyOnLoad(this.gameObject);
		
	}	

	public void ClickButton()
	{
		audio.PlayOneShot(button);
	}

	public void BackButton()
	{
		audio.PlayOneShot(back);
	}

	public void Shield()
	{
		audio.PlayOneShot(shield);
	}
}
