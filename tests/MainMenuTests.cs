/*
 * Drives the main-menu scripts through the Play helpers and PlayerLoop frames, then checks their
 * effects in PlayerPrefs and in the shown state, enabled state and text of the objects
 * Scenes.MainMenu builds. Saved values are given as key and value pairs to Play.Load.
 */
using UnityEngine;
using Xunit;

public class BuyGun6Tests
{
    [Fact]
    public void BuyingTakesThePriceSavesTheGunAndShowsItEquippable()
    {
        // 150 money against the shop's price of 100 should leave 50.
        Play.Load("MainMenu", ("playerMoney", 150));
        Assert.Equal("Price: 100", Play.Text("priceText"));
        Play.Press("BuyButton");
        Assert.Equal(50, PlayerPrefs.GetInt("playerMoney"));
        Assert.Equal(1, PlayerPrefs.GetInt("IsGunSold6"));
        // Five frames pass before visibility is checked.
        PlayerLoop.Run(0.1f);
        Assert.False(Play.Shown("BuyButton"));
        Assert.True(Play.Shown("EquipText"));

        // 99 is one short of the price.
        Play.Load("MainMenu", ("playerMoney", 99));
        Assert.False(Play.Enabled("BuyButton"));
    }

    [Fact]
    public void AnOwnedGunShowsAsOwnedAtStart()
    {
        Play.Load("MainMenu", ("IsGunSold6", 1));
        Assert.False(Play.Shown("BuyButton"));
        Assert.False(Play.Shown("LockPanal"));
        Assert.True(Play.Shown("EquipText"));
    }
}

public class EquipTests
{
    [Fact]
    public void OnlyASlotSavedAsSoldUnlocks()
    {
        // Slots 2 and 3 are saved as sold and the gear slot is not.
        Play.Load("MainMenu", ("IsGunSold3", 1), ("IsGunSold2", 1));
        Assert.False(Play.Shown("GunEquip3.LockImage"));
        Play.Press("GunEquip3.GunButton");
        Assert.True(Play.Shown("GunEquip3.EquipedText"));
        Assert.True(Play.Shown("GearEquip1.LockImage"));
        Assert.False(Play.Enabled("GearEquip1.GunButton"));
        Assert.True(Play.Shown("GunEquip2.EquipedText"));
    }
}

public class ClickSoundTests
{
    [Fact]
    public void AClickPlaysTheButtonsClip()
    {
        Play.Load("MainMenu", ("playerMoney", 150));
        AudioSource source = Play.Get<AudioSource>("BuyButton");
        Assert.False(source.isPlaying);
        Play.Press("BuyButton");
        Assert.True(source.isPlaying);
        Assert.Same(Play.Get<ClickSound>("BuyButton").sound, source.clip);
    }
}

public class GameAdTests
{
    [Fact]
    public void ThePromoOpensAfterHalfASecondAndEitherButtonClosesIt()
    {
        Play.Load("MainMenu");
        // 0.4 s is 20 frames. The next 0.1 s adds 5 more and reaches half a second.
        PlayerLoop.Run(0.4f);
        Assert.False(Play.Shown("adpanal"));
        PlayerLoop.Run(0.1f);
        Assert.True(Play.Shown("adpanal"));
        Play.Press("closeButtonPress");
        Assert.False(Play.Shown("adpanal"));

        Play.Load("MainMenu");
        PlayerLoop.Run(0.5f);
        // The game's address set in Scenes.MainMenu is expected in the console output.
        Assert.Contains("https://example.com/game", Play.Printed(() => Play.Press("GameButtonPress")));
        Assert.False(Play.Shown("adpanal"));
    }
}
