/*
 * Slalom mode's leaderboard uploader. Its scores are floats, read and written with GetFloat and
 * SetFloat, while the uploaded flags remain ints. The "dgdifficulty" preference selects the
 * leaderboard code in Start and the branch used everywhere else. Update calls InitialCheck on
 * every frame where "recordIsUpdated" is 1, refreshing scoreToUpload from "dgmaxscore…" and
 * toggling the name field and upload button. UploadScore sends the typed name and score through a
 * coroutine, then stores that score and sets the flag so the controls hide.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class HighScoreSlalom : MonoBehaviour
{

    /// <summary>
    /// Chosen once in Start. They remain null if "dgdifficulty" is not 1, 2 or 3.
    /// </summary>
    private string privateCode;
    private string webURL;

    public GameObject inputFieldObject;
    public GameObject uploadButton;
    private string userToUpload;
    /// <summary>
    /// Float, unlike the other modes, so every score read, write and parameter in this class uses
    /// the float overloads.
    /// </summary>
    private float scoreToUpload;

    void Start()
    {
        if (PlayerPrefs.GetInt("dgdifficulty") == 1) //easy
        {
            privateCode = "YOUR_PRIVATE_CODE_SLALOM_EASY";
            webURL = "http://dreamlo.com/lb/";
        }
        if (PlayerPrefs.GetInt("dgdifficulty") == 2) //normal
        {
            privateCode = "YOUR_PRIVATE_CODE_SLALOM_NORMAL";
            webURL = "http://dreamlo.com/lb/";
        }
        if (PlayerPrefs.GetInt("dgdifficulty") == 3) //hard
        {
            privateCode = "YOUR_PRIVATE_CODE_SLALOM_HARD";
            webURL = "http://dreamlo.com/lb/";
        }
    }

    /// <summary>
    /// Polls every frame. InitialCheck therefore repeats for as long as the flag stays 1.
    /// </summary>
    void Update()
    {
        if (PlayerPrefs.GetInt("recordIsUpdated") == 1)
        {
            InitialCheck();
        }
    }

    /// <summary>
    /// For the active difficulty this loads the float best score, clears the uploaded flag if it
    /// was beaten, then sets visibility from the flag. A missing key reads as 0f or 0.
    /// </summary>
    void InitialCheck()
    {
        if (PlayerPrefs.GetInt("dgdifficulty") == 1)
        {
            scoreToUpload = PlayerPrefs.GetFloat("dgmaxscoreeasy");
            // The comparison is float against float. Example: last upload 31.5 and best 32.25
            // gives 31.5 < 32.25, so the flag is cleared. An equal value keeps the flag.
            if (PlayerPrefs.GetFloat("recordSlalomEasyUpload") < scoreToUpload)
            {
                PlayerPrefs.SetInt("recordSlalomEasyIsUploaded", 0);
            }
            // Must follow the reset so that a just-beaten record shows the controls in the same
            // pass.
            if (PlayerPrefs.GetInt("recordSlalomEasyIsUploaded") == 1)
            {
                inputFieldObject.SetActive(false);
                uploadButton.SetActive(false);
            }
            if (PlayerPrefs.GetInt("recordSlalomEasyIsUploaded") == 0)
            {
                inputFieldObject.SetActive(true);
                uploadButton.SetActive(true);
            }
        }

        if (PlayerPrefs.GetInt("dgdifficulty") == 2)
        {
            scoreToUpload = PlayerPrefs.GetFloat("dgmaxscorenormal");
            if (PlayerPrefs.GetFloat("recordSlalomNormalUpload") < scoreToUpload)
            {
                PlayerPrefs.SetInt("recordSlalomNormalIsUploaded", 0);
            }
            if (PlayerPrefs.GetInt("recordSlalomNormalIsUploaded") == 1)
            {
                inputFieldObject.SetActive(false);
                uploadButton.SetActive(false);
            }
            if (PlayerPrefs.GetInt("recordSlalomNormalIsUploaded") == 0)
            {
                inputFieldObject.SetActive(true);
                uploadButton.SetActive(true);
            }
        }

        if (PlayerPrefs.GetInt("dgdifficulty") == 3)
        {
            scoreToUpload = PlayerPrefs.GetFloat("dgmaxscorehard");
            if (PlayerPrefs.GetFloat("recordSlalomHardUpload") < scoreToUpload)
            {
                PlayerPrefs.SetInt("recordSlalomHardIsUploaded", 0);
            }
            if (PlayerPrefs.GetInt("recordSlalomHardIsUploaded") == 1)
            {
                inputFieldObject.SetActive(false);
                uploadButton.SetActive(false);
            }
            if (PlayerPrefs.GetInt("recordSlalomHardIsUploaded") == 0)
            {
                inputFieldObject.SetActive(true);
                uploadButton.SetActive(true);
            }
        }

    }

    /// <summary>
    /// The score was loaded by InitialCheck. Pressing before any InitialCheck sends 0.
    /// </summary>
    public void UploadScore()
    {
        userToUpload = inputFieldObject.GetComponent<InputField>().text;
        Debug.Log(userToUpload + scoreToUpload);
        AddNewHighScore(userToUpload, scoreToUpload);

        if (PlayerPrefs.GetInt("dgdifficulty") == 1)
        {
            // SetFloat pairs with the GetFloat read in InitialCheck. Mixing int and float calls on
            // the same key would break the comparison.
            PlayerPrefs.SetFloat("recordSlalomEasyUpload", scoreToUpload);
            PlayerPrefs.SetInt("recordSlalomEasyIsUploaded", 1);
        }

        if (PlayerPrefs.GetInt("dgdifficulty") == 2)
        {
            PlayerPrefs.SetFloat("recordSlalomNormalUpload", scoreToUpload);
            PlayerPrefs.SetInt("recordSlalomNormalIsUploaded", 1);
        }

        if (PlayerPrefs.GetInt("dgdifficulty") == 3)
        {
            PlayerPrefs.SetFloat("recordSlalomHardUpload", scoreToUpload);
            PlayerPrefs.SetInt("recordSlalomHardIsUploaded", 1);
        }
    }
    void AddNewHighScore(string username, float score)
    {
        StartCoroutine(UploadNewHighScore(username, score));
    }

    /// <summary>
    /// The float score goes into the URL through default string concatenation. The name is
    /// URL-escaped first, and the response result is only printed.
    /// </summary>
    IEnumerator UploadNewHighScore(string username, float score)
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
