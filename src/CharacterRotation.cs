/*
 * Spins this object about Y, following horizontal finger drags and drifting slowly when untouched.
 */
using UnityEngine;

public class CharacterRotation : MonoBehaviour {
	
	public Transform target;
	public float speed = 2f;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.touchCount > 0) {
			if (Input.GetTouch (0).phase == TouchPhase.Moved) {
				Vector2 deltaPos = Input.GetTouch (0).deltaPosition;
				transform.Rotate (new Vector3 (0, -1 * deltaPos.x * speed * 0.8f * Time.deltaTime, 0));
			} 
		}
		else{
			// With speed 2 this idles at 0.2 degrees per second; a touch that is held still stops
			// all rotation.
			transform.Rotate (new Vector3 (0, -1 * speed * 0.1f * Time.deltaTime, 0));
		}
	}
}
