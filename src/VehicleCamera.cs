using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main camera: follows the player's car and passes the pedal and steering input to its
/// VehicleControl.
/// </summary>
public class VehicleCamera : MonoBehaviour {

	public bool isEndingPoint, isAnimate;
	public Vector3 offset, animateOffset;
	public GameObject steeringButtons;

	private PlayerController player = null;
	private float accelForward, accelBack;

	// Also runs when the camera is enabled again after the pause menu, where VehicleSettings could
	// not find it.
	void OnEnable () {
		SetButtonsPosition();
	}

	void Update () {
		if (Constants.GetVehicleControl() == "tilt") {
			CarSteer(Input.acceleration.x);
		}
	}

	void LateUpdate () {
		if (isEndingPoint || Car() == null) {
			return;
		}
		transform.position = player.transform.position + (isAnimate ? animateOffset : offset);
	}

	VehicleControl Car () {
		if (player == null) {
			player = FindObjectOfType<PlayerController>();
		}
		if (player == null) {
			return null;
		}
		return player.GetComponent<VehicleControl>();
	}

	public void CarAccelForward (float amount) {
		accelForward = amount;
		if (Car() != null) {
			Car().accel = accelForward - accelBack;
		}
	}

	public void CarAccelBack (float amount) {
		accelBack = amount;
		if (Car() != null) {
			Car().accel = accelForward - accelBack;
		}
	}

	public void CarSteer (float amount) {
		if (Car() != null) {
			Car().steer = amount;
		}
	}

	public void SetButtonsPosition () {
		steeringButtons.SetActive(Constants.GetVehicleControl() != "tilt");
	}
}
