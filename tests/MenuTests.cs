/*
 * Checks the main menu and what it stores: music and sound switches, the quit dialog with its
 * energy notification, the daily bonus, the free-cash timer and rewarded videos, energy refills,
 * Google Play sign-in, ads start-up, the showcase car, the downloaded ads configuration, and the
 * cash, gift, timer and energy rules. Launch clears PlayerPrefs first, so each test sets its
 * stored values in the launch action. Time away is simulated by storing times in the past. The
 * configuration tests serve the XML from a local HttpListener on a free port, or point LoadXML at
 * a port where nothing is listening.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using Xunit;

public class MenuJobTests
{
	[Fact]
	public void MusicChoiceIsShownAndKeptAcrossARelaunch()
	{
		Game.Launch();
		Assert.Contains("AudioSource: play menu_music", Game.Heard("wait 0.1"));
		Assert.Contains("AudioSource: stop menu_music", Game.Heard("click Options MusicClicked"));
		Assert.Equal("button_off", Game.Picture("MusicButton"));

		// Launch clears PlayerPrefs, so the music choice is carried across the relaunch by hand.
		// With music off, the menu music does not start and the button still shows off.
		int music = PlayerPrefs.GetInt("music");
		Game.Launch(() => PlayerPrefs.SetInt("music", music));
		Assert.DoesNotContain("play menu_music", Game.Heard("wait 0.1"));
		Assert.Equal("button_off", Game.Picture("MusicButton"));
		Assert.Contains("AudioSource: play menu_music", Game.Heard("click Options MusicClicked"));
		Assert.Equal("button_on", Game.Picture("MusicButton"));
	}

	[Fact]
	public void SoundOffSilencesClicksAndSoundOnPlaysThem()
	{
		Game.Launch();
		Game.Play("wait 0.1");
		// Turning sound off makes its own click silent and silences later clicks; turning it back
		// on plays the click of that same press.
		Assert.DoesNotContain("one shot", Game.Heard("click Options SoundClicked"));
		Assert.Equal("button_off", Game.Picture("SoundButton"));
		Assert.DoesNotContain("one shot", Game.Heard("click QuitDialog NoPressed"));
		Assert.Contains("AudioSource: one shot button_click", Game.Heard("click Options SoundClicked"));
		Assert.Equal("button_on", Game.Picture("SoundButton"));
	}

	[Theory]
	[InlineData(3f, true)]
	[InlineData(10f, false)]
	public void QuitDialogNoKeepsTheGameYesQuitsAndSchedulesEnergyNotification(float energy, bool scheduled)
	{
		// With energy 3, quitting schedules notification 1, titled Energy Reloaded!, for 600 s
		// later; with energy 10 it schedules none.
		Game.Launch(() => PlayerPrefs.SetFloat("Energy", energy));
		Game.Play("wait 0.1");
		// NoPressed only plays the click and leaves Engine.quit false; YesPressed sets it.
		Assert.Contains("one shot button_click", Game.Heard("click QuitDialog NoPressed"));
		Assert.False(Engine.quit);
		string heard = Game.Heard("click QuitDialog YesPressed");
		Assert.True(Engine.quit);
		Assert.Equal(scheduled, heard.Contains("Notifications: scheduled 1 \"Energy Reloaded!\" in 600 s"));
	}

	[Fact]
	public void DailyBonusShowsAfterOneSecondAndCollectPaysTheFirstGift()
	{
		Game.Launch();
		// The bonus panel appears between 0.9 s and 1.1 s after launch with the day-1 gift, and
		// collecting it pays 100 cash and closes the panel.
		Game.Play("wait 0.9");
		Assert.False(Game.Shown("DailyBonus"));
		Game.Play("wait 0.2");
		Assert.True(Game.Shown("DailyBonus"));
		Assert.Equal("gift_day1", Game.Picture("GiftImage"));
		Game.Play("click DailyBonus CollectReward");
		Assert.Equal("100", Game.Label("TotalCashText"));
		Assert.False(Game.Shown("DailyBonus"));
	}

	[Fact]
	public void FreeCashTimerRewardPaysOnceThenShowsTheRunningTimer()
	{
		Game.Launch();
		// The first collect pays 100 and switches to the no-timer panel; the second pays nothing
		// and shows the running timer.
		Game.Play("open FreeCashPanel", "wait 0.1", "click FreeCashPanel CollectTimerReward");
		Assert.Equal(100, PlayerPrefs.GetInt("TotalCash"));
		Assert.Equal("100", Game.Label("TotalCashText"));
		Assert.True(Game.Shown("TimerRewardPanel_No_Timer"));
		Game.Play("wait 0.1", "click FreeCashPanel CollectTimerReward");
		Assert.Equal(100, PlayerPrefs.GetInt("TotalCash"));
		Assert.True(Game.Shown("TimerRewardPanel_timer_running"));
	}

	[Theory]
	[InlineData(FreeCashPanel.videos.HeyzappRewardVideo)]
	[InlineData(FreeCashPanel.videos.UnityRewardVideo)]
	public void FinishedRewardedVideoPaysTheVideoReward(FreeCashPanel.videos route)
	{
		Game.LaunchWithAds();
		Game.Play("open FreeCashPanel", "wait 0.1");
		// The video route is set on the panel after it opens; either finished video pays 100 cash.
		Game.Find<FreeCashPanel>().VideoType = route;
		Game.Play("click FreeCashPanel VideoRewards", "wait 0.1");
		Assert.Equal(100, PlayerPrefs.GetInt("TotalCash"));
		Assert.Equal("100", Game.Label("TotalCashText"));
	}

	[Fact]
	public void LaunchFromTheEnergyNotificationRefillsEnergy()
	{
		// launchNotificationId is static and set before the launch; the finally puts it back to -1
		// so later tests launch without it.
		AndroidNotificationManager.launchNotificationId = 1;
		try
		{
			Game.Launch(() => PlayerPrefs.SetFloat("Energy", 3));
			Game.Play("wait 0.1");
			// With launch notification 1, this call refills energy from 3 to 10 and updates the
			// label.
			SA_Singleton<AndroidNotificationManager>.Instance.LocadAppLaunchNotificationId();
		}
		finally { AndroidNotificationManager.launchNotificationId = -1; }
		Assert.Equal("10", Game.Label("EnergyText"));
		Assert.Equal(10f, PlayerPrefs.GetFloat("Energy"));
	}

	[Theory]
	[InlineData(null, "Google Play: signing in with the device's account")]
	[InlineData("old-player", "Google Play: signing in with the device's account")]
	[InlineData("me@example.com", "Google Play: signing in with me@example.com")]
	public void GooglePlaySignInStoresOnlyTheFirstAccount(string stored, string signIn)
	{
		// Each case starts disconnected and is connected after 1.1 s. With nothing stored, the
		// device account signs in and is stored. With old-player stored, the device account signs
		// in and old-player is kept. In the third case, the stored value itself is used to sign
		// in.
		GooglePlayConnection.State = GPConnectionState.STATE_DISCONNECTED;
		Game.Launch(() => { if (stored != null) PlayerPrefs.SetString("PlayerGPS", stored); });
		Assert.Contains(signIn, Game.Heard("wait 1.1"));
		Assert.Equal(GPConnectionState.STATE_CONNECTED, GooglePlayConnection.State);
		Assert.Equal(stored ?? GooglePlayManager.deviceAccount, PlayerPrefs.GetString("PlayerGPS"));
	}

	[Fact]
	public void AdsStartWithTheStoredIdsAndShowTheInterstitial()
	{
		// Heard wraps the whole launch, so the start-up lines of AdMob, Heyzap and Unity Ads are
		// captured.
		string output = Game.Heard(() => Game.LaunchWithAds());
		Assert.Contains("AdMob: initialized with banner id banner-id", output);
		Assert.Contains("AdMob: interstitial unit id interstitial-id", output);
		Assert.Contains("AdMob: banner shown", output);
		Assert.Contains("Heyzap: started with id heyzap-id", output);
		Assert.Contains("Unity Ads: initialized with id unity-id (test mode)", output);
		Assert.Contains("AdMob: interstitial shown", Game.Heard("click IntegrationManager ShowStaticAd Admob"));

		// Back in the menu, the scene's second AllAds leaves the ads to the kept one.
		Game.StartLevel(1, 1);
		// Neither start-up line is printed again, and the AllAds found in the scene is the kept
		// instance.
		output = Game.Heard("click UIManager PauseBtnClicked", "click PauseUI Home", "wait 0.1");
		Assert.DoesNotContain("AdMob: banner shown", output);
		Assert.DoesNotContain("Heyzap: started", output);
		Assert.Same(Game.Find<AllAds>(), AllAds.instance);
	}

	[Fact]
	public void ShowcaseCarSpinsSlowlyAndTurnsWithADrag()
	{
		Game.Launch();
		Game.Play("wait 0.1");
		Transform car = Game.Obj("ShowcaseCar").transform;
		// Left alone, the car turns by -0.2 degrees in 1 s; the assertion rounds both values to
		// three decimals before comparing.
		float start = car.localEulerAngles.y;
		Game.Play("wait 1");
		Assert.Equal(-0.2, car.localEulerAngles.y - start, 3);
		start = car.localEulerAngles.y;
		// A drag of 100 followed by one 0.02 s frame turns the car by -3.2 degrees.
		Game.Play("drag 100", "wait 0.02");
		Assert.Equal(-3.2, car.localEulerAngles.y - start, 3);
	}

	[Fact]
	public void ShowcaseCarGetsAListedColourAndItsWheelTweensStopAfterThreeSeconds()
	{
		Game.Launch();
		// At 2.9 s the body wears one of the three listed materials and the wheel tweens still
		// run; by 3.1 s all four have stopped.
		Game.Play("wait 2.9");
		Assert.Contains(Game.Obj("ShowcaseBody").GetComponent<MeshRenderer>().material.name, new[] { "car_red", "car_blue", "car_yellow" });
		Assert.True(Game.Obj("Wheel_1").GetComponent<TweenRotation>().enabled);
		Game.Play("wait 0.2");
		Assert.All(Enumerable.Range(1, 4), i => Assert.False(Game.Obj("Wheel_" + i).GetComponent<TweenRotation>().enabled));
	}
}

public class AdsConfigurationTests
{
	static readonly string[] keys = { "AdmobBannerID", "AdmobInterstitials", "Heyzap", "Unity", "Analytics", "Banner", "OnPlay", "Pause", "Home", "Replay", "Exit" };

	/// <summary>
	/// Binding to port 0 lets the system pick an unused loopback port. The probe is stopped at
	/// once, so the port is either served by the HttpListener or left with nothing listening.
	/// </summary>
	static int FreePort()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return port;
	}

	[Fact]
	public void DownloadedConfigurationIsStoredInPlayerPrefs()
	{
		// Expected values in the order of keys; the XML element AdmobBanner is stored under the
		// key AdmobBannerID.
		string[] values = { "banner-7", "interstitial-7", "heyzap-7", "unity-7", "UA-7", "false", "Heyzap", "Unity", "Admob", "Heyzap", "Admob" };
		string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><AdsData><AdID_Android><AdmobBanner>banner-7</AdmobBanner>"
			+ "<AdmobInterstitials>interstitial-7</AdmobInterstitials><Heyzap>heyzap-7</Heyzap><Unity>unity-7</Unity><Analytics>UA-7</Analytics>"
			+ "</AdID_Android><AdSettings><Banner>false</Banner><OnPlay>Heyzap</OnPlay><Pause>Unity</Pause><Home>Admob</Home>"
			+ "<Replay>Heyzap</Replay><Exit>Admob</Exit></AdSettings></AdsData>";
		string url = "http://127.0.0.1:" + FreePort() + "/";
		using HttpListener server = new HttpListener();
		server.Prefixes.Add(url);
		server.Start();
		// Answers a single request with the XML and its exact byte length, then closes the
		// response.
		server.GetContextAsync().ContinueWith(request =>
		{
			byte[] body = Encoding.UTF8.GetBytes(xml);
			request.Result.Response.ContentLength64 = body.Length;
			request.Result.Response.OutputStream.Write(body, 0, body.Length);
			request.Result.Response.Close();
		});
		Game.Launch();
		// The url is replaced right after launch, and the download is expected to finish within
		// the 0.1 s wait.
		Game.Find<LoadXML>().url = url + "AdsData.xml";
		Game.Play("wait 0.1");
		Assert.Equal(values, keys.Select(key => PlayerPrefs.GetString(key)));
	}

	[Fact]
	public void FailedDownloadLogsAnErrorAndStoresNothing()
	{
		Game.Launch();
		Game.Find<LoadXML>().url = "http://127.0.0.1:" + FreePort() + "/AdsData.xml";
		// With no server the download fails, an error line is printed and none of the eleven keys
		// exists.
		Assert.Contains("ERROR: ", Game.Heard("wait 0.1"));
		Assert.DoesNotContain(keys, PlayerPrefs.HasKey);
	}
}

public class MenuRuleTests
{
	[Fact]
	public void SetTotalCashAddsAndConsumeTotalCashStopsAtZero()
	{
		Game.Launch();
		// SetTotalCash adds to the total: 200 + 50 = 250. Consuming 100 leaves 150, and consuming
		// 300 from 150 stops at 0 rather than going negative.
		Constants.SetTotalCash(200);
		Constants.SetTotalCash(50);
		Assert.Equal(250, Constants.GetTotalCash());
		Constants.ConsumeTotalCash(100);
		Assert.Equal(150, Constants.GetTotalCash());
		Constants.ConsumeTotalCash(300);
		Assert.Equal(0, Constants.GetTotalCash());
	}

	[Theory]
	[InlineData(23, false)]
	[InlineData(25, true)]
	public void DailyBonusReturnsOnlyAfterADay(int hoursAway, bool shown)
	{
		Game.Launch(() =>
		{
			// LoginDayTime is stored 23 or 25 hours back; the bonus is shown only for 25, more
			// than a day later.
			PlayerPrefs.SetInt("HasLogin", 0);
			PlayerPrefs.SetString("LoginDayTime", DateTime.Now.AddHours(-hoursAway).ToString());
		});
		Game.Play("wait 1.1");
		Assert.Equal(shown, Game.Shown("DailyBonus"));
	}

	[Fact]
	public void SeventhGiftPaysItsRewardAndWrapsTheCounter()
	{
		// With six gifts collected, the seventh is due: it shows gift_day7, pays 500 cash and
		// wraps the counter back to 0.
		Game.Launch(() => PlayerPrefs.SetInt("CurrentGiftCollected", 6));
		Game.Play("wait 1.1");
		Assert.Equal("gift_day7", Game.Picture("GiftImage"));
		Game.Play("click DailyBonus CollectReward");
		Assert.Equal("500", Game.Label("TotalCashText"));
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentGiftCollected"));
	}

	[Theory]
	[InlineData(600, "Collect In:\n00h 19m 59s")]
	[InlineData(1900, "Collect!\n100 Cash")]
	public void FreeCashCountdownResumesFromTimeAway(int secondsAway, string shown)
	{
		Game.Launch(() =>
		{
			// A 1800 s timer with 600 s away leaves 1200 s, shown as 00h 19m 59s; with 1900 s away
			// the timer has run out and the panel offers 100 cash.
			PlayerPrefs.SetFloat("RewardTimer", 1800);
			PlayerPrefs.SetString("LastGameTime", DateTime.Now.AddSeconds(-secondsAway).ToBinary().ToString());
		});
		Game.Play("open FreeCashPanel", "wait 0.1");
		Assert.Equal(shown, Game.Label("FreeCashTimeText"));
	}

	[Theory]
	[InlineData(599, "4")]
	[InlineData(601, "10")]
	public void EnergyRefillsOnlyAfterMoreThanTenMinutesAway(int secondsAway, string shown)
	{
		Game.Launch(() => PlayerPrefs.SetFloat("Energy", 4));
		Game.Play("wait 0.1");
		// NowDate is written after launch, just before the call; energy stays at 4 for 599 s away
		// and refills to 10 for 601 s away.
		PlayerPrefs.SetString("NowDate", DateTime.Now.AddSeconds(-secondsAway).ToBinary().ToString());
		SA_Singleton<AndroidNotificationManager>.Instance.LocadAppLaunchNotificationId();
		Assert.Equal(shown, Game.Label("EnergyText"));
	}
}
