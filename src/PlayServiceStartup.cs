/*
 * Hooks the Google Play connection result, then after one second connects unless already
 * connected, passing the saved PlayerGPS account when it contains an @. After a successful
 * connection, if no PlayerGPS is stored yet, the current account is saved there so later launches
 * reuse it.
 */
using UnityEngine;

public class PlayServiceStartup : MonoBehaviour
{
	

	// Use this for initialization
	void Start ()
	{
		
		GooglePlayConnection.ActionConnectionResultReceived += ActionLogin;
		Invoke("Login",1f);
	
	}
	
	void Login()
	{
		if(GooglePlayConnection.State != GPConnectionState.STATE_CONNECTED) {
			if (PlayerPrefs.HasKey("PlayerGPS") == true && PlayerPrefs.GetString ("PlayerGPS").Contains ("@")) 
			{
				GooglePlayConnection.Instance.Connect(PlayerPrefs.GetString("PlayerGPS"));
				
			}
			else 
			{
				GooglePlayConnection.Instance.Connect();
			}
		}
		
	}
	
	private void ActionLogin(GooglePlayConnectionResult result) {
		if(result.IsSuccess) 
		{
			if(PlayerPrefs.HasKey("PlayerGPS") == false) {
				PlayerPrefs.SetString("PlayerGPS", GooglePlayManager.Instance.currentAccount);
			}
		}
	}
}
