// Stand-in for iTween, a third-party Unity script that no registry serves: MoveTo slides the target
// to the given x and/or y, linearly, frame by frame.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { none }

	Vector3 from, to;
	float time, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.from = tween.to = target.transform.position;
		if (args.ContainsKey("x"))
			tween.to.x = Convert.ToSingle(args["x"]);
		if (args.ContainsKey("y"))
			tween.to.y = Convert.ToSingle(args["y"]);
		tween.time = Convert.ToSingle(args["time"]);
	}

	private void Update()
	{
		elapsed += Time.deltaTime;
		float t = Math.Min(elapsed / time, 1f);
		transform.position = from + (to - from) * t;
		if (t >= 1f)
			enabled = false;
	}
}
