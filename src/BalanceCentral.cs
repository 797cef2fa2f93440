using UnityEngine;

public class BalanceCentral : MonoBehaviour
{
    public static BalanceCentral instance;

    // Percent of a clip added on top of one clip when ammo is rewarded.
    public int NumberOfAmmoPerClip;

    void Awake()
    {
        instance = this;
    }
}
