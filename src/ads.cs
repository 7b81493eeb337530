/*
 * Turns finished-ad events into scene changes and pays out rewarded-video rewards. The public
 * adsType code picks the destination, and HandleOnAdClosed and ShowInterstitial route it the same
 * way. DoubleCoinAd and ExtraLifeAd set a reward flag before starting a video. RewardPlayer pays
 * out the flagged reward and clears it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ads : Singleton<ads>
{
	public int adsType;
	bool co;
	public UnityAds unityAds;
	bool isRewardDoubleCoins=false;
	bool isRewardExtraLife=false;

	void OnLevelWasLoaded()
	{
		RequestInterstitial();

	}
	// Use this for initialization
	void Start () {
		co = false;
		RequestInterstitial ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void RequestInterstitial()
	{


		string adUnitId = "ca-app-pub-0000000000000000/0000000000";

	}
	public void HandleOnAdClosed(object sender, System.EventArgs args)
	{
		print("HandleAdClosed event received");
		// Code 1 reloads the level and logs a retry. Code 2 unpauses and opens menu, and 3 records
		// GamePlay, zeroes points and opens levelselect. Code 4 zeroes points and opens menu, and
		// 5 unpauses and opens levelselect. Each branch resets adsType to 0 first.
		if (adsType==1) {
			adsType = 0;
			Application.LoadLevel(Application.loadedLevel);
			AnalyticsManager.LevelRetry ();
		}
		if (adsType == 2) {
			adsType = 0;
			Time.timeScale = 1f;
			Application.LoadLevel ("menu");
		}
		if (adsType == 3) {
			adsType = 0;
			PlayerPrefsManager.SetlastSceneName ("GamePlay");
			playerenter.points = 0;
			SceneManager.LoadScene ("levelselect");
		}
		if (adsType == 4) {
			adsType = 0;
			playerenter.points = 0;
			SceneManager.LoadScene ("menu");
		}
		if (adsType == 5) {
			adsType = 0;
			Time.timeScale = 1f;
			SceneManager.LoadScene ("levelselect");
		}
	}
	
	public void HandleOnAdLeavingApplication(object sender, System.EventArgs args)
	{
		print("HandleAdLeavingApplication event received");

	}

	public void ShowInterstitial()
	{
		if (adsType==1) {
			adsType = 0;
			Application.LoadLevel(Application.loadedLevel);
			AnalyticsManager.LevelRetry ();
		}
		if (adsType == 2) {
			adsType = 0;
			Time.timeScale = 1f;
			Application.LoadLevel ("menu");
		}
		if (adsType == 3) {
			adsType = 0;
			PlayerPrefsManager.SetlastSceneName ("GamePlay");
			playerenter.points = 0;
			SceneManager.LoadScene ("levelselect");
		}
		if (adsType == 4) {
			adsType = 0;
			playerenter.points = 0;
			SceneManager.LoadScene ("menu");
		}
		if (adsType == 5) {
			adsType = 0;
			Time.timeScale = 1f;
			SceneManager.LoadScene ("levelselect");
		}

	}

	public string GetUnityAdId()
	{
	
		return "YOUR_UNITY_GAME_ID";
	}








	//---- UnityAds------
	public void DoubleCoinAd(){
		
		// The flag tells RewardPlayer which reward to give. ExtraLifeAd clears it, so a skipped
		// double-coins video pays nothing on a later extra-life video.
		isRewardDoubleCoins = true;
		unityAds.ShowUnityRewardedVideoAd ();
	}

	public void ExtraLifeAd(){
	
		isRewardDoubleCoins = false;
		isRewardExtraLife = true;
		unityAds.ShowUnityRewardedVideoAd ();
	
	}
		

	public bool IsVideoAdAvailable(){

		if (unityAds.isVideoLoaded ())
			return true;
		else
			return false;
	
	
	}

	public void RewardPlayer(){
	
		// DoubleCoinAd leaves the extra-life flag set, so if both flags are set, double coins
		// wins.
		if (isRewardDoubleCoins) {

			// With 30 points and 100 saved, the save becomes 130 and points becomes 60.
			PlayerPrefs.SetFloat ("point", playerenter.points + PlayerPrefs.GetFloat ("point"));
			playerenter.points *= 2;

			isRewardDoubleCoins = false;
		
		
		}else if (isRewardExtraLife) {
			// The extra life goes through the playerenter component on the main camera, and time
			// then resumes.
			Camera.main.GetComponent<playerenter> ().ExtraLife ();
			isRewardExtraLife = false;
			Time.timeScale = 1f;

		}
			
	}





}
