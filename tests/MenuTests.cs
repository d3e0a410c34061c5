/*
 * Checks the main and game-mode menus: language choice, mute and background, menu objects that
 * persist across scenes, the ad banner, and the buttons between screens. Each test sets prefs,
 * loads a scene, and reads labels, shown objects, object counts or printed output.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MainMenuTakesSpanishFromTheSystemUntilTheLanguageIsSetByHand()
    {
        // With no language saved, a Spanish system culture makes the menu set lang to 1 and show
        // the Spanish menu.
        CultureInfo.CurrentUICulture = new CultureInfo("es-ES");
        Start("menu");
        Assert.Equal(1, Int("lang"));
        Assert.Equal("iniciar", Label("start"));
        Assert.True(Shown("menuspa"));
        Assert.False(Shown("menu"));

        // Once languageHasBeenSet is 1, the saved lang 0 wins even though the culture is still
        // Spanish.
        PlayerPrefs.SetInt("lang", 0);
        PlayerPrefs.SetInt("languageHasBeenSet", 1);
        Start("menu");
        Assert.Equal(0, Int("lang"));
        Assert.Equal("start", Label("start"));
        Assert.True(Shown("menu"));
        Assert.False(Shown("menuspa"));
    }

    [Fact]
    public void MainMenuAppliesMuteAndFollowsTheBackground()
    {
        PlayerPrefs.SetInt("muteIsOn", 1);
        // BG 3 shows B3 and hides B1; changing BG to 2 takes effect after one frame without
        // reloading the scene.
        PlayerPrefs.SetInt("BG", 3);
        Start("menu");
        Assert.True(AudioListener.pause);
        Assert.False(Shown("B1"));
        Assert.True(Shown("B3"));

        PlayerPrefs.SetInt("BG", 2);
        Player.Frame();
        Assert.True(Shown("B2"));
        Assert.False(Shown("B3"));
    }

    [Fact]
    public void MenuMusicIsKeptOnceAndTheBannerHidesInRounds()
    {
        // reflexInstRun 1 skips the reflex tutorial, so the later presses go straight into a
        // round.
        PlayerPrefs.SetInt("reflexInstRun", 1);
        Start("menu");
        Assert.EndsWith("banner shown", output.ToString().Trim());
        Run("press Menu.LaunchGameMenu", "press Menu.LaunchMainMenu", "wait 0.1");
        // Going to another menu and back leaves one each of the music, ads and menu objects rather
        // than a copy per visit.
        Assert.Equal(1, Count("AudioMenu"));
        Assert.Equal(1, Count("AdsScript"));
        Assert.Equal(1, Count("Menu"));

        Run("press Menu.LaunchGameMenu", "press Menu.StartReflexMenu", "press Menu.StartReflexEasy", "wait 0.1");
        // Inside a round the menu music object is gone and the last printed line reports the
        // banner hidden; leaving shows it again, and the music returns in the main menu.
        Assert.Equal(1, Int("gameisrunning"));
        Assert.Equal(0, Count("AudioMenu"));
        Assert.EndsWith("banner hidden", output.ToString().Trim());

        Run("press MainGameReflexButtons.LaunchMainMenu", "wait 0.1");
        Assert.EndsWith("banner shown", output.ToString().Trim());
        Run("press Menu.LaunchMainMenu", "wait 0.1");
        Assert.Equal(1, Count("AudioMenu"));
    }

    [Fact]
    public void NavigationReachesEveryScreenAndTheProLink()
    {
        Start("menu");
        Run("press Menu.LaunchGameMenu", "wait 0.04");
        Assert.Equal("gameMenu", Player.SceneName);
        Assert.Equal("PRESS THE  INNER CIRCLE\nWHEN IT TURNS GREEN", Label("Classic"));
        Assert.Equal("MEMORIZE THE SEQUENCE\nAND  REPEAT IT", Label("memory"));

        // With lang 1 the same screen shows its Spanish labels after a reload.
        PlayerPrefs.SetInt("lang", 1);
        Run("press Menu.LaunchGameMenu", "wait 0.04");
        Assert.Equal("MODO DE JUEGO", Label("selectgamemode"));
        Assert.Equal("MENÚ", Label("menu"));

        // Marking every tutorial as run lets each mode button land on that mode's menu instead of
        // its instructions.
        foreach (string key in new[] { "classicInstRun", "reflexInstRun", "slalomInstRun", "memoryInstRun" })
        {
            PlayerPrefs.SetInt(key, 1);
        }
        string[][] routes =
        {
            new[] { "StartNormalMenu", "menuNormal" }, new[] { "StartReflexMenu", "menuReflex" }, new[] { "StartDodgeMenu", "menuDodge" },
            new[] { "StartMemoryMenu", "menuMemory" }, new[] { "LaunchConfigMenu", "config" }, new[] { "LaunchLeaderboard", "leaderboardClassic" },
            new[] { "LaunchReflexLeaderboard", "leaderboardReflex" }, new[] { "LaunchSlalomLeaderboard", "leaderboardSlalom" },
            new[] { "LaunchMemoryLeaderboard", "leaderboardMemory" }, new[] { "LaunchMainMenu", "menu" },
        };
        // Presses run in sequence from whichever screen the previous route reached, and the last
        // route returns to menu.
        foreach (string[] route in routes)
        {
            Run("press Menu." + route[0]);
            Assert.Equal(route[1], Player.SceneName);
        }

        Run("press Menu.OpenSpotProURL");
        Assert.Contains("https://play.google.com/store/apps/details?id=com.example.spot", output.ToString());
    }
}
