/*
 * Checks the configuration menu through GameTest's helpers. It covers the language button against
 * a Spanish system culture, the sound toggle as seen in muteIsOn and AudioListener.pause, and the
 * delete button, which clears stored records and the flags that hide the instructions.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class ConfigTests : GameTest
{
    [Fact]
    public void LanguageButtonSwitchesTheLabelsAndOutlastsASpanishSystem()
    {
        // This is set after GameTest's constructor chose en-US, so the game starts with Spanish
        // labels until lang is chosen.
        CultureInfo.CurrentUICulture = new CultureInfo("es-ES");
        Start("menu");
        Run("press Menu.LaunchConfigMenu", "wait 0.04");
        Assert.Equal("AJUSTES", Label("configuration"));
        Assert.Equal("MÚSICA", Label("mutesounds"));

        // The first press stores lang 0 and languageHasBeenSet, so English wins over the Spanish
        // culture, and it still does on the main menu after a scene change.
        Run("press Menu.ChangeLanguage");
        Assert.Equal(0, Int("lang"));
        Assert.Equal(1, Int("languageHasBeenSet"));
        Assert.Equal("CONFIGURATION", Label("configuration"));
        Assert.Equal("SOUNDS", Label("mutesounds"));
        Assert.Equal("menu ", Label("backtomenu"));

        Run("press Menu.LaunchMainMenu", "wait 0.04");
        Assert.Equal(0, Int("lang"));
        Assert.Equal("start", Label("start"));

        // A second press flips lang to 1, which brings the Spanish labels back.
        Run("press Menu.LaunchConfigMenu", "press Menu.ChangeLanguage");
        Assert.Equal(1, Int("lang"));
        Assert.Equal("BORRAR", Label("deletebut"));
    }

    [Fact]
    public void SoundsButtonTogglesMute()
    {
        Start("config");
        Run("press Menu.MuteSounds");
        Assert.Equal(1, Int("muteIsOn"));
        Assert.True(AudioListener.pause);
        // The mute survives the scene change to the main menu.
        Run("press Menu.LaunchMainMenu", "wait 0.04");
        Assert.True(AudioListener.pause);

        Run("press Menu.LaunchConfigMenu", "press Menu.MuteSounds");
        Assert.Equal(0, Int("muteIsOn"));
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void DeleteClearsRecordsAndShowsTheInstructionsAgain()
    {
        PlayerPrefs.SetInt("maxscoreeasy", 9);
        // This record is stored as a float, so the delete must clear float keys too, along with
        // reflexInstRun.
        PlayerPrefs.SetFloat("dgmaxscorehard", 4);
        PlayerPrefs.SetInt("reflexInstRun", 1);
        Start("config");
        Run("press Menu.DeleteAllData");
        Assert.Equal(0, Int("maxscoreeasy"));
        Assert.Equal(0, PlayerPrefs.GetFloat("dgmaxscorehard"));

        // With reflexInstRun cleared, this route leads to the reflex instructions again.
        Run("press Menu.LaunchGameMenu", "press Menu.StartReflexMenu");
        Assert.Equal("reflexInst", Player.SceneName);
    }
}
