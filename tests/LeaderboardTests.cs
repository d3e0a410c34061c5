/*
 * Drives the game's leaderboard upload and download against a local LeaderboardServer that holds
 * one board per mode and level. Each test sets score and difficulty prefs, loads a game-over or
 * menu scene, and scripts input. It then checks which controls are shown, what was logged, and
 * what the server holds. The constructor points the process-wide default HTTP proxy at the server,
 * and Dispose stops it. Rows reads a board back through that proxy, so an upload and a read reach
 * the same server.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using UnityEngine;
using Xunit;

public class LeaderboardTests : GameTest
{
    // Every board that the scripts use; the Classic easy board is the one the leaderboard screen reads.
    static readonly string[] boards = new[] { "CLASSIC", "REFLEX", "SLALOM", "MEMORY" }
        .SelectMany(mode => new[] { "EASY", "NORMAL", "HARD" }.Select(level => "YOUR_PRIVATE_CODE_" + mode + "_" + level + "=" + mode + "_" + level))
        .Select(board => board == "YOUR_PRIVATE_CODE_CLASSIC_EASY=CLASSIC_EASY" ? "YOUR_PRIVATE_CODE_CLASSIC_EASY=YOUR_PUBLIC_CODE" : board).ToArray();

    /// <summary>
    /// The proxy port is read back from server.Port rather than taken from the 0 passed here.
    /// </summary>
    readonly LeaderboardServer server = new LeaderboardServer(0, boards);

    public LeaderboardTests()
    {
        // DefaultProxy is static, so every HttpClient that keeps its default proxy, including the
        // one in Rows, is sent to this test's server for the whole process.
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + server.Port);
    }

    /// <summary>
    /// xUnit creates and disposes a class instance per test, so each test's server is stopped here
    /// before the base class tears down the rest.
    /// </summary>
    public override void Dispose()
    {
        server.Stop();
        base.Dispose();
    }

    /// <summary>
    /// Blocks on .Result and returns the board's rows in pipe format, one name|score line each; a
    /// two-word name comes back with a plus in place of its space.
    /// </summary>
    string Rows(string publicCode)
    {
        using (HttpClient client = new HttpClient())
        {
            return client.GetStringAsync("http://dreamlo.com/lb/" + publicCode + "/pipe/").Result;
        }
    }

    /// <summary>
    /// Each row's difficulty picks the level suffix of the expected board, e.g. rxdifficulty 3
    /// gives REFLEX_HARD and dgdifficulty 1 gives SLALOM_EASY.
    /// </summary>
    [Theory]
    [InlineData("gameover", "HighScoreClassic", "difficulty", 2, "CLASSIC_NORMAL")]
    [InlineData("gameoverReflex", "HighScoreReflex", "rxdifficulty", 3, "REFLEX_HARD")]
    [InlineData("gameoverDodge", "HighScoreSlalom", "dgdifficulty", 1, "SLALOM_EASY")]
    [InlineData("memorygameover", "HighScoreMemory", "mdifficulty", 2, "MEMORY_NORMAL")]
    public void GameOverUploadsTheUnsentBestToItsBoard(string scene, string uploader, string difficultyKey, int difficulty, string board)
    {
        // Both the int score and the float dscore are set to 12, since the Slalom tests keep their
        // score in dscore and the other modes in score.
        PlayerPrefs.SetInt(difficultyKey, difficulty);
        PlayerPrefs.SetInt("score", 12);
        PlayerPrefs.SetFloat("dscore", 12);
        Start(scene);
        Assert.True(Shown("inputFieldObject"));
        Assert.True(Shown("uploadButton"));

        // A successful upload hides the name field and the button, and the chosen board then holds
        // exactly one row.
        Run("type Ana Maria", "press " + uploader + ".UploadScore");
        Assert.False(Shown("inputFieldObject"));
        Assert.False(Shown("uploadButton"));
        Assert.Contains("Upload Successful", log.ToString());
        Assert.Equal("Ana+Maria|12\n", Rows(board));

        // Reloading with the same score keeps the button hidden because that best was already
        // sent; raising it from 12 to 13 makes it unsent and the button returns.
        Start(scene);
        Assert.False(Shown("uploadButton"));
        PlayerPrefs.SetInt("score", 13);
        PlayerPrefs.SetFloat("dscore", 13);
        Start(scene);
        Assert.True(Shown("uploadButton"));
    }

    [Fact]
    public void ClassicLeaderboardListsTheRowsAndTheSentScore()
    {
        // Difficulty 1 sends both uploads to the Classic easy board, whose entry in boards is
        // remapped and which the leaderboard screen reads.
        PlayerPrefs.SetInt("difficulty", 1);
        PlayerPrefs.SetInt("score", 9);
        Start("gameover");
        Run("type Bo", "press HighScoreClassic.UploadScore");
        PlayerPrefs.SetInt("score", 15);
        Start("gameover");
        Run("type Ana Maria", "press HighScoreClassic.UploadScore");

        Start("menu");
        // The short wait gives the download a few frames before the labels are read.
        Run("press Menu.LaunchLeaderboard", "wait 0.04");
        // Rows list highest first, 15 above 9, each followed by a blank line, and yourScore shows
        // the larger sent score; with lang 1 the same label is in Spanish.
        Assert.Equal("\nAna Maria: 15\n \nBo: 9\n ", Label("leaderboardtext"));
        Assert.Equal("YOU: 15", Label("yourScore"));
        PlayerPrefs.SetInt("lang", 1);
        Run("press Menu.LaunchLeaderboard", "wait 0.04");
        Assert.Equal("YO: 15", Label("yourScore"));
    }

    [Fact]
    public void WithNoServerTheErrorIsLoggedAndTheButtonsStayHidden()
    {
        // With the server stopped the upload fails: an error is logged, the button stays hidden,
        // and recordMemoryEasyUpload still reads 4.
        server.Stop();
        PlayerPrefs.SetInt("mdifficulty", 1);
        PlayerPrefs.SetInt("score", 4);
        Start("memorygameover");
        Run("type Ana", "press HighScoreMemory.UploadScore");
        Assert.Contains("Error: ", log.ToString());
        Assert.False(Shown("uploadButton"));
        Assert.Equal(4, Int("recordMemoryEasyUpload"));

        // The download fails too and leaves the leaderboard text empty.
        Start("leaderboardClassic");
        Run("wait 0.04");
        Assert.Contains("Error Downloading: ", log.ToString());
        Assert.Equal("", Label("leaderboardtext"));
    }
}
