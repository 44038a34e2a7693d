/*
 * Destroys its GameObject on the first frame that finds it with no child transforms.
 */
using UnityEngine;
 
public class CFX_AutodestructWhenNoChildren : MonoBehaviour
{
	void Update()
	{
		if(transform.GetChildCount() == 0)
			Destroy(gameObject);
	}
}
