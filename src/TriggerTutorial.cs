/*
 * Shows tutorial panels when an object named Mulut enters a trigger, choosing the behaviour by the
 * trigger's name. Trigger1 pauses the player, shows tutorial1 and destroys itself. Trigger2 pauses
 * and shows tutorial2, which Trap later hides through Next2. Trigger3 sets GUIController.fireBall
 * to 1, after which Update freezes time and shows tutorial3 once, and a click restores time and
 * destroys the trigger.
 */
using UnityEngine;

public class TriggerTutorial : MonoBehaviour 
{
	public static TriggerTutorial instance;
	public GameObject tutorial1, tutorial3, tutorial2;
	private bool tutorial3active;
	// Use this for initialization
	void Start () 
	{
		tutorial3active = false;
		// Each TriggerTutorial assigns instance, so it holds whichever one started last.
		instance = this;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(name == "Trigger1" || name == "Trigger3")
		{
			if(GUIController.instance.fireBall == 1 && !tutorial3active)
			{
				tutorial3.SetActive(true);
				// A timeScale of 0 halts time-based motion while Update keeps running, which lets
				// the click check below end the pause.
				Time.timeScale = 0;
				PlayerController.instance.pause = true;
				tutorial3active = true;
			}

			if(tutorial3active && Input.GetMouseButtonDown(0))
			{
				Time.timeScale = 1;
				tutorial3.SetActive(false);
				PlayerController.instance.pause = false;
				Destroy(gameObject);
			}
		}
	}
	
	public void Next1()
	{	
		tutorial1.SetActive(false);
	}
	
	public void Next2()
	{
		tutorial2.SetActive(false);
	}
	
	void OnTriggerEnter(Collider other)
    {
		if(other.gameObject.name == "Mulut")
        {
			if(name == "Trigger1")
			{
				PlayerController.instance.pause = true;
				PlayerController.instance.tutorial1 = true;
				tutorial1.SetActive(true);
				tutorial1.transform.animation.Play();

				Destroy(gameObject);
			}

			if(name == "Trigger2")
			{
				PlayerController.instance.pause = true;
				PlayerController.instance.tutorial2 = true;
				tutorial2.SetActive(true);
				tutorial2.transform.animation.Play();
			}

			if(name == "Trigger3" && GUIController.instance.fireBall == 0)
			{
				GUIController.instance.fireBall = 1;
			}


		}
    }
}
