/*
 * Two Unity components share a gold total saved in PlayerPrefs under "Gold". CurrentGold writes
 * that total into its GoldTxt child's tk2dTextMesh on Start and on each click, and can first spawn
 * a purchase screen. EarnGold, on click, either shows its ButtonGraphic renderer and opens Tapjoy
 * offers, or shows a Vungle advert, adds VungleGoldReward to the saved gold, destroys its button
 * after one second and refreshes the store's gold label.
 */
using UnityEngine;

public class CurrentGold : MonoBehaviour 
{

		public GameObject BuyGoldScreen;
		GameObject GoldTxt;
		string SpecialName;
		int GoldAmount;

		void Start () 
		{
				// Child lookups are built from this object's name, so renaming it or removing
				// GoldTxt leaves Find returning null.
				SpecialName = gameObject.transform.name;
				GoldAmount = PlayerPrefs.GetInt ("Gold");
				GameObject.Find (SpecialName + "/GoldTxt").GetComponent<tk2dTextMesh>().text = GoldAmount.ToString ();
		}
		
		void OnClick () 
		{
				if(BuyGoldScreen != null)
				{
						Instantiate (BuyGoldScreen);
				}

				// Rereads the saved total so the label shows gold changed since Start.
				GoldAmount = PlayerPrefs.GetInt ("Gold");
				GameObject.Find (SpecialName + "/GoldTxt").GetComponent<tk2dTextMesh>().text = GoldAmount.ToString ();
		}
}

public class EarnGold : MonoBehaviour 
{
		public bool buyGoldButton;
		public bool TapJoyButton;
		public bool VungleButton;
		public int VungleGoldReward;
		
		int currentGold;
		bool isVisible = true;
		GameObject buttonIcon;
		GameObject buttonParent;
		
		string SpecialName;

		void Start () 
		{
				SpecialName = gameObject.transform.name;
				
				buttonParent = GameObject.Find (SpecialName);
				
				buttonIcon = GameObject.Find (SpecialName + "/ButtonGraphic");
				currentGold = PlayerPrefs.GetInt ("Gold");
		}

		void OnClick () 
		{
				if(TapJoyButton)
				{
						if(isVisible == true)
						{
								buttonIcon.renderer.enabled = true;
								TapjoyAndroid.showOffers();
						}
						else
						{
								buttonIcon.renderer.enabled = false;
						}				
				}

				if(VungleButton)
				{
						Vungle.displayIncentivizedAdvert(true,"user");					
				
						// Rereads the saved total. For example, 50 saved plus a reward of 25
						// stores 75.
						currentGold = PlayerPrefs.GetInt ("Gold");
						currentGold = VungleGoldReward + currentGold;
						PlayerPrefs.SetInt ("Gold",currentGold);
						PlayerPrefs.Save();
						
						Destroy (buttonParent,1.0F);	
						
						//update the store gold too:
						GameObject.Find ("Store/UI/CurrentGold/GoldTxt").GetComponent<tk2dTextMesh>().text = currentGold.ToString ();
				}

				if(buyGoldButton)
				{
				}
		}
}
