// Stand-in for the inventory kit: the player's weapon inventory component.
using UnityEngine;

public class vp_SimpleInventory : MonoBehaviour { }
