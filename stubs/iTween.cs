// Stand-in for iTween, written for this project: MoveTo with the keys that the scripts pass (x, y, time, delay,
// easetype, islocal; keys in any case), run as a linear tween on the DOTween stand-in. islocal moves
// localPosition, else position.
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class iTween {
	public enum EaseType {
		linear,
		easeInOutBack
	}

	public static Hashtable Hash(params object[] args) {
		var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		var transform = target.transform;
		bool local = args["islocal"] is true;
		Func<Vector3> get = () => local ? transform.localPosition : transform.position;
		var end = new Vector3(Convert.ToSingle(args["x"]), Convert.ToSingle(args["y"]), get().z);
		new Tween(transform, get, v => { if (local) transform.localPosition = v; else transform.position = v; }, end, Convert.ToSingle(args["time"]))
			.SetDelay(Convert.ToSingle(args["delay"] ?? 0));
	}
}
