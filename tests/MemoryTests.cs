/*
 * Plays memory mode by reading which spheres light up and tapping them back. WatchSequence records
 * the lit order until the round opens for taps, and TapSpheres replays a list, either in order or
 * reversed to force a mistake. The tests then check the prefs the round writes, which scene loads
 * next, and the game-over records. Easy, normal and hard use spheres 3 to 5, 2 to 5 and 1 to 5,
 * which is why callers pass the first sphere number.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MemoryTests : GameTest
{
    // Plays the round until taps count, and gives the spheres in the order they were lit.
    static List<int> WatchSequence(int first)
    {
        List<int> lit = new List<int>();
        Player.Frame();
        WaitFor(() =>
        {
            // Checks only spheres first to 5, e.g. first 3 checks 3, 4 and 5; FirstOrDefault gives
            // 0 when none is lit, a number no sphere uses.
            int sphere = Enumerable.Range(first, 6 - first).FirstOrDefault(n => Shown("esfera" + n + "c"));
            // A sphere stays lit across several polls, so it is added only when it differs from
            // the last one recorded; the same sphere lit twice in a row would be recorded once.
            if (sphere != 0 && (lit.Count == 0 || lit.Last() != sphere))
            {
                lit.Add(sphere);
            }
            // Polling ends once HitDetectionEnabled reads 1, with 11 as the limit given to
            // WaitFor.
            return Int("HitDetectionEnabled") == 1;
        }, 11);
        return lit;
    }

    /// <summary>
    /// Taps the b object of each sphere in the given order, then advances one frame before the
    /// caller checks prefs.
    /// </summary>
    static void TapSpheres(IEnumerable<int> spheres)
    {
        foreach (int sphere in spheres)
        {
            Tap(GameObject.Find("esfera" + sphere + "b"));
        }
        Player.Frame();
    }

    [Fact]
    public void InstructionsAreTappedOnceThenTheMenuOpens()
    {
        Start("gameMenu");
        Run("press Menu.StartMemoryMenu", "wait 0.02");
        // The first visit shows the English instructions; one tap opens the menu and sets
        // memoryInstRun, after which the instructions are skipped.
        Assert.Equal("memoryInst", Player.SceneName);
        Assert.True(Shown("enScreen1"));
        Assert.False(Shown("esScreen1"));
        Run("tap 1 1");
        Assert.Equal("menuMemory", Player.SceneName);
        Assert.Equal(1, Int("memoryInstRun"));
        Assert.Equal(0, Int("gameisrunning"));
        Run("press Menu.LaunchGameMenu", "press Menu.StartMemoryMenu");
        Assert.Equal("menuMemory", Player.SceneName);
    }

    /// <summary>
    /// first is the lowest sphere in play, so easy lights 3 spheres, normal 4 and hard 5.
    /// </summary>
    [Theory]
    [InlineData("StartMemoryEasy", "memoryEasy", 3)]
    [InlineData("StartMemoryNormal", "memoryNormal", 2)]
    [InlineData("StartMemoryHard", "memoryHard", 1)]
    public void SequenceTappedInOrderScoresAndAWrongOrderCostsALife(string start, string scene, int first)
    {
        Start("menuMemory");
        Run("press Menu." + start);
        List<int> sequence = WatchSequence(first);
        // Sorting the record checks that each sphere in play lit exactly once.
        Assert.Equal(Enumerable.Range(first, 6 - first), sequence.OrderBy(n => n));
        TapSpheres(sequence);
        // A correct replay reloads the round's scene as the third load and scores 1 with lives
        // untouched; t0 becomes 0.8 and tf 10.5 times 0.8, that is 8.4.
        Assert.Equal(scene, loads.Last());
        Assert.Equal(3, loads.Count);
        Assert.Equal(1, Int("score"));
        Assert.Equal(3, Int("lifes"));
        Assert.Equal(1, Int("runs"));
        Assert.Equal(0.8f, PlayerPrefs.GetFloat("t0"), 5);
        Assert.Equal(10.5f * 0.8f, PlayerPrefs.GetFloat("tf"), 5);

        sequence = WatchSequence(first);
        // Reversing at least three distinct spheres changes their order, so this replay is wrong:
        // lives fall from 3 to 2, score stays 1 and possiblehits reaches 2.
        sequence.Reverse();
        TapSpheres(sequence);
        Assert.Equal(4, loads.Count);
        Assert.Equal(1, Int("score"));
        Assert.Equal(2, Int("lifes"));
        Assert.Equal(2, Int("possiblehits"));
    }

    [Fact]
    public void HardRoundsPastTwelveRunsStillLightEverySphere()
    {
        // Starts hard at run 12 with timers t0 to tf at 1.0 through 1.5 and acc 0.8, then checks
        // that a correct round reloads hard and the next still lights 5 spheres.
        PlayerPrefs.SetInt("mdifficulty", 3);
        PlayerPrefs.SetInt("lifes", 3);
        PlayerPrefs.SetInt("runs", 12);
        PlayerPrefs.SetFloat("acc", 0.8f);
        string[] timers = { "t0", "t1", "t2", "t3", "t4", "tf" };
        for (int i = 0; i < timers.Length; i++)
        {
            PlayerPrefs.SetFloat(timers[i], 1 + 0.1f * i);
        }
        Start("memoryHard");
        TapSpheres(WatchSequence(1));
        Assert.Equal("memoryHard", loads.Last());
        Assert.Equal(5, WatchSequence(1).Count);
    }

    [Fact]
    public void LastLifeLeadsToGameOverWithARecordPerDifficulty()
    {
        Start("menuMemory");
        Run("press Menu.StartMemoryEasy");
        // Lives and score are set after the round starts, so the reversed replay costs the last
        // life and game over records 4 for easy only.
        PlayerPrefs.SetInt("lifes", 1);
        PlayerPrefs.SetInt("score", 4);
        List<int> sequence = WatchSequence(3);
        sequence.Reverse();
        TapSpheres(sequence);
        Assert.Equal("memorygameover", Player.SceneName);
        Run("wait 0.04");
        Assert.Equal(4, Int("mmaxscoreeasy"));
        Assert.Equal(0, Int("mmaxscorehard"));
        Assert.Equal(1, Int("MemoryPlays"));
        Assert.Equal("EASY RECORD: 4", Label("maxscoretext"));

        // Restart resets lives to 3 and score to 0; losing again with score 1 leaves the easy
        // record at 4 because 1 is lower.
        Run("press MemoryGameOverScript.restart");
        Assert.Equal("memoryEasy", Player.SceneName);
        Assert.Equal(3, Int("lifes"));
        Assert.Equal(0, Int("score"));
        PlayerPrefs.SetInt("lifes", 1);
        PlayerPrefs.SetInt("score", 1);
        sequence = WatchSequence(3);
        sequence.Reverse();
        TapSpheres(sequence);
        Run("wait 0.04");
        Assert.Equal(4, Int("mmaxscoreeasy"));
        Assert.Equal("SCORE: 1", Label("scoretext"));

        Run("press MemoryGameOverScript.LaunchMainMenu");
        Assert.Equal("menu", Player.SceneName);
    }
}
