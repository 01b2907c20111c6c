/*
 * Steps through a level's task objects one at a time, keeping only the current one active.
 */
using UnityEngine;

public class Level : MonoBehaviour {
	public int TotalNoTask;
	public GameObject[] TaskList;
	public GameObject FinalDestinationPanel;
	public ParticleSystem SmokeParticleObj;
	public TweenRotation PaintDoorObj;
	public GameObject washingPanel;
	public TweenPosition tweenLifter;
	public Transform carPos_Paint;
	public Transform carPos_wash;
	public Transform carPos_Lifter;
	/// <summary>
	/// Starts at -1 so the first AssignNextTask activates task 0; once TotalNoTask tasks have been
	/// assigned, further calls change nothing visible.
	/// </summary>
	private int localActiveTaskNo=-1;

	public void AssignNextTask (){
		localActiveTaskNo++;
		if (localActiveTaskNo < TotalNoTask) {
			DisableAllTask ();
			// Activate required next task
			TaskList [localActiveTaskNo].SetActive (true);
		}
	}

	public void DisableAllTask(){
		for (int i = 0; i < TaskList.Length; i++) {
			TaskList [i].SetActive (false);
		}
	}
}
