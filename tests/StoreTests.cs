/*
 * Checks the store's gold buttons and gold label. Builders put the label under Store/UI with a
 * GoldTxt text child and give each button a hidden ButtonGraphic renderer. Tests run a frame, send
 * OnClick and read the saved gold, the label text, requested service calls and created objects.
 */
using UnityEngine;
using Xunit;

public class StoreTests : Run
{
    // Store/UI/CurrentGold with its GoldTxt label.
    static CurrentGold Label(out tk2dTextMesh text)
    {
        var current = Host.Make("CurrentGold", Host.Make("UI", Host.Make("Store")));
        text = Host.Make("GoldTxt", current).AddComponent<tk2dTextMesh>();
        return current.AddComponent<CurrentGold>();
    }

    static EarnGold Button(string name, out Renderer icon)
    {
        var button = Host.Make(name).AddComponent<EarnGold>();
        icon = Host.Make("ButtonGraphic", button.gameObject).AddComponent<Renderer>();
        icon.enabled = false;
        return button;
    }

    [Fact]
    public void VideoButtonAddsItsRewardToTheSavedGoldAndGoesAfterOneSecond()
    {
        PlayerPrefs.SetInt("Gold", 250);
        Label(out var text);
        var button = Button("VungleButton", out _);
        (button.VungleButton, button.VungleGoldReward) = (true, 50);
        Host.Frame();
        button.SendMessage("OnClick");
        // The 50 gold reward is added to the saved 250, and the label shows the new total.
        Assert.Equal(300, PlayerPrefs.GetInt("Gold"));
        Assert.Equal("300", text.text);
        Assert.Contains("Vungle.displayIncentivizedAdvert(True, user)", Services.Asked);
        Host.Frame(0.9f);
        // A destroyed object converts to false, so this tracks the removal: the button is still
        // there at 0.9 s and gone by 1.1 s.
        Assert.True(button.gameObject);
        Host.Frame(0.2f);
        Assert.False(button.gameObject);
    }

    [Fact]
    public void GoldLabelShowsTheSavedBalanceAndRereadsItOnClickOpeningTheBuyGoldScreen()
    {
        PlayerPrefs.SetInt("Gold", 120);
        var label = Label(out var text);
        label.BuyGoldScreen = Host.Make("BuyGoldScreen");
        Host.Frame();
        Assert.Equal("120", text.text);
        PlayerPrefs.SetInt("Gold", 180);
        label.SendMessage("OnClick");
        // The click reads the saved gold again instead of keeping the 120 shown at start.
        Assert.Equal("180", text.text);
        Assert.NotNull(GameObject.Find("BuyGoldScreen(Clone)"));
    }

    [Fact]
    public void OffersButtonShowsTheOffersAndItsIcon()
    {
        var button = Button("TapjoyButton", out var icon);
        button.TapJoyButton = true;
        Host.Frame();
        button.SendMessage("OnClick");
        Assert.True(icon.enabled);
        Assert.Contains("TapjoyAndroid.showOffers()", Services.Asked);
    }
}
