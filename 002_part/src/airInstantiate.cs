/*
 * Fires a copy of the air prefab forward once a second. The prefab must have a Rigidbody.
 */
using System;
using UnityEngine;

public class airInstantiate : MonoBehaviour
{
	public GameObject air;

	private void Start()
	{
		base.Invoke("airParticles", 1f);
	}

	private void Update()
	{
	}

	public void airParticles()
	{
		GameObject newAir = UnityEngine.Object.Instantiate(this.air, base.transform.position, base.transform.rotation) as GameObject;
		newAir.GetComponent<Rigidbody>().AddForce(base.transform.forward * 5000f);
		// Rescheduling itself keeps the one-second cycle going until the object is disabled or
		// destroyed.
		base.Invoke("airParticles", 1f);
	}
}
