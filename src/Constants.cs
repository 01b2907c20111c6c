/*
 * Static helpers that keep sound, music, cash, score and control-mode settings in PlayerPrefs, so
 * the values persist between sessions.
 */
using UnityEngine;

public static class Constants {
	
	/// <summary>
	/// A stored 0, or no entry, means on and any other value means off, so setSound(1) mutes;
	/// isMusicOn follows the same rule.
	/// </summary>
	public static bool isSoundOn(){
		if(PlayerPrefs.GetInt("sound", 0) == 0){
			return true;
		}else{
			return false;
		}
	}

	public static bool isMusicOn(){
		if(PlayerPrefs.GetInt("music", 0) == 0){
			return true;
		}else{
			return false;
		}
	}
	
	public static void setMusic(int val){
		PlayerPrefs.SetInt("music", val);
	}
	
	public static void setSound(int val){
		PlayerPrefs.SetInt("sound", val);
	}

	public static int GetTotalCash(){
		return PlayerPrefs.GetInt ("TotalCash", 0);
	}

	/// <summary>
	/// Adds to the stored balance rather than replacing it: 300 stored plus SetTotalCash(100)
	/// leaves 400.
	/// </summary>
	public static void SetTotalCash(int newVal){
		int prevCash = GetTotalCash ();
		int totalCash = prevCash + newVal;
		PlayerPrefs.SetInt ("TotalCash", totalCash);
	}

	public static void ConsumeTotalCash(int consumeCash){
		int prevCash = GetTotalCash ();
		int totalCash = prevCash - consumeCash;
		// Clamps at zero: 50 stored minus 80 consumed stores 0, not -30.
		totalCash = (totalCash < 0) ? 0 : totalCash;
		PlayerPrefs.SetInt ("TotalCash", totalCash);
	}

	public static int GetTotalScore(){
		return PlayerPrefs.GetInt ("TotalScore", 0);
	}

	public static void SetTotalScore(int newVal){
		int prevScore = GetTotalScore ();
		int totalScore = prevScore + newVal;
		PlayerPrefs.SetInt ("TotalScore", totalScore);
	}

	public static string GetVehicleControl(){
		// Falls back to "tilt" when no control mode has been saved.
		return PlayerPrefs.GetString ("VehicleControl", "tilt");
	}

	public static void SetVehicleControl(string newVal){
		PlayerPrefs.SetString ("VehicleControl", newVal);
	}
}
