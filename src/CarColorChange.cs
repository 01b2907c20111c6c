/*
 * Picks a random body material on start and, DisableTime seconds later, stops every listed
 * rotation tween.
 */
using UnityEngine;

public class CarColorChange: MonoBehaviour {

	public Material[] CarColorList;
	public MeshRenderer bodyMesh;
	public TweenRotation[] tweenRotaionList;
	public float DisableTime;

	void Start (){
		ApplyRandomCarColor ();
		// FinishedPoint is invoked by name, so renaming it breaks this timer.
		Invoke ("FinishedPoint", DisableTime);
	}

	void ApplyRandomCarColor(){
		bodyMesh.material = CarColorList [Random.Range(0, CarColorList.Length)];
	}

	public void FinishedPoint(){
		for (int i = 0; i < tweenRotaionList.Length; i++) {
			tweenRotaionList [i].enabled = false;
		}
	}
}
