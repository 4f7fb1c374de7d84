/*
 * Drives a CharacterController along the Targets waypoints in order, one per frame from Update.
 * The index counter picks the current waypoint. It advances when the object gets close, and at the
 * last waypoint the component sets isComplete and disables itself. While isComplete is set,
 * reaching a waypoint steps counter back down toward zero.
 */
using UnityEngine;

public class AIChecking : MonoBehaviour
{
	public GameObject[] Targets;
	public float moveSpeed;
	public GameObject pathsGiven;
	public bool isComplete;
	private int counter;
	public float gravity = 20f;
	private bool isRaceOn;
	public Animator anim;
	public bool isLapFinished;
	private Vector3 moveDirection = Vector3.zero;

	private void Awake()
	{
		// anim is fetched only when the loaded scene index is not 0.
		if (Application.loadedLevel != 0)
		{
			anim = base.GetComponent<Animator>();
		}
	}

	private void Start()
	{
		isRaceOn = true;
		counter = 0;
		isLapFinished = false;
	}

	private void Update()
	{
		MoveTowardsTarget(Targets[counter]);
	}

	private void MoveTowardsTarget(GameObject target)
	{
		CharacterController controller = base.GetComponent<CharacterController>();
		Vector3 direction = target.transform.position - base.transform.position;
		// Turns gradually, at a blend of deltaTime*5 per frame, rather than snapping to face the
		// target.
		base.transform.rotation = Quaternion.Lerp(base.transform.rotation, Quaternion.LookRotation(direction), Time.deltaTime * 5f);
		// This is taken before scaling, so the 0.1 threshold below is a squared distance of about
		// 0.32 units.
		float sqrMagnitude = direction.sqrMagnitude;
		direction = direction.normalized * moveSpeed;
		// Gravity is subtracted fresh each frame and does not build up. With gravity 20 and
		// deltaTime 0.02, y drops by 0.4 before the Move scaling.
		direction.y -= gravity * Time.deltaTime;
		controller.Move(direction * Time.deltaTime);
		if (sqrMagnitude < 0.1f && !isComplete)
		{
			if (counter == Targets.Length - 1)
			{
				isComplete = true;
				Debug.Log("complteeeeee");
				base.gameObject.GetComponent<AIChecking>().enabled = false;
			}
			else
			{
				counter++;
			}
		}
		else if (sqrMagnitude < 0.1f && isComplete)
		{
			// The counter steps backward until it reaches 0, which clears isComplete.
			counter--;
			if (counter == 0)
			{
				isComplete = false;
			}
		}
	}
}
