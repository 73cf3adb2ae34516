// Stand-in for the LeanTween library (outside code not to be had here): moveLocalX only, moving the
// object's local x to the target at constant speed, driven by the frames.
using UnityEngine;

public enum LeanTweenType { linear }

public static class LeanTween {

	public static LTDescr moveLocalX(GameObject gameObject, float to, float time) {
		var tween = gameObject.AddComponent<LTDescr>();
		tween.to = to;
		tween.time = time;
		return tween;
	}
}

/// <summary>One tween, run by the frames on the object that it moves.</summary>
public class LTDescr : MonoBehaviour {

	internal float to, time;
	float from, elapsed;

	/// <summary>The motion is linear, the only ease that the game asks for.</summary>
	public LTDescr setEase(LeanTweenType ease) {
		return this;
	}

	void Start () {
		from = transform.localPosition.x;
	}

	void Update () {
		elapsed += Time.deltaTime;
		var p = transform.localPosition;
		transform.localPosition = new Vector3(Mathf.Lerp(from, to, elapsed / time), p.y, p.z);
		if (elapsed >= time)
			enabled = false;
	}
}
