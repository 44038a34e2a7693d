/*
 * Keeps a speed value that SlowDown and SpeedUp switch between slowdown and speedup, reached
 * through a static instance. Start overwrites slowdown with half of speedup, so a speedup of 4
 * gives 2.
 */
using UnityEngine;

public class TrapController : MonoBehaviour 
{
	public static TrapController instance;
	public float speedup, slowdown;
	
    
	private Transform trapTransform;
	private float speed;
	private float trapSpeed;
	// Use this for initialization
	void Start () 
	{
		instance = this;
		trapTransform = transform;
		speed = speedup;
		slowdown = speedup / 2;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(GUIController.instance.play && !PlayerController.instance.pause)
		{
		}
	}
	
	public void SlowDown()
	{
		speed = slowdown;
	}
	
	public void SpeedUp()
	{
		speed = speedup;
	}
}
