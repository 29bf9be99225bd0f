// Stand-in for iTween (outside code, not served by any registry): a tween is a component on its
// target that moves its position by an amount, or its renderer's colour to a colour, over scaled
// time with the named ease, then sends oncomplete to oncompletetarget.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeInSine, easeOutSine }

	static List<iTween> tweens = new List<iTween> ();
	Vector3 amount;
	Color from, to;
	bool fade;
	float time, elapsed, done;
	EaseType ease;
	string oncomplete;
	GameObject oncompletetarget;

	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable ();
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveBy (GameObject target, Hashtable args) {
		iTween tween = Add (target, (float)args["time"]);
		tween.amount = (Vector3)args["amount"];
		tween.ease = (EaseType)args["easetype"];
		tween.oncomplete = (string)args["oncomplete"];
		tween.oncompletetarget = (GameObject)args["oncompletetarget"] ?? target;
	}

	public static void ColorTo (GameObject target, Color color, float time) {
		iTween tween = Add (target, time);
		tween.fade = true;
		tween.from = target.GetComponent<Renderer> ().material.color;
		tween.to = color;
	}

	static iTween Add (GameObject target, float time) {
		iTween tween = target.AddComponent<iTween> ();
		tween.time = time;
		tweens.Add (tween);
		return tween;
	}

	public static void Stop (GameObject target) {
		foreach (iTween tween in tweens.FindAll (t => t.gameObject == target)) {
			tweens.Remove (tween);
			Destroy (tween);
		}
	}

	void Update () {
		elapsed = Math.Min (elapsed + Time.deltaTime, time);
		float p = elapsed / time;
		float k = ease == EaseType.easeOutSine ? (float)Math.Sin (p * Math.PI / 2)
			: ease == EaseType.easeInSine ? 1 - (float)Math.Cos (p * Math.PI / 2) : p;
		if (fade)
			renderer.material.color = new Color (from.r + (to.r - from.r) * k, from.g + (to.g - from.g) * k,
				from.b + (to.b - from.b) * k, from.a + (to.a - from.a) * k);
		else
			transform.Translate (amount * (k - done));
		done = k;
		if (elapsed < time)
			return;
		tweens.Remove (this);
		Destroy (this);
		if (oncomplete != null)
			oncompletetarget.SendMessage (oncomplete);
	}
}
