/*
 * Fills a popup's title, message and button labels; its back button destroys the popup object.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUp : MonoBehaviour {

	/// <summary>
	/// Public Variables 
	/// </summary>
	public Text title_txt,msg_txt,btn_txt;

	public void InitPopUp(string title, string msg, string btnText, string backBtnAction){
		title_txt.text = title.ToString ();
		msg_txt.text = msg.ToString ();
		btn_txt.text = btnText.ToString ();
	}

	public void BackBtn(){
		Destroy (this.gameObject);
	}
}
