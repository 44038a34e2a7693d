/*
 * Destroys its GameObject once this particle system and all of its children have stopped emitting.
 */
using UnityEngine;
 
[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
	void Update()
	{
		if(!particleSystem.IsAlive(true))
			Object.Destroy(gameObject);
	}
}
