/*
 * Acts as a hazard whose behaviour depends on the object's name. A trap1 object checks each frame
 * during play whether kakiDepan or kakiBelakang is within 0.1 units; if so it spawns trapEffect,
 * calls PlayerController.Traped and hides its renderer, once only. A trap3 object reacts to
 * presses on its own collider by making the player shoot, and it closes the second tutorial if
 * that is open. Any Trap whose trigger is entered by an object named Mulut runs TrappedLevel3.
 */
using UnityEngine;

public class Trap : MonoBehaviour 
{
	public static Trap instance;
    
    public Camera camera;
    public GameObject trapEffect;
    public Transform kakiDepan, kakiBelakang;
    public Transform kepala,mulut;
    
	private GameObject effect;
	private Transform myTransform;
	private bool isTrapped;

	// Use this for initialization
	void Start () 
	{
        isTrapped = false;		
		myTransform = transform;
	}
    
	void OnEnable()
	{
		Gesture.onTouchDownE += OnTouchDownE;
		Gesture.onMouse1DownE += OnMouse1DownE;
	}
	
	void OnDisable()
	{
		Gesture.onTouchDownE -= OnTouchDownE;
		Gesture.onMouse1DownE -= OnMouse1DownE;
	}
	
	void OnTouchDownE(Vector2 pos)
	{
		// Every Trap subscribes in OnEnable, but only the one named trap3 passes presses on to
		// Down.
		if(name == "trap3")
		{
			Down(pos);
		}
	}
	
	void OnMouse1DownE(Vector2 pos)
	{
		if(name == "trap3")
		{
			Down(pos);
		}
	}

	void Down(Vector2 pos)
	{
		Ray ray = camera.ScreenPointToRay(pos);
		RaycastHit hit;
		
		if(Physics.Raycast(ray, out hit, 1000))
		{
			if(hit.collider.transform == myTransform.collider.transform)
			{
				Trap3();
			}
		}
	}


	
	// Update is called once per frame
	void Update () 
	{
        if(GUIController.instance.play)
        {
            if(name == "trap1")
            {
                // && binds tighter than ||, so this reads (kakiDepan near && !isTrapped) ||
                // (kakiBelakang near && !isTrapped). Setting isTrapped below makes the check fire
                // only once.
                if(Vector3.Distance(kakiDepan.position, myTransform.position) < 0.1f && !isTrapped
                    || Vector3.Distance(kakiBelakang.position, myTransform.position) < 0.1f && !isTrapped )
                {
                    effect = Instantiate(trapEffect, myTransform.position, Quaternion.identity) as GameObject;
                    // Parenting makes the effect follow the trap and be destroyed with it.
                    effect.transform.parent = myTransform;
					PlayerController.instance.Traped();

                    myTransform.renderer.enabled = false;
					
                    isTrapped = true;
                }
            }
        }
	}

    /// <summary>
    /// Raises the camera depth to 2 so it draws over lower-depth cameras. It then spawns the effect
    /// at mulut, sets heart to 0, hides the three heart icons and calls SuddenDead.
    /// </summary>
    void TrappedLevel3()
    {
        SoundController.instance.Hit();
        camera.depth = 2;
        effect = Instantiate(trapEffect, mulut.position, mulut.rotation) as GameObject;
        effect.transform.parent = myTransform;
        PlayerController.instance.heart = 0;

        GUIController.instance.heart1.SetActive(false);
        GUIController.instance.heart2.SetActive(false);
        GUIController.instance.heart3.SetActive(false);
        PlayerController.instance.SuddenDead();
        isTrapped = true;
		PlayerController.instance.suddenDead = true;
    }

    void Trap3()
    {
		PlayerController.instance.Shoot();
		// While the second tutorial is active, this tap also clears tutorial2, unpauses the player
		// and hides the panel through Next2.
		if(PlayerController.instance.tutorial2)
		{
			PlayerController.instance.tutorial2 = false;
			PlayerController.instance.pause = false;
			TriggerTutorial.instance.Next2();
		}
    }
    
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.name == "Mulut")
        {
            Debug.Log("puah");
            TrappedLevel3();
        }
    }
}
