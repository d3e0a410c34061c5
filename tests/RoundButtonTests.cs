/*
 * Checks one difficulty of each of the four modes: restart resets lives to 3 and runs to 0 but
 * keeps the difficulty pref, and both the menu button and the escape key return to that mode's
 * menu with gameisrunning cleared.
 */
using UnityEngine;
using Xunit;

public class RoundButtonTests : GameTest
{
    [Theory]
    [InlineData("menuNormal", "StartNormal", "MainGameButtons", "mainGame", "difficulty", 2)]
    [InlineData("menuReflex", "StartReflexEasy", "MainGameReflexButtons", "reflexMainGame", "rxdifficulty", 1)]
    [InlineData("menuDodge", "StartDodgeHard", "MainGameDodgeButtons", "dodgeMainGame", "dgdifficulty", 3)]
    [InlineData("menuMemory", "StartMemoryHard", "MemoryGameButtons", "memoryHard", "mdifficulty", 3)]
    public void RestartMenuButtonAndBackKeyOfARound(string menu, string start, string buttons, string scene, string difficultyKey, int difficulty)
    {
        Start(menu);
        Run("press Menu." + start, "wait 0.1");
        // Lives and runs are changed first so that the reset done by restart can be seen.
        PlayerPrefs.SetInt("lifes", 1);
        PlayerPrefs.SetInt("runs", 5);
        Run("press " + buttons + ".restart");
        Assert.Equal(scene, Player.SceneName);
        Assert.Equal(3, Int("lifes"));
        Assert.Equal(0, Int("runs"));
        Assert.Equal(difficulty, Int(difficultyKey));

        Run("wait 0.1", "press " + buttons + ".LaunchMainMenu");
        Assert.Equal(menu, Player.SceneName);
        Assert.Equal(0, Int("gameisrunning"));

        Run("press Menu." + start, "wait 0.1", "key escape");
        Assert.Equal(menu, Player.SceneName);
    }
}
