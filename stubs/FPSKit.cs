// Stand-in for the first-person shooter controller kit: the player, its weapons (PlayerWeapons' children) and mouse look.
using UnityEngine;

public class FPSPlayer : MonoBehaviour { }

public class PlayerWeapons : MonoBehaviour { }

public class Weapon : MonoBehaviour
{
    public int bulletsPerClip;
    public int ammo;
}

public class SmoothMouseLook : MonoBehaviour
{
    public float sensitivity;
    public float sensitivityAmt;
    public GameObject currentEnemy;
    public bool isSnapping;
}
