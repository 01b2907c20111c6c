// Stand-in for the NGUI tweens TweenPosition and TweenRotation. While enabled, a tween moves its
// transform between from and to over duration seconds (scaled time) in the direction last played,
// and disables itself when it reaches the end.
using UnityEngine;

public abstract class UITweener : MonoBehaviour {
	public float duration = 1f;

	// 0 is at from, 1 is at to.
	float factor = 0f;
	int direction = 1;

	public void PlayForward() {
		direction = 1;
		enabled = true;
	}

	public void PlayReverse() {
		direction = -1;
		enabled = true;
	}

	void Update() {
		if (duration > 0f) {
			factor += direction * Time.deltaTime / duration;
		}
		else {
			factor = direction;
		}
		bool finished = (direction > 0 && factor >= 1f) || (direction < 0 && factor <= 0f);
		if (factor > 1f) factor = 1f;
		if (factor < 0f) factor = 0f;
		Sample(factor);
		if (finished) {
			enabled = false;
		}
	}

	protected abstract void Sample(float t);
}

public class TweenPosition : UITweener {
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float t) {
		transform.localPosition = Vector3.Lerp(from, to, t);
	}
}

public class TweenRotation : UITweener {
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float t) {
		transform.localEulerAngles = Vector3.Lerp(from, to, t);
	}
}
