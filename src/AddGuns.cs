/*
 * Finds the Player-tagged object, keeps its vp_SimpleInventory, and reads the purchase value
 * stored under "Gun" plus gunNumID, or 0 if it is missing.
 */
using UnityEngine;

public class AddGuns : MonoBehaviour {

	private vp_SimpleInventory weaponInventory;
	private GameObject player;
	
	private int gunNumID;
	private int gunPurchased;
	
	// Use this for initialization
	void Start () {
		
		player = GameObject.FindGameObjectWithTag("Player");
		weaponInventory = player.GetComponent<vp_SimpleInventory>();  
		
		gunPurchased = PlayerPrefs.GetInt("Gun"+gunNumID.ToString());

	}
}
