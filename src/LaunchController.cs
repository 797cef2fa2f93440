/*
 * Runs at launch to count app starts, grant starting gold once, and copy Inspector-set shop costs
 * and ad-network keys into PlayerPrefs. AdInitializations reads the keys and the count from there.
 */
using UnityEngine;

public class LaunchController : MonoBehaviour {
	
	public int StartingGold;
	public int Special1Cost;
	public int Special2Cost;
	public int Special3Cost;
	public int Special4Cost;
	public int Special5Cost;
	
	//Set true when ads were removed
	public bool NoAds;
	
	//Chartboost Keys
	public string ChartDroidId;
	public string ChartDroidSignature;
	public string ChartAppleId;
	public string ChartAppleSignature;
	
	//Vungle Keys
	public string VungleDroidId;
	public string VungleAppleId;
	
	//TapJoy Keys
	public string TapDroidAppId;
	public string TapDroidAppSecret;
	public string TapDroidCurrency;
	
	public string TapAppleAppId;
	public string TapAppleAppSecret;
	public string TapAppleCurrency;

	
	// Use this for initialization
	void Start () {
		
		// A missing key reads 0, so the first launch makes it 1. AdInitializations compares this
		// count with its ad threshold.
		int numPlayed = PlayerPrefs.GetInt("NumberOfTimesPlayed");
		numPlayed++;
		
		PlayerPrefs.SetInt("NumberOfTimesPlayed",numPlayed);
		// The count is saved at once. The gold, cost and key writes below are saved by the second
		// Save at the end.
		PlayerPrefs.Save();
		
		// Only the first counted launch adds StartingGold to whatever Gold holds; for example, 0
		// plus 100 gives 100.
		if(numPlayed == 1) {
			int goldAmount = PlayerPrefs.GetInt("Gold");
			goldAmount = goldAmount + StartingGold;
			PlayerPrefs.SetInt("Gold",goldAmount);
		}
		
		// Costs and keys are rewritten on every launch, so Inspector edits replace the stored
		// values on the next start.
		PlayerPrefs.SetInt("Special1Cost",Special1Cost);
		PlayerPrefs.SetInt("Special2Cost",Special2Cost);
		PlayerPrefs.SetInt("Special3Cost",Special3Cost);
		PlayerPrefs.SetInt("Special4Cost",Special4Cost);
		PlayerPrefs.SetInt("Special5Cost",Special5Cost);		
		
		//Chartboost Keys
		PlayerPrefs.SetString("ChartDroidId",ChartDroidId);
		PlayerPrefs.SetString("ChartDroidSignature",ChartDroidSignature);
		PlayerPrefs.SetString("ChartAppleId",ChartAppleId);
		PlayerPrefs.SetString("ChartAppleSignature",ChartAppleSignature);
		
		//Vungle Keys
		PlayerPrefs.SetString("VungleDroidId",VungleDroidId);
		PlayerPrefs.SetString("VungleAppleId",VungleAppleId);
		
		//TapJoy Keys
		PlayerPrefs.SetString("TapDroidAppId",TapDroidAppId);
		PlayerPrefs.SetString("TapDroidAppSecret",TapDroidAppSecret);
		PlayerPrefs.SetString("TapDroidCurrency",TapDroidCurrency);
		
		PlayerPrefs.SetString("TapAppleAppId",TapAppleAppId);
		PlayerPrefs.SetString("TapAppleAppSecret",TapAppleAppSecret);
		PlayerPrefs.SetString("TapAppleCurrency",TapAppleCurrency);
		
		PlayerPrefs.Save();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
