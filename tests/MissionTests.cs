/*
 * Drives each mission script in a scene built by Scenes.Mission, with Play helpers for loading,
 * pressing and reading objects and PlayerLoop.Run for the passing of time. State is set straight
 * through static fields, PlayerPrefs, GameObject.Find and SendMessage, and is read back from
 * texts, visibility, the time scale and the prefs. Frame counts follow from Run: seconds divided
 * by 0.02, rounded, and at least one frame.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class HealthButtonTests
{
    [Fact]
    public void APackHealsTheHurtPlayerAndIsSpent()
    {
        Play.Load("Mission1", ("totalHealthPacks", 2));
        FPSPlayer player = Play.Get<FPSPlayer>("playerObj");
        // At full health of 100 the button is expected disabled.
        Assert.False(Play.Enabled("HealthButton"));
        player.hitPoints = 40;
        // One frame lets the scripts see the lower health before the press.
        PlayerLoop.Run(0);
        Play.Press("HealthButton");
        // FPSPlayer.HealPlayer never raises hit points above 100.
        Assert.Equal(100, player.hitPoints);
        Assert.Equal(1, PlayerPrefs.GetInt("totalHealthPacks"));
        Assert.Equal("1", Play.Text("RemainingHealthPacks"));

        Play.Load("Mission1");
        Play.Get<FPSPlayer>("playerObj").hitPoints = 40;
        PlayerLoop.Run(0);
        Assert.False(Play.Enabled("HealthButton"));
    }
}

public class GernadeTests
{
    [Fact]
    public void SavedGrenadesAreAddedToTheGrenadeWeaponOnly()
    {
        Play.Load("Mission1", ("totalGernades", 3));
        Assert.Equal("3", Play.Text("RemainingGrenades"));
        // 50 frames pass before ammo is read.
        PlayerLoop.Run(1);
        Assert.Equal(3, Play.Get<WeaponBehavior>("Grenades").ammo);
        // The gun keeps the 30 rounds that Scenes.Mission gave it.
        Assert.Equal(30, Play.Get<WeaponBehavior>("Gun").ammo);
    }
}

public class DetectEnemyCameraTests
{
    [Fact]
    public void OnlyFleshWithinTenUnitsIsSpotted()
    {
        Play.Load("Mission1");
        GameObject enemy = GameObject.Find("Enemy");
        // The enemy starts 20 units away on the z axis.
        PlayerLoop.Run(0.1f);
        Assert.False(Play.Shown("EnemyTracer"));
        enemy.tag = "Wall";
        // At 5 units a Collider sphere of radius 0.5 is in reach, but the tag is not Flesh.
        enemy.transform.position = new Vector3(0, 0, 5);
        PlayerLoop.Run(0.1f);
        Assert.False(Play.Shown("EnemyTracer"));
        enemy.tag = "Flesh";
        PlayerLoop.Run(0);
        Assert.True(Play.Shown("EnemyTracer"));
        Assert.True(Play.Get<AudioSource>("Enemychasing").isPlaying);
    }
}

public class EnemyKilledScorePopupTests
{
    [Fact]
    public void ThePopupHidesOnceDestroyTimeHasPassed()
    {
        Play.Load("Mission1");
        Assert.True(Play.Shown("popUPpanal"));
        // 95 frames pass before the press.
        PlayerLoop.Run(1.9f);
        Play.Press("GotItButtonPress");
        // 160 more frames pass.
        PlayerLoop.Run(3.2f);
        Assert.False(Play.Shown("popUPpanal"));
    }
}

public class ObjectiveTests
{
    /// <summary>
    /// Sets the static kill counter directly, then runs one frame so LevelManager reads it.
    /// </summary>
    static void Kill(int kills)
    {
        LevelManager.EnimesToKill = kills;
        PlayerLoop.Run(0);
    }

    [Fact]
    public void BothObjectivesLeadToTheWonMenu()
    {
        Play.Load("Mission1");
        PlayerLoop.Run(1.9f);
        Assert.True(Play.Shown("Objective1Panal") && Play.Shown("objectivePanalAudio"));
        // A frozen time scale means PlayerLoop skips FixedUpdate and lets no coroutine wait count
        // down.
        Assert.Equal(0, Time.timeScale);
        Play.Press("GotItButtonPress");
        Assert.False(Play.Shown("Objective1Panal"));
        Assert.Equal(1, Time.timeScale);
        // These four names come from Fill building four objects for an array field.
        Assert.All(new[] { "uiTohide0", "uiTohide1", "uiTohide2", "uiTohide3" }, name => Assert.True(Play.Shown(name)));

        LevelManager.HeadShots = 2;
        // The head shots and the money gained are expected back as won-menu texts.
        Variables.playerMoneyGained = 40;
        Kill(5);
        Assert.Equal("5 / 5", Play.Text("EnimiesText"));
        // Five kills match the randomEnimes value that Scenes.Mission sets.
        Assert.True(Play.Shown("Objective2Collider") && Play.Enabled("Objective2Button"));
        PlayerLoop.Run(1.5f);
        Assert.True(Play.Shown("Objective2Panal"));
        Play.Press("GotItButtonPress");

        // Plays the player walking into the collider, as the host's enter command does.
        GameObject.Find("Objective2Collider").SendMessage("OnTriggerEnter", Play.Get<Collider>("playerObj"));
        PlayerLoop.Run(0);
        // CrossFadeAlpha sets the target alpha at once, so a single frame already shows full
        // alpha.
        Assert.Equal(1, Play.Get<Image>("fadeInImage").canvasRenderer.GetAlpha());
        Assert.False(Play.Shown("WonMenu"));
        // The advertisement stub prints the placement it shows.
        Assert.Contains("showing video", Play.Printed(() => PlayerLoop.Run(1)));
        Assert.True(Play.Shown("WonMenu"));
        string[] texts = { "EnimiesKilledWonMenuText", "TimeWonMenuText", "HeadShotWonMenuText", "LevelNameWonMenuText", "MoneyGainedTextWonMenu" };
        Assert.Equal(new[] { "5", "0:00", "2", "Mission1", "40" }, texts.Select(Play.Text));
        Assert.Equal(1, PlayerPrefs.GetInt("LevelPassed"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void WinRules()
    {
        Play.Load("Mission4");
        Kill(5);
        PlayerLoop.Run(1);
        Assert.True(Play.Shown("WonMenu"));
        Assert.False(Play.Shown("Objective2Collider"));
        // Mission4 expects 4 saved as the level passed.
        Assert.Equal(4, PlayerPrefs.GetInt("LevelPassed"));

        Play.Load("Mission1", ("LevelPassed", 3));
        Objective2Collision_script.Objective2Complete1 = true;
        PlayerLoop.Run(1.1f);
        Assert.True(Play.Shown("WonMenu"));
        // A higher saved level passed is not lowered by winning Mission1.
        Assert.Equal(3, PlayerPrefs.GetInt("LevelPassed"));

        Play.Load("Mission1");
        // Four kills are one short of the five required.
        Kill(4);
        PlayerLoop.Run(1.5f);
        Assert.False(Play.Shown("Objective2Panal") || Play.Shown("Objective2Collider") || Play.Shown("WonMenu"));
    }

    [Fact]
    public void TimeShowsWholeTwoDigitSeconds()
    {
        Play.Load("Mission1");
        LevelManager level = Play.Get<LevelManager>("LevelManager");
        level.time = 59.6f;
        PlayerLoop.Run(0);
        // The seconds are cut, not rounded: 59.6 gives 0:59.
        Assert.Equal("0:59", Play.Text("TimeText"));
        level.time = 125.4f;
        PlayerLoop.Run(0);
        // 125.4 s is 2 minutes and 5 seconds, and the seconds keep two digits.
        Assert.Equal("2:05", Play.Text("TimeText"));
    }
}

public class MissionMenuTests
{
    [Fact]
    public void PauseSettingsAndInventoryShowTheirPanelsAndFreezeTime()
    {
        Play.Load("Mission1");
        Play.Press("PauseButtonClicked");
        Assert.True(Play.Shown("PauseMenu"));
        Assert.Equal(0, Time.timeScale);
        Play.Press("SettingButtonPressed");
        // With time frozen, only Update-driven changes can show during these frames.
        PlayerLoop.Run(0.1f);
        Assert.True(Play.Shown("SettingPanal") && !Play.Shown("PauseMenu"));
        Assert.Equal(0, Time.timeScale);
        Play.Press("SettingBackButtonPressed");
        PlayerLoop.Run(0.1f);
        Assert.True(Play.Shown("PauseMenu") && !Play.Shown("SettingPanal"));
        Play.Press("ResumeButtonPressed");
        Assert.Equal(1, Time.timeScale);
        PlayerLoop.Run(0.1f);
        Assert.False(Play.Shown("PauseMenu"));

        Play.Press("InventoryButtonPressed");
        Assert.True(Play.Shown("InventoryPanal"));
        Assert.Equal(0, Time.timeScale);
        Play.Press("CanalButtonPressed");
        Assert.Equal(1, Time.timeScale);
        PlayerLoop.Run(0.1f);
        Assert.False(Play.Shown("InventoryPanal"));
    }
}

public class MissionExitTests
{
    [Fact]
    public void ExitsResetMoneyGainedAndLoadTheirScene()
    {
        foreach (string exit in new[] { "menuButtonPressed", "ContinueButtonPressed", "MainMenuButtonPressed" })
        {
            // Each exit starts from a fresh Mission1 with 40 money gained.
            Play.Load("Mission1", ("playerMoneyGained", 40));
            Play.Press(exit);
            PlayerLoop.Run(0.1f);
            Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
            Assert.Equal(0, Variables.playerMoneyGained);
            Assert.Equal(0, PlayerPrefs.GetInt("playerMoneyGained"));
        }

        Play.Load("Mission3");
        LevelManager before = Play.Get<LevelManager>("LevelManager");
        Play.Press("PauseButtonClicked");
        Play.Press("RetryButtonPressed");
        // A new LevelManager instance means the scene was built again.
        Assert.NotSame(before, Play.Get<LevelManager>("LevelManager"));
        Assert.Equal("Mission3", SceneManager.GetActiveScene().name);
        Assert.Equal(1, Time.timeScale);

        PlayerPrefs.SetInt("Endcollider", 2);
        before = Play.Get<LevelManager>("LevelManager");
        Play.Press("RestartButtonPressed");
        // The pref is expected cleared straight after the press, before any frame runs.
        Assert.Equal(0, PlayerPrefs.GetInt("Endcollider"));
        PlayerLoop.Run(0.1f);
        Assert.NotSame(before, Play.Get<LevelManager>("LevelManager"));
        Assert.Equal("Mission3", SceneManager.GetActiveScene().name);

        LO_LoadingScreen.prefabName = null;
        Play.Press("SetStyle");
        // Scenes.Buttons passes "Standard" for each parameter of a handler.
        Assert.Equal("Standard", LO_LoadingScreen.prefabName);
    }
}
