/*
 * Refills the player's Energy to 10 in PlayerPrefs and in the scene's EnergySystem. On pause or
 * quit it saves the time as NowDate and, if Energy is below 10, schedules local notification id 1;
 * on launch it refills when opened from that notification or when more than 600 seconds have
 * passed since NowDate.
 */
using UnityEngine;
using System;
public class NotificationManager : MonoBehaviour
{

	public DateTime CurrentTime;
	public DateTime PreviousTime;

	private DateTime OldDate;
	private DateTime currentDate;
	private TimeSpan Difference;
 
	/// <summary>
	/// Static, so it outlives scenes; the first Awake keeps its object alive and any later copy
	/// destroys itself.
	/// </summary>
	public static bool isLoaded = false;

	void Awake()
	{
		if (!isLoaded) 
		{	
			DontDestroyOnLoad (gameObject);
			isLoaded = true;
		}
		else 
		{
			Destroy(gameObject);
		}
	}

	private void OnNotificationIdLoaded(int notificationid) {
		// Id 1 is the id LaunchNotification schedules, so opening from it refills Energy and
		// cancels that notification.
		if(notificationid == 1) 
		{
			EnergyFullNotification();
			SA_Singleton<AndroidNotificationManager>.Instance.CancelLocalNotification(notificationid, true);
		}

		// For a negative id, e.g. NowDate saved 700 s ago with Energy 4: 700 > 600, so Energy is
		// set to 10.
		if (notificationid < 0) 
		{
		

			currentDate = DateTime.Now;

			// Start writes NowDate before requesting the id, so the key exists and holds a
			// DateTime.ToBinary value.
			long nowDateBinary = System.Convert.ToInt64(PlayerPrefs.GetString("NowDate"));
			DateTime oldDate = DateTime.FromBinary(nowDateBinary);
			print("oldDate: " + oldDate);
			Difference = currentDate.Subtract(oldDate);
			if (Difference.TotalSeconds > 600 && PlayerPrefs.GetFloat("Energy") < 10)
			{
				PlayerPrefs.SetFloat ("Energy", 10f);
				FindObjectOfType<EnergySystem>().UpdateEnergy(10f);
			}
			print ("diff in T Seconds :  " + Difference.TotalSeconds);
		}
	}

	public void EnergyFullNotification()
	{
		PlayerPrefs.SetFloat("Energy", 10f); 
		FindObjectOfType<EnergySystem>().UpdateEnergy(10f);
	}


	

	void Start() {
		if (PlayerPrefs.HasKey ("NowDate") == false) 
		{
			PlayerPrefs.SetString("NowDate", System.DateTime.Now.ToBinary().ToString());
		}
		
		SA_Singleton<AndroidNotificationManager>.instance.OnNotificationIdLoaded += OnNotificationIdLoaded;
		SA_Singleton<AndroidNotificationManager>.instance.LocadAppLaunchNotificationId();
	}


	public void LaunchNotification()
	{
		if (PlayerPrefs.GetFloat("Energy") < 10)
		{
			AndroidNotificationBuilder builder = new AndroidNotificationBuilder(1, "Energy Reloaded!", "Your Energy is loaded! Missions are organised to complete! Go and get the Command!",600);
			builder.SetIconName("notification_icon_name");
			builder.SetSoundName("sound_notify");
			builder.SetVibration(true);
			if (SA_Singleton<AndroidNotificationManager>.instance != null) {
				SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification(builder);
			}
		}

	}

	void OnApplicationPause(bool pause) {
		Debug.Log("Paused");
		// Going to background schedules the notice and saves the time; returning cancels every
		// pending notice.
		if (pause)
		{
			LaunchNotification();
			PlayerPrefs.SetString("NowDate", System.DateTime.Now.ToBinary().ToString());
		}
		else 
		{
			SA_Singleton<AndroidNotificationManager>.Instance.CancelAllLocalNotifications();
	}
	}

	void OnApplicationQuit() {
		LaunchNotification();

		PlayerPrefs.SetString("NowDate", System.DateTime.Now.ToBinary().ToString());

	}
	
}
