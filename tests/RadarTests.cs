/*
 * Checks the radar, which shows enemies around the player as child blips. The builder places the
 * player and the enemies, configures the radar while it is inactive and then activates it. Tests
 * load levels and step frames to see when blips appear, where they sit and when height arrows
 * replace their images.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RadarTests : Run
{
    static readonly Sprite up = new Sprite(), down = new Sprite();

    // A player at (10,0,5), enemies at the given places and a radar of range 10 that checks heights every second.
    static Transform Radar(bool shouldEdge, params Vector3[] enemies)
    {
        Host.Make("Player").AddComponent<FPSPlayer>().transform.position = new Vector3(10, 0, 5);
        var manager = Host.Make("Enemies").AddComponent<EnemyManager>();
        foreach (var place in enemies)
            Host.Make("Enemy", manager.gameObject).transform.position = place;
        var radar = Host.Make("Radar");
        // The private fields are set before activation, so the radar's enable step already sees
        // its range, images and check timing.
        radar.SetActive(false);
        Host.Set(radar.AddComponent<NewRadarScript>(), "distance", 10, "shouldEdge", shouldEdge, "navRadar", radar.AddComponent<Image>(),
            "navCompass", Host.Make("Compass").AddComponent<Image>(), "timeForChecking", 1f, "heightToCheck", 3f, "upArrow", up, "downArrow", down);
        radar.SetActive(true);
        return radar.transform;
    }

    static Transform[] Blips(Transform radar) => Enumerable.Range(0, radar.childCount).Select(radar.GetChild).ToArray();

    [Fact]
    public void BlipsSitAtGroundOffsetsAndShowHeightArrowsAfterTheCheck()
    {
        var radar = Radar(false, new Vector3(13, 7, 1), new Vector3(10, -8, 5), new Vector3(12, 1, 5), new Vector3(30, 0, 5));
        Application.LoadLevel("Level1");
        Host.Frames(9);
        var blips = Blips(radar);
        // The first enemy is 3 right of the player and 4 behind; height is dropped, so the blip
        // sits at (3, -4, 0), 5 units out and inside the range of 10.
        Assert.Equal(new Vector3(3, -4, 0), blips[0].localPosition);
        // The fourth enemy is 20 away, past the range, so without edging its blip stays hidden.
        Assert.Equal(new[] { true, true, true, false }, blips.Select(b => b.gameObject.activeSelf));
        Assert.All(blips, b => Assert.False(b.GetChild(0).gameObject.activeSelf));
        Host.Frames(2);
        Assert.Same(up, blips[0].GetChild(0).GetComponent<Image>().sprite);
        Assert.Same(down, blips[1].GetChild(0).GetComponent<Image>().sprite);
        // The first enemy is 7 above and the second 8 below, both beyond the height of 3, so they
        // get arrows and lose their blip images; the third is 1 above and keeps its plain blip.
        Assert.Equal(new[] { true, true, false }, blips.Take(3).Select(b => b.GetChild(0).gameObject.activeSelf));
        Assert.Equal(new[] { false, false, true }, blips.Take(3).Select(b => b.GetComponent<Image>().enabled));
    }

    [Fact]
    public void OutOfRangeBlipsSitOnTheRimWithShouldEdge()
    {
        var radar = Radar(true, new Vector3(30, 0, 5));
        Application.LoadLevel("Level1");
        Host.Frame();
        Assert.True(radar.GetChild(0).gameObject.activeSelf);
        // An offset of 20 along x is pulled in to the rim at the range of 10.
        Assert.Equal(new Vector3(10, 0, 0), radar.GetChild(0).localPosition);
    }

    [Fact]
    public void TheRadarStartsOnEnableInALevelAndHidesADestroyedEnemysBlip()
    {
        Application.LoadLevel("Level2");
        var radar = Radar(false, new Vector3(12, 0, 5));
        Object.Destroy(GameObject.Find("Enemies/Enemy"));
        Host.Frames(2);
        Assert.Equal(1, radar.childCount);
        Assert.False(radar.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void ALevelLoadedWhileTheRadarRunsLeavesOneHeightCheckCountingFromTheLoad()
    {
        Application.LoadLevel("Level2");
        var radar = Radar(false, new Vector3(12, 9, 5));
        Host.Frames(5);
        Application.LoadLevel("Level3");
        Host.Frames(7);
        Assert.Equal(1, radar.childCount);
        // Seven frames after the second load are too few for the one-second check, though twelve
        // have passed since the radar started, so timing restarts at the load.
        Assert.False(radar.GetChild(0).GetChild(0).gameObject.activeSelf);
        Host.Frames(4);
        Assert.True(radar.GetChild(0).GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void ASceneWithoutALevelNumberGetsNoRadar()
    {
        var radar = Radar(false, new Vector3(12, 0, 5));
        Application.LoadLevel("LevelSelect");
        Host.Frame();
        Assert.Equal(0, radar.childCount);
    }
}
