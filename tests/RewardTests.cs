/*
 * Exercises the in-game rewards and their helpers: the ammo-video reward, the bought-gun lookup
 * and a timed chance condition. The level builder adds a launch controller and a weapon list with
 * one active and one inactive weapon. Tests then call the reward directly and read weapon ammo,
 * requested ad calls and the analytics log.
 */
using System.Linq;
using System.Reflection;
using AISystem;
using UnityEngine;
using Xunit;

public class RewardTests : Run
{
    // The player's weapons: an active 30-round rifle and an inactive single-shot launcher; the ad button and the launch.
    static (Weapon rifle, Weapon launcher, EarnAmmoScript button) Level()
    {
        Host.StartGame(typeof(EarnAmmoScript).Assembly);
        Host.Make("LaunchController").AddComponent<LaunchController>();
        var list = Host.Make("Weapons").AddComponent<PlayerWeapons>().gameObject;
        var rifle = Host.Make("Rifle", list).AddComponent<Weapon>();
        var launcher = Host.Make("Launcher", list).AddComponent<Weapon>();
        (rifle.bulletsPerClip, launcher.bulletsPerClip) = (30, 1);
        launcher.gameObject.SetActive(false);
        return (rifle, launcher, Host.Make("AmmoVideoButton").AddComponent<EarnAmmoScript>());
    }

    [Fact]
    public void RewardRefillsTheActiveWeaponCountsTheVideoAndPlaysTheAdUnlessNoAds()
    {
        Host.Make("Balance").AddComponent<BalanceCentral>().NumberOfAmmoPerClip = 50;
        var (rifle, launcher, button) = Level();
        button.RewardAmmo();
        // With the balance at 50 per clip, the active 30-round rifle gets 45 rounds and the
        // inactive launcher gets none.
        Assert.Equal((45, 0), (rifle.ammo, launcher.ammo));
        Assert.Contains("InterstitialAd.Show(interstitial-ad-unit)", Services.Asked);

        rifle.gameObject.SetActive(false);
        launcher.gameObject.SetActive(true);
        Object.FindObjectOfType<LaunchController>().NoAds = true;
        button.RewardAmmo();
        // The same balance gives the single-shot launcher 4; the ad is not requested again because
        // the launch controller has no-ads set.
        Assert.Equal(4, launcher.ammo);
        Assert.Single(Services.Asked, "InterstitialAd.Show(interstitial-ad-unit)");
        var watched = Host.Log.Where(l => l.StartsWith("Analytics AmmoVideos: watched=")).Select(l => int.Parse(l.Split('=')[1])).ToArray();
        // Each reward logs the video count, and the second value is one above the first.
        Assert.Equal(watched[0] + 1, watched[1]);
    }

    [Fact]
    public void RewardWithoutBalanceCentralGivesOneClip()
    {
        var (rifle, _, button) = Level();
        button.RewardAmmo();
        Assert.Equal(30, rifle.ammo);
    }

    [Fact]
    public void AddGunsFindsThePlayersInventoryAndReadsWhetherTheGunWasBought()
    {
        PlayerPrefs.SetInt("Gun0", 1);
        var player = Host.Make("Player");
        player.tag = "Player";
        var inventory = player.AddComponent<vp_SimpleInventory>();
        var guns = Host.Make("Guns").AddComponent<AddGuns>();
        Host.Frame();
        // These fields are private, so they are read by reflection.
        object Field(string name) => typeof(AddGuns).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(guns);
        Assert.Same(inventory, Field("weaponInventory"));
        // Gun0 was saved as 1, so the gun reads as bought.
        Assert.Equal(1, Field("gunPurchased"));
    }

    [Theory]
    [InlineData(100, true)]
    [InlineData(0, false)]
    public void PercentagePassesOnlyAfterItsIntervalWithItsChance(float percent, bool passes)
    {
        var chance = new Percentage { owner = new StateMachine(), interval = new FloatParameter { value = 1 }, percentage = new FloatParameter { value = percent } };
        chance.OnEnter();
        Host.Frames(9);
        // Nine frames fall short of the one-second interval, so the chance fails whatever its
        // percentage.
        Assert.False(chance.Validate());
        Host.Frames(2);
        // Over fifty tries, a chance of 100 passes every time and a chance of 0 never does.
        Assert.All(Enumerable.Range(0, 50), i => Assert.Equal(passes, chance.Validate()));
    }
}
