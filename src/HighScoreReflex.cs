/*
 * Reflex mode's leaderboard uploader. It is driven by the "rxdifficulty" preference, with its best
 * scores under "rxmaxscore…" and its upload records under "recordReflex…". Start picks the
 * leaderboard code once. Update polls "recordIsUpdated" and, while it is 1, calls InitialCheck
 * every frame to refresh scoreToUpload and decide whether the name field and upload button are
 * visible. UploadScore, expected to be bound to the button, takes the typed name, hands it and the
 * score to a coroutine that performs the request, and marks that difficulty's score as uploaded.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class HighScoreReflex : MonoBehaviour {

	/// <summary>
	/// Set once in Start from "rxdifficulty". A difficulty outside 1–3 leaves both null.
	/// </summary>
	private string privateCode;
	private string webURL; 

	public GameObject inputFieldObject;
	public GameObject uploadButton;
	private string userToUpload;
	/// <summary>
	/// Shared between InitialCheck, which fills it, and UploadScore, which sends it.
	/// </summary>
	private int scoreToUpload;

	void Start () {
	//REFLEX MODE
        if (PlayerPrefs.GetInt("rxdifficulty") == 1) //easy
        {
            privateCode = "YOUR_PRIVATE_CODE_REFLEX_EASY";
            webURL = "http://dreamlo.com/lb/";
        }
        if (PlayerPrefs.GetInt("rxdifficulty") == 2) //normal
        {
            privateCode = "YOUR_PRIVATE_CODE_REFLEX_NORMAL";
            webURL = "http://dreamlo.com/lb/";
        }
        if (PlayerPrefs.GetInt("rxdifficulty") == 3) //hard
        {
            privateCode = "YOUR_PRIVATE_CODE_REFLEX_HARD";
            webURL = "http://dreamlo.com/lb/";
        }

    }

    void Update()
    {
        if (PlayerPrefs.GetInt("recordIsUpdated") == 1)
        {
            InitialCheck();
        }
    }

    /// <summary>
    /// The per-difficulty steps are: load the best score, reset the uploaded flag if the last
    /// upload is lower, then show the controls when the flag is 0 or hide them when it is 1.
    /// </summary>
    void InitialCheck()
    {
        if (PlayerPrefs.GetInt("rxdifficulty") == 1)
        {
            scoreToUpload = PlayerPrefs.GetInt("rxmaxscoreeasy");
            // Example: last upload 7 and best 9 gives 7 < 9, so the flag becomes 0 and the
            // controls show. A never-set record reads as 0, so any positive best also clears the
            // flag. A best of 0 does not, but the flag also reads 0 then.
            if (PlayerPrefs.GetInt("recordReflexEasyUpload") < scoreToUpload)
            {
                PlayerPrefs.SetInt("recordReflexEasyIsUploaded", 0);
            }
            // This runs after the reset above, so a newly raised best becomes visible in the same
            // call.
            if (PlayerPrefs.GetInt("recordReflexEasyIsUploaded") == 1)
            {
                inputFieldObject.SetActive(false);
                uploadButton.SetActive(false);
            }
            if (PlayerPrefs.GetInt("recordReflexEasyIsUploaded") == 0)
            {
                inputFieldObject.SetActive(true);
                uploadButton.SetActive(true);
            }
        }

        if (PlayerPrefs.GetInt("rxdifficulty") == 2)
        {
            scoreToUpload = PlayerPrefs.GetInt("rxmaxscorenormal");
            if (PlayerPrefs.GetInt("recordReflexNormalUpload") < scoreToUpload)
            {
                PlayerPrefs.SetInt("recordReflexNormalIsUploaded", 0);
            }
            if (PlayerPrefs.GetInt("recordReflexNormalIsUploaded") == 1)
            {
                inputFieldObject.SetActive(false);
                uploadButton.SetActive(false);
            }
            if (PlayerPrefs.GetInt("recordReflexNormalIsUploaded") == 0)
            {
                inputFieldObject.SetActive(true);
                uploadButton.SetActive(true);
            }
        }

        if (PlayerPrefs.GetInt("rxdifficulty") == 3)
        {
            scoreToUpload = PlayerPrefs.GetInt("rxmaxscorehard");
            if (PlayerPrefs.GetInt("recordReflexHardUpload") < scoreToUpload)
            {
                PlayerPrefs.SetInt("recordReflexHardIsUploaded", 0);
            }
            if (PlayerPrefs.GetInt("recordReflexHardIsUploaded") == 1)
            {
                inputFieldObject.SetActive(false);
                uploadButton.SetActive(false);
            }
            if (PlayerPrefs.GetInt("recordReflexHardIsUploaded") == 0)
            {
                inputFieldObject.SetActive(true);
                uploadButton.SetActive(true);
            }
        }

    }

    /// <summary>
    /// Reads the name from the InputField on the input object and logs it with the score. The
    /// upload is then started and recorded.
    /// </summary>
    public void UploadScore()
    {
        userToUpload = inputFieldObject.GetComponent<InputField>().text;
        Debug.Log(userToUpload + scoreToUpload);
        AddNewHighScore(userToUpload, scoreToUpload);

        // Writing the sent score here makes InitialCheck's < test false until "rxmaxscore…" rises
        // again. The flag of 1 then hides the controls.
        if (PlayerPrefs.GetInt("rxdifficulty") == 1)
        {
            PlayerPrefs.SetInt("recordReflexEasyUpload", scoreToUpload);
            PlayerPrefs.SetInt("recordReflexEasyIsUploaded", 1);
        }

        if (PlayerPrefs.GetInt("rxdifficulty") == 2)
        {
            PlayerPrefs.SetInt("recordReflexNormalUpload", scoreToUpload);
            PlayerPrefs.SetInt("recordReflexNormalIsUploaded", 1);
        }

        if (PlayerPrefs.GetInt("rxdifficulty") == 3)
        {
            PlayerPrefs.SetInt("recordReflexHardUpload", scoreToUpload);
            PlayerPrefs.SetInt("recordReflexHardIsUploaded", 1);
        }
    }
    void AddNewHighScore(string username, int score)
    {
        StartCoroutine(UploadNewHighScore(username, score));
    }

    /// <summary>
    /// The request yields until finished. Only an empty or null error string counts as success, and
    /// either way the outcome is just printed.
    /// </summary>
    IEnumerator UploadNewHighScore(string username, int score)
    {
        WWW www = new WWW(webURL + privateCode + "/add/" + WWW.EscapeURL(username) + "/" + score);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            print("Upload Successful");
        }
        else
        {
            print("Error: " + www.error);
        }

    }

}
