/*
 * Reads the ad-network keys that LaunchController saved to PlayerPrefs and starts the ad SDKs with
 * them. Once the stored launch count reaches a threshold, it requests each ad whose flag is set.
 * Escape quits the app.
 */
using UnityEngine;

public class AdInitializations : MonoBehaviour {
	
	//Chartboost Keys
	private string ChartDroidId;
	private string ChartDroidSignature;
	private string ChartAppleId;
	private string ChartAppleSignature;
	
	//Vungle Keys
	private string VungleDroidId;
	private string VungleAppleId;
	
	//TapJoy Keys
	private string TapDroidAppId;
	private string TapDroidAppSecret;
	private string TapDroidCurrency;
	
	private string TapAppleAppId;
	private string TapAppleAppSecret;
	private string TapAppleCurrency;
	
	//Ad booleans
	public bool ShowInterstitial;
	public bool ShowMoreGames;
	public bool ShowVungleVideo;
	
	public int NumGameLaunchesBeforeAdsShown;
	
	// Use this for initialization
	void Start () {
		// Each key falls back to the field's current value when PlayerPrefs lacks it.
		// LaunchController.Start writes these same keys, so whatever it stored in this launch or
		// an earlier one is what is read here.
		ChartDroidId = PlayerPrefs.GetString("ChartDroidId",ChartDroidId);
		ChartDroidSignature = PlayerPrefs.GetString("ChartDroidSignature",ChartDroidSignature);
		ChartAppleId = PlayerPrefs.GetString("ChartAppleId",ChartAppleId);
		ChartAppleSignature = PlayerPrefs.GetString("ChartAppleSignature",ChartAppleSignature);
		
		VungleDroidId = PlayerPrefs.GetString("VungleDroidId",VungleDroidId);
		VungleAppleId = PlayerPrefs.GetString("VungleAppleId",VungleAppleId);
		
		TapDroidAppId = PlayerPrefs.GetString("TapDroidAppId",TapDroidAppId);
		TapDroidAppSecret = PlayerPrefs.GetString("TapDroidAppSecret",TapDroidAppSecret);
		TapDroidCurrency = PlayerPrefs.GetString("TapDroidCurrency",TapDroidCurrency);
		
		TapAppleAppId = PlayerPrefs.GetString("TapAppleAppId",TapAppleAppId);
		TapAppleAppSecret = PlayerPrefs.GetString("TapAppleAppSecret",TapAppleAppSecret);
		TapAppleCurrency = PlayerPrefs.GetString("TapAppleCurrency",TapAppleCurrency);
		
		//Chartboost Initializations
		Chartboost.init(ChartDroidId, ChartDroidSignature, ChartAppleId, ChartAppleSignature, true);
		Chartboost.cacheInterstitial(CBLocation.Default);
		Chartboost.cacheMoreApps();
		
		//Vungle Initializations
		Vungle.init(VungleDroidId, VungleAppleId);
		
		//Tapjoy Initializations
		TapjoyAndroid.init(TapDroidAppId, TapDroidAppSecret);
		
		// LaunchController increments NumberOfTimesPlayed on every start, and a missing key reads
		// 0. With a threshold of 3, ads appear from the third launch on.
		if(PlayerPrefs.GetInt("NumberOfTimesPlayed") >= NumGameLaunchesBeforeAdsShown) {
		
			// The interstitial and more-games requests go by message to objects found by name, so
			// FreeGameObject and MoreGameObject must exist in the scene.
			if(ShowInterstitial) {
				GameObject.Find("FreeGameObject").SendMessage("RequestPlayHavenContent");
			}
			
			if(ShowMoreGames) {
				GameObject.Find("MoreGameObject").SendMessage("RequestPlayHavenContent");
			}
			
			if(ShowVungleVideo) {
				Vungle.displayIncentivizedAdvert(true, "user");
			}
		
		}
		
	}
	
	void Update () {
		
		// On Android the back button arrives as Escape, so it also exits the app here.
		if (Input.GetKeyDown(KeyCode.Escape))
        	Application.Quit();
		
	}
}
