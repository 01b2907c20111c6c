// Stand-in for VehicleControl, the car controller of the car kit. Only the inputs the game sets are
// kept; the kit's physics is not rebuilt, so the car does not move by itself.
using UnityEngine;

public class VehicleControl : MonoBehaviour {
	public float speed;
	public float accel;
	public float steer;
}
