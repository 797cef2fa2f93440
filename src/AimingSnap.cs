using UnityEngine;

/// <summary>
/// Aiming Snap
/// 
/// This script allows the player's aiming to snap to nearby enemies when aiming near them.
/// </summary>

public class AimingSnap : MonoBehaviour
{
	#region Inspector Members
	[SerializeField]
	[Tooltip("The !!!FPS Player object")]
	private GameObject player;
	[SerializeField]
	[Tooltip("The !!!FPS Camera object")]
	private GameObject cameraObject;
	[SerializeField]
	float snapSensitivity;
	[SerializeField]
	float distanceToCheck;
	[SerializeField]
	LayerMask layerMask;
	#endregion

	#region Script Members
	SmoothMouseLook smoothMouseLook;
	SmoothMouseLook thisSmoothMouseLook;
	RaycastHit hit;
	bool hasSeenEnemy;
	float originalSensitivity;
	#endregion

	void Start()
	{
		smoothMouseLook = cameraObject.GetComponent<SmoothMouseLook>();
		// The base value comes from sensitivity but is written back into sensitivityAmt on both
		// components.
		originalSensitivity = smoothMouseLook.sensitivity;
		thisSmoothMouseLook = GetComponent<SmoothMouseLook> ();
		// Rotation is copied from the camera once, after one second; Update overwrites position
		// every frame.
		Invoke ("SetPosition", 1f);
	}
	void Update ()
	{
		// Check if we are in Line of Sight to an enemy.  If so, set the sensitivity to snap
		transform.position = new Vector3 (player.transform.position.x, cameraObject.transform.position.y, player.transform.position.z);
		Debug.DrawRay (transform.position, transform.forward * distanceToCheck, Color.blue);
		// Only layers in layerMask are hit, so a closer non-enemy collider blocks the enemy behind
		// it.
		if (Physics.Raycast (transform.position, transform.forward, out hit, distanceToCheck, layerMask)) {
			if (hit.collider.CompareTag ("Enemy")) {
				hasSeenEnemy = true;
				smoothMouseLook.currentEnemy = hit.collider.gameObject;
				smoothMouseLook.isSnapping = true;
				thisSmoothMouseLook.sensitivityAmt = snapSensitivity;
				smoothMouseLook.sensitivityAmt = snapSensitivity;
			} else {
				// A non-enemy hit restores defaults every frame it persists and leaves
				// hasSeenEnemy set.
				SetOriginalValues ();
			}
		} else if (hasSeenEnemy) {
			hasSeenEnemy = false;
			SetOriginalValues ();
		}
	}
	/// <summary>
	/// Match this object's position and rotation to the camera, so the raycast goes straight forward
	/// </summary>
	void SetPosition()
	{
		transform.position = cameraObject.transform.position;
		transform.rotation = cameraObject.transform.rotation;
	}
	/// <summary>
	/// Set the members back to the original values.  Resets them all
	/// </summary>
	void SetOriginalValues()
	{
		thisSmoothMouseLook.sensitivityAmt = originalSensitivity;
		smoothMouseLook.sensitivityAmt = originalSensitivity;
		smoothMouseLook.currentEnemy = null;
		smoothMouseLook.isSnapping = false;
	}
}
