/*
 * Once any collider enters this trigger, every listed bus moves forward at speed units per second
 * in its own local space. Nothing resets isMove afterward.
 */
using UnityEngine;

public class busMovement : MonoBehaviour
{
	public GameObject[] buses;
	public bool isMove;
	public int speed = 100;

	private void Start()
	{
	}

	private void Update()
	{
		if (this.isMove)
		{
			for (int i = 0; i < this.buses.Length; i++)
			{
				this.buses[i].transform.Translate(Vector3.forward * Time.deltaTime * this.speed);
			}
		}
	}

	private void OnTriggerEnter(Collider coll)
	{
		this.isMove = true;
	}
}
