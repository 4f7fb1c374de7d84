/*
 * Fires the bullet prefab forward with a Rigidbody force and plays a firing sound. The first shot
 * comes one second after Start, and each shot schedules the next two seconds later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bulletInstantiate : MonoBehaviour
{
	public GameObject bullet;
	public AudioSource source;
	public AudioClip bulletfire;

    private void Start()
	{
		base.Invoke("Shooting", 1f);
	}

	private void Update()
	{
	}

	public void Shooting()
	{
		GameObject newBullet = UnityEngine.Object.Instantiate(this.bullet, base.transform.position, base.transform.rotation) as GameObject;
		newBullet.GetComponent<Rigidbody>().AddForce(base.transform.forward * 10000f);
		this.source.PlayOneShot(this.bulletfire);
		base.Invoke("Shooting", 2f);
	}

	/// <summary>
	/// When run as a coroutine, waits two seconds and then fires once; Shooting also schedules its
	/// own follow-up shot.
	/// </summary>
	private IEnumerator waiting()
	{
		yield return new WaitForSeconds(2f);
		this.Shooting();
	}

	public void stopcoroutinebullet()
	{
		base.StopCoroutine(this.waiting());
	}
}
