using System;
using UnityEngine;

public class EarnAmmoScript : MonoBehaviour
{
    private LaunchController launchController;

    public GameObject m_WeaponList;

    public Weapon m_WeaponToReward;

    /// <summary>
    /// Shows an ad unless NoAds is set, then overwrites the ammo of the last active child weapon
    /// under the player's weapon list.
    /// </summary>
    public void RewardAmmo()
    {
        PlayerWeapons playerWeapons = Locator.Get<PlayerWeapons>();
        // Falls back to a scene search when the locator returns no PlayerWeapons.
        if (null == playerWeapons)
        {
            playerWeapons = UnityEngine.Object.FindObjectOfType<PlayerWeapons>();
        }
        this.m_WeaponList = playerWeapons.gameObject;
        // The controller is looked up once and then kept in the field.
        if (!this.launchController)
        {
            this.launchController = Locator.Get<LaunchController>();
        }
        AnalyticsManager.Instance.IncrementAmmoWatches();
        AnalyticsManager.Instance.SendOffAmmoVideos();
        if (!this.launchController.NoAds)
        {
            AdCentral.ShowAd("Ad5Death");
        }
        // Later active children overwrite earlier ones, so the last active child wins; if none is
        // active, the previous m_WeaponToReward is kept.
        for (int i = 0; i < this.m_WeaponList.transform.childCount; i++)
        {
            if (this.m_WeaponList.transform.GetChild(i).gameObject.activeSelf)
            {
                this.m_WeaponToReward = this.m_WeaponList.transform.GetChild(i).GetComponent<Weapon>();
            }
        }
        // Weapons with one bullet per clip get a flat 4.
        if (this.m_WeaponToReward.bulletsPerClip == 1)
        {
            this.m_WeaponToReward.ammo = 4;
        }
        else if (BalanceCentral.instance != null)
        {
            // Example: 30 bullets per clip with NumberOfAmmoPerClip 50 gives 30 + 50 * 0.3 = 45.
            this.m_WeaponToReward.ammo =
                (int)
                (this.m_WeaponToReward.bulletsPerClip
                + BalanceCentral.instance.NumberOfAmmoPerClip * (this.m_WeaponToReward.bulletsPerClip / 100f));
        }
        else
        {
            this.m_WeaponToReward.ammo = this.m_WeaponToReward.bulletsPerClip;
        }
    }
}
