/*
 * Drives the menu GUI through its screens. A shared builder gives it eighteen named textures, a
 * half-second click clip and two styles. Each test then turns on one screen flag, runs a frame to
 * draw it and clicks textures by name, checking scene loads, saved values and the Android back
 * key.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Run
{
    // The menu with blank textures named img0..img17 and a 0.5 s click.
    static GuiTemp Screen(bool unityPro = false)
    {
        var gui = Host.Make("GUI").AddComponent<GuiTemp>();
        gui.gameObject.AddComponent<AudioSource>();
        // Naming the textures img0 to img17 lets tests click and find drawn buttons by texture
        // name.
        gui.imgs = Enumerable.Range(0, 18).Select(i => new Texture { name = "img" + i }).ToArray();
        (gui.ButtonClicked, gui.GoldStyle, gui.SliderStyle) = (new AudioClip { length = 0.5f }, new GUIStyle(), new GUIStyle());
        (gui.GoldSize, gui.SliderSize, gui.UnityPro) = (32, 40, unityPro);
        Host.Frame();
        return gui;
    }

    static bool Drawn(string what) => Host.Drawn.Any(d => d.what == what);

    [Fact]
    public void NavigationLoadsItsSceneAfterTheClickSoundAndTheGoldLabelShowsSavedGold()
    {
        PlayerPrefs.SetInt("Gold", 70);
        Screen().Menu = true;
        Host.Frame();
        Assert.True(Drawn("X  70"));
        Host.Click("img1");
        // At 0.3 s the 0.5 s click sound is still playing, so no scene has loaded yet; the next
        // 0.2 s reaches its end.
        Host.Frame(0.3f);
        Assert.Equal("", Application.loadedLevelName);
        Host.Frame(0.2f);
        Assert.Equal("LevelSelect", Application.loadedLevelName);
    }

    [Fact]
    public void SettingsSliderSavesTheSensitivityItShows()
    {
        Screen().Settings = true;
        Host.Frame();
        // No sensitivity was saved before, so the first drawn frame saves a default of 3.
        Assert.Equal(3f, PlayerPrefs.GetFloat("Sensitivity"));
        Assert.True(Drawn("Sensitivity  3"));
        Host.Click("Slider", 0.5f);
        // Halfway along, the slider saves 5.5 while the label shows 5.
        Assert.Equal(5.5f, PlayerPrefs.GetFloat("Sensitivity"));
        Assert.True(Drawn("Sensitivity  5"));
    }

    [Theory]
    [InlineData(false, "img11")]
    [InlineData(true, "img17")]
    public void ScoreNextLevelLoadsDirectlyOrThroughTheLoadingObject(bool unityPro, string loadingImage)
    {
        PlayerPrefs.SetInt("NextLevel", 4);
        Host.Make("LoadingObject").AddComponent<LevelLoader>();
        Screen(unityPro).Score = true;
        Host.Frame();
        Host.Click("img13");
        Assert.Equal("Level4", Application.loadedLevelName);
        // Without Unity Pro the screen draws img11 during the load; with it, img17.
        Assert.True(Drawn(loadingImage));
    }

    [Fact]
    public void GameOverRetryLoadsTheCurrentLevelAndAndroidBackLoadsTheMenu()
    {
        PlayerPrefs.SetString("CurrentLevel", "Level2");
        Screen().GameOver = true;
        Host.Frame();
        Host.Click("img15");
        Assert.Equal("Level2", Application.loadedLevelName);
        Host.Platform = RuntimePlatform.Android;
        Host.Release(KeyCode.Escape);
        Host.Frame();
        Assert.Equal("Menu", Application.loadedLevelName);
    }
}
