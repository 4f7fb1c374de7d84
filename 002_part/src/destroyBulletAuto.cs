/*
 * Removes its own object two seconds after it starts, which limits how long spawned bullets last.
 */
using System;
using UnityEngine;

public class destroyBulletAuto : MonoBehaviour
{
	private void Start()
	{
		UnityEngine.Object.Destroy(base.gameObject, 2f);
	}

	private void Update()
	{
	}
}
