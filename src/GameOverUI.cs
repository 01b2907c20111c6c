using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Game-over screen; its behaviour comes from BaseUI.
/// </summary>
public class GameOverUI : BaseUI {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void FixedUpdate () {
	}
}
