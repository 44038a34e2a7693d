/*
 * Fades the attached light from its starting intensity to finalIntensity over duration seconds.
 * During an optional delay the light stays off. When the fade ends, the object can destroy itself
 * if autodestruct is set.
 */
using UnityEngine;
 
[RequireComponent(typeof(Light))]
public class CFX_LightIntensityFade : MonoBehaviour
{
	public float duration = 1.0f;
	public float delay = 0.0f;
	public float finalIntensity;
	private float baseIntensity;
	public bool autodestruct;
	
	private float lifetime;
 
	void Start()
	{
		baseIntensity = light.intensity;
		if(delay > 0)
			light.enabled = false;
	}
 
	void Update()
	{
		if(delay > 0)
		{
			delay -= Time.deltaTime;
			if(delay <= 0)
				light.enabled = true;
		}
		else if(lifetime / duration < 1.0f)
		{
			light.intensity = Mathf.Lerp(baseIntensity, finalIntensity, lifetime / duration);
			lifetime += Time.deltaTime;
		}
		else if(autodestruct)
			Destroy(gameObject);
	}
}
