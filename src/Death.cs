/*
 * A trigger volume that sends its damage, through the named message, to anything that enters.
 */
using UnityEngine;

public class Death : MonoBehaviour {

	public float damage;
	public string methodName = "Damage";
	

	public void OnTriggerEnter(Collider other){
	
		other.SendMessage(methodName, damage, SendMessageOptions.DontRequireReceiver);
	
	}

}
