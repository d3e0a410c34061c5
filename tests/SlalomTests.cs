/*
 * Plays slalom mode by reading where the falling blocks are and tapping a lane. BlockLanes maps
 * each block clone's x position to a lane, StartRoundAndWaitForBlocks starts a round and waits for
 * the first blocks, and DodgeTheBlocks taps a free lane and waits for the blocks to clear. The
 * tests check the tutorial, player movement, the speed-up after a dodge, the per-run force
 * factors, lost lives, and game-over records.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SlalomTests : GameTest
{
    /// <summary>
    /// Lane object names, indexed 0 to 2 from left to right.
    /// </summary>
    static readonly string[] lanes = { "left", "middle", "right" };

    // The lane (0 to 2) of each falling block.
    static int[] BlockLanes()
    {
        // Lane is x divided by 1.8, rounded, plus 1: x -1.8 gives 0, 0 gives 1 and 1.8 gives 2.
        return Player.Objects.Where(o => o.name == "Cube(Clone)").Select(o => (int)Math.Round(o.transform.position.x / 1.8f) + 1).ToArray();
    }

    static void StartRoundAndWaitForBlocks(string start)
    {
        Start("menuDodge");
        Run("press Menu." + start);
        WaitFor(() => BlockLanes().Length > 0, 4.5f);
    }

    // Taps the lane that no falling block is in and waits for the blocks to leave; gives their lanes.
    static int[] DodgeTheBlocks()
    {
        int[] blocks = BlockLanes();
        // Picks the lowest lane with no block; if all three lanes held blocks, First would throw.
        Tap(GameObject.Find(lanes[Enumerable.Range(0, 3).First(lane => !blocks.Contains(lane))]));
        WaitFor(() => BlockLanes().Length == 0, 4);
        // Returns the lanes seen before the tap, so its length is the number of blocks dodged.
        return blocks;
    }

    [Fact]
    public void TutorialIsTappedThroughOnceThenTheMenuOpens()
    {
        Start("gameMenu");
        Run("press Menu.StartDodgeMenu", "wait 0.02");
        // Fifteen taps step from screen 1 to 16, which shows lights; one more tap opens the menu.
        for (int i = 1; i < 16; i++)
        {
            Run("tap 0 0");
            Assert.True(Shown("enScreen" + (i + 1)));
        }
        Assert.True(Shown("lights"));
        Run("tap 0 0");
        Assert.Equal("menuDodge", Player.SceneName);
        Assert.Equal(1, Int("slalomInstRun"));
        Run("press Menu.LaunchGameMenu", "press Menu.StartDodgeMenu");
        Assert.Equal("menuDodge", Player.SceneName);
    }

    [Fact]
    public void TapOnALaneMovesThePlayerThere()
    {
        Start("menuDodge");
        Run("press Menu.StartDodgeEasy", "wait 0.1");
        Assert.Equal(0, GameObject.Find("player").transform.position.x, 2);
        // Tapping at x -1.8 sets hitted to 1 and moves the player to -1.5, and a tap at 1.8 moves
        // it to 1.5, both checked to 2 decimal places.
        Run("tap -1.8 -4.5", "wait 0.3");
        Assert.Equal(1, Int("hitted"));
        Assert.Equal(-1.5f, GameObject.Find("player").transform.position.x, 2);
        Run("tap 1.8 -4", "wait 0.5");
        Assert.Equal(1.5f, GameObject.Find("player").transform.position.x, 2);
    }

    [Fact]
    public void DodgedBlockScoresAndSpeedsTheGameUp()
    {
        StartRoundAndWaitForBlocks("StartDodgeEasy");
        int[] blocks = DodgeTheBlocks();
        // A dodge scores one per block, and ti, tf and forcey scale to 2.375, 3.8 and -4.8.
        Assert.Equal(blocks.Length, PlayerPrefs.GetFloat("dscore"));
        Assert.Equal(3, Int("lifes"));
        Assert.Equal(1, Int("runs"));
        Assert.Equal(2.5f * 0.95f, PlayerPrefs.GetFloat("ti"), 5);
        Assert.Equal(4f * 0.95f, PlayerPrefs.GetFloat("tf"), 5);
        Assert.Equal(-4f * 1.2f, PlayerPrefs.GetFloat("forcey"), 5);
        Assert.Equal(1, Int("enableSpawn"));
    }

    /// <summary>
    /// With runs preset, forcey after a dodge is its old value times factor: 1.05 on easy at run
    /// 10, and 1.1 in the other rows.
    /// </summary>
    [Theory]
    [InlineData("StartDodgeEasy", 2, 1.1f)]
    [InlineData("StartDodgeEasy", 10, 1.05f)]
    [InlineData("StartDodgeNormal", 5, 1.1f)]
    [InlineData("StartDodgeHard", 7, 1.1f)]
    public void EveryRunCountSpeedsTheBlocksUp(string start, int runs, float factor)
    {
        StartRoundAndWaitForBlocks(start);
        PlayerPrefs.SetInt("runs", runs);
        float force = PlayerPrefs.GetFloat("forcey");
        DodgeTheBlocks();
        Assert.Equal(runs + 1, Int("runs"));
        Assert.Equal(force * factor, PlayerPrefs.GetFloat("forcey"), 5);
    }

    [Fact]
    public void HitCostsALifeAndTheLastOneLeadsToGameOver()
    {
        StartRoundAndWaitForBlocks("StartDodgeNormal");
        // Tapping a block's lane makes the player hit it: the round reloads with lives 2, dscore 0
        // and forcey at -4.8.
        Tap(GameObject.Find(lanes[BlockLanes()[0]]));
        WaitFor(() => loads.Count == 3, 4);
        Assert.Equal("dodgeMainGame", Player.SceneName);
        Assert.Equal(2, Int("lifes"));
        Assert.Equal(0, PlayerPrefs.GetFloat("dscore"));
        Assert.Equal(-4f * 1.2f, PlayerPrefs.GetFloat("forcey"), 5);

        // Lives 1 and dscore 6 make the next hit end the game, recording 6 for normal only.
        PlayerPrefs.SetInt("lifes", 1);
        PlayerPrefs.SetFloat("dscore", 6);
        WaitFor(() => BlockLanes().Length > 0, 4.5f);
        Tap(GameObject.Find(lanes[BlockLanes()[0]]));
        WaitFor(() => Player.SceneName == "gameoverDodge", 4);
        Run("wait 0.04");
        Assert.Equal(6, PlayerPrefs.GetFloat("dgmaxscorenormal"));
        Assert.Equal(0, PlayerPrefs.GetFloat("dgmaxscoreeasy"));
        Assert.Equal("NORMAL RECORD: 6", Label("maxscoretext"));

        // Restart resets lives to 3 and acc to 0.85; losing again with 2 leaves the normal record
        // at 6.
        Run("press GameOverDodgeScript.restart");
        Assert.Equal("dodgeMainGame", Player.SceneName);
        Assert.Equal(3, Int("lifes"));
        Assert.Equal(0.85f, PlayerPrefs.GetFloat("acc"));
        PlayerPrefs.SetInt("lifes", 1);
        PlayerPrefs.SetFloat("dscore", 2);
        WaitFor(() => BlockLanes().Length > 0, 4.5f);
        Tap(GameObject.Find(lanes[BlockLanes()[0]]));
        WaitFor(() => Player.SceneName == "gameoverDodge", 4);
        Run("wait 0.04");
        Assert.Equal("SCORE: 2", Label("scoretext"));
        Assert.Equal(6, PlayerPrefs.GetFloat("dgmaxscorenormal"));

        Run("press GameOverDodgeScript.LaunchMainMenu");
        Assert.Equal("menu", Player.SceneName);
    }
}
