/*
 * Downloads a leaderboard as line-based, pipe-separated text from a web service, parses each line
 * into a Highscore and appends it to a Text object. It also shows the player's own stored record.
 * Awake starts the download coroutine and then calls ShowYourScore at once, so the player's score
 * appears before the leaderboard arrives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public struct Highscore
{
    public string username;
    public int score;

    public Highscore(string _username, int _score)
    {
        username = _username;
        score = _score;
    }
}

public class FetchClassicEasy : MonoBehaviour {
    const string privateCode = "YOUR_PRIVATE_CODE";
    const string publicCode = "YOUR_PUBLIC_CODE";
    const string webURL = "http://dreamlo.com/lb/";
    
    public Highscore[] highscoresList;
    public GameObject leaderboardtext, yourScore;

    void Awake()
    {
        DownloadHighscores();
        ShowYourScore();
    }

    public void ShowYourScore()
    {
        if (PlayerPrefs.GetInt("lang") == 0)
        {
            yourScore.GetComponent<Text>().text = "YOU: " + PlayerPrefs.GetInt("recordClassicEasyUpload");
        }

        if (PlayerPrefs.GetInt("lang") == 1)
        {
            yourScore.GetComponent<Text>().text = "YO: " + PlayerPrefs.GetInt("recordClassicEasyUpload");
        }
    }

    public void DownloadHighscores()
    {
        StartCoroutine("DownloadHighscoresFromDatabase");
    }

    IEnumerator DownloadHighscoresFromDatabase()
    {
        WWW www = new WWW(webURL + publicCode + "/pipe/");
        // The yield suspends the coroutine until the request finishes. On error only a log line is
        // written, and the leaderboard text stays unchanged.
        yield return www;

        if (string.IsNullOrEmpty(www.error))
            FormatHighscores(www.text);
        else
        {
            print("Error Downloading: " + www.error);
        }
    }

    void FormatHighscores(string textStream)
    {
        // Empty lines are dropped, so a trailing newline adds no entry. Each line is read as
        // name|score, so "Ann+Lee|120" becomes "Ann Lee: 120". A line whose second field is
        // missing or not numeric throws in the index or int.Parse.
        string[] entries = textStream.Split(new char[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
        highscoresList = new Highscore[entries.Length];

        for (int i = 0; i < entries.Length; i++)
        {
            string[] entryInfo = entries[i].Split(new char[] { '|' });
            string username = entryInfo[0];
            username = username.Replace("+", " ");
            int score = int.Parse(entryInfo[1]);
            
            highscoresList[i] = new Highscore(username, score);
            Debug.Log(highscoresList[i].username + ": " + highscoresList[i].score);
            
            Text leaderboard = leaderboardtext.GetComponent<Text>();
            string oldtext = leaderboard.text;
            // The text is appended rather than replaced, so a second call to DownloadHighscores
            // adds the whole list again below the first.
            leaderboard.text = oldtext + "\n" + highscoresList[i].username + ": " + highscoresList[i].score + "\n ";
            

        }

    }
}
