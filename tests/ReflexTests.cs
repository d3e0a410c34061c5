/*
 * Exercises reflex mode: the tutorial, scoring a tapped ball, losing a life on a missed one,
 * ignoring a tap before the ball appears, and game-over records. The tests wait on scene loads and
 * shown objects, then read the prefs the round leaves.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ReflexTests : GameTest
{
    [Fact]
    public void TutorialIsTappedThroughOnceThenTheMenuOpens()
    {
        Start("gameMenu");
        Run("press Menu.StartReflexMenu", "wait 0.02");
        Assert.True(Shown("enScreen1"));
        // Eleven taps step from screen 1 to 12; the last screen shows v3, and one more tap opens
        // the menu.
        for (int i = 1; i < 12; i++)
        {
            Run("tap 0 0");
            Assert.True(Shown("enScreen" + (i + 1)));
        }
        Assert.True(Shown("v3"));
        Run("tap 0 0");
        Assert.Equal("menuReflex", Player.SceneName);
        Assert.Equal(1, Int("reflexInstRun"));
        Assert.Equal(0, Int("gameisrunning"));

        Run("press Menu.LaunchGameMenu", "press Menu.StartReflexMenu");
        Assert.Equal("menuReflex", Player.SceneName);
    }

    [Fact]
    public void TappedBallScoresAndMissedBallCostsALife()
    {
        Start("menuReflex");
        Run("press Menu.StartReflexEasy");
        // After waiting up to 3 for the ball, a tap scores and shows the pressed sphere; the round
        // then reloads as the third load with lives 3 and runs 1.
        WaitFor(() => Shown("esfera5b"), 3);
        Tap(GameObject.Find("esfera5b"));
        Assert.Equal(1, Int("score"));
        Assert.Equal(1, Int("correcthits"));
        Assert.True(Shown("esfera5p"));
        WaitFor(() => loads.Count == 3, 2);
        Assert.Equal("reflexMainGame", Player.SceneName);
        Assert.Equal(3, Int("lifes"));
        Assert.Equal(1, Int("runs"));

        // Not tapping in the next round is a miss: the fourth load has lives 2, possiblehits and
        // runs at 2, and score still 1.
        WaitFor(() => loads.Count == 4, 4);
        Assert.Equal(2, Int("lifes"));
        Assert.Equal(2, Int("possiblehits"));
        Assert.Equal(2, Int("runs"));
        Assert.Equal(1, Int("score"));
        Player.Frame();
        Assert.False(Shown("v3"));
    }

    [Fact]
    public void TapBeforeTheBallShowsDoesNotScore()
    {
        Start("menuReflex");
        Run("press Menu.StartReflexHard", "wait 0.1");
        // GameObject.Find skips inactive objects, so the hidden ball is taken from Player.Objects;
        // tapping it before it shows leaves score at 0.
        GameObject ball = Player.Objects.First(o => o.name == "esfera5b");
        Assert.False(ball.activeSelf);
        Tap(ball);
        Assert.Equal(0, Int("score"));
    }

    [Fact]
    public void LastLifeLeadsToGameOverWithARecordPerDifficulty()
    {
        Start("menuReflex");
        Run("press Menu.StartReflexNormal");
        // Lives 1 and score 5 are set after the round starts, so the next miss ends the game with
        // 5 recorded for normal only.
        PlayerPrefs.SetInt("lifes", 1);
        PlayerPrefs.SetInt("score", 5);
        WaitFor(() => Player.SceneName == "gameoverReflex", 4);
        Run("wait 0.04");
        Assert.Equal(5, Int("rxmaxscorenormal"));
        Assert.Equal(0, Int("rxmaxscoreeasy"));
        Assert.Equal("SCORE: 5", Label("scoretext"));
        Assert.Equal("NORMAL RECORD: 5", Label("maxscoretext"));

        Run("press GameOverReflexScript.restart");
        Assert.Equal("reflexMainGame", Player.SceneName);
        Assert.Equal(3, Int("lifes"));
        Assert.Equal(0, Int("score"));
        // A later game over with 3 keeps the normal record at 5, and lang 1 shows its label in
        // Spanish.
        PlayerPrefs.SetInt("lifes", 1);
        PlayerPrefs.SetInt("score", 3);
        PlayerPrefs.SetInt("lang", 1);
        WaitFor(() => Player.SceneName == "gameoverReflex", 4);
        Run("wait 0.04");
        Assert.Equal(5, Int("rxmaxscorenormal"));
        Assert.Equal("RÉCORD NORMAL: 5", Label("maxscoretext"));

        Run("press GameOverReflexScript.LaunchMainMenu");
        Assert.Equal("menu", Player.SceneName);
    }
}
