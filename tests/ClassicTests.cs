/*
 * Drives the classic game mode through GameTest's helpers and checks the scene names, the objects
 * shown and the PlayerPrefs values that result. The tests cover three cases: the instructions
 * shown once before the normal menu, ring timing and scoring during a run, and the game over
 * screen with its per-difficulty records and labels. Each test begins from GameTest's cleared
 * PlayerPrefs and English culture, so keys such as lang, lifes or score are set explicitly where a
 * case needs them.
 */
using UnityEngine;
using Xunit;

public class ClassicTests : GameTest
{
    [Fact]
    public void InstructionsAreTappedOnceThenTheMenuOpens()
    {
        // lang 1 gives the Spanish screens, so the instructions scene is expected to show
        // esScreen1.
        PlayerPrefs.SetInt("lang", 1);
        Start("gameMenu");
        Run("press Menu.StartNormalMenu", "wait 0.02");
        Assert.Equal("classicInst", Player.SceneName);
        Assert.True(Shown("esScreen1"));
        Assert.Equal(1, Int("gameisrunning"));
        Run("tap 0 0");
        Assert.Equal("menuNormal", Player.SceneName);
        Assert.Equal(1, Int("classicInstRun"));
        Assert.Equal(0, Int("gameisrunning"));
        // With classicInstRun now 1, the same route skips the instructions and stays on
        // menuNormal.
        Run("press Menu.LaunchGameMenu", "press Menu.StartNormalMenu");
        Assert.Equal("menuNormal", Player.SceneName);
    }

    [Fact]
    public void RingsLightInTurnAndOnlyATapOnGreenScores()
    {
        Start("menuNormal");
        Run("press Menu.StartEasy", "wait 0.52");
        Assert.True(Shown("esfera1c"));
        Run("wait 0.5");
        Assert.True(Shown("esfera1b"));
        Assert.True(Shown("esfera2c"));
        // A tap while esfera4c is shown does not count as a hit, so hitted stays 0.
        Run("wait 1.0", "tap 0 0");
        Assert.True(Shown("esfera4c"));
        Assert.Equal(0, Int("hitted"));

        Run("wait 0.5");
        Assert.True(Shown("esfera5c"));
        Assert.False(Shown("esfera4c"));
        // The tap while esfera5c is shown scores and brings up planev; the next tap adds nothing,
        // and the score stays at 1.
        Run("tap 0 0");
        Assert.Equal(1, Int("score"));
        Assert.Equal(1, Int("correcthits"));
        Assert.True(Shown("planev"));
        Run("tap 0 0");
        Assert.Equal(1, Int("score"));

        // loads grows through Player.SceneLoaded; by the third load, t0 and tf are scaled by 0.85,
        // so tf is 3 × 0.85 = 2.55.
        WaitFor(() => loads.Count == 3, 1);
        Assert.Equal(3, Int("lifes"));
        Assert.Equal(1, Int("runs"));
        Assert.Equal(1, Int("possiblehits"));
        Assert.Equal(0.5f * 0.85f, PlayerPrefs.GetFloat("t0"), 5);
        Assert.Equal(3f * 0.85f, PlayerPrefs.GetFloat("tf"), 5);

        // The fourth load costs a life (3 to 2), counts a second run and scales tf again, so 2.55
        // × 0.85 = 2.1675.
        WaitFor(() => loads.Count == 4, 3);
        Assert.Equal(2, Int("lifes"));
        Assert.Equal(2, Int("runs"));
        Assert.Equal(3f * 0.85f * 0.85f, PlayerPrefs.GetFloat("tf"), 5);
        Assert.Equal(1, Int("score"));
    }

    [Fact]
    public void LastLifeLeadsToGameOverWithARecordPerDifficulty()
    {
        Start("menuNormal");
        Run("press Menu.StartHard");
        // These are set after StartHard so that the run ends on its last life with score 7, and
        // only maxscorehard takes the record.
        PlayerPrefs.SetInt("lifes", 1);
        PlayerPrefs.SetInt("score", 7);
        WaitFor(() => Player.SceneName == "gameover", 4);
        Run("wait 0.04");
        Assert.Equal(7, Int("maxscorehard"));
        Assert.Equal(0, Int("maxscoreeasy"));
        Assert.Equal(1, Int("recordIsUpdated"));
        Assert.Equal(0, Int("gameisrunning"));
        Assert.Equal("SCORE: 7", Label("scoretext"));
        Assert.Equal("HARD RECORD: 7", Label("maxscoretext"));

        // Restart replays the same difficulty, which is 3 after StartHard, with score and lifes
        // reset.
        Run("press GameOverScript.restart");
        Assert.Equal("mainGame", Player.SceneName);
        Assert.Equal(0, Int("score"));
        Assert.Equal(3, Int("lifes"));
        Assert.Equal(3, Int("difficulty"));
        PlayerPrefs.SetInt("lifes", 1);
        PlayerPrefs.SetInt("score", 2);
        PlayerPrefs.SetInt("lang", 1);
        WaitFor(() => Player.SceneName == "gameover", 4);
        Run("wait 0.04");
        // A score of 2 is below the hard record of 7, so the record stays and the labels switch to
        // Spanish.
        Assert.Equal(7, Int("maxscorehard"));
        Assert.Equal("PUNTOS: 2", Label("scoretext"));
        Assert.Equal("RÉCORD BRUTAL: 7", Label("maxscoretext"));

        Run("press GameOverScript.LaunchMainMenu");
        Assert.Equal("menu", Player.SceneName);
    }
}
