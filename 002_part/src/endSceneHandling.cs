/*
 * On any collision, removes this object and activates secondGorilla.
 */
using System;
using UnityEngine;

public class endSceneHandling : MonoBehaviour
{
	public GameObject secondGorilla;

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnCollisionEnter(Collision coll)
	{
		Debug.Log("enteringggggggggg");
		// Destroy takes effect at the end of the frame, so the activation below still runs.
		UnityEngine.Object.Destroy(base.gameObject);
		this.secondGorilla.SetActive(true);
	}
}
