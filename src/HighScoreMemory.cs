/*
 * Memory mode's counterpart to the Classic uploader. It keys off the "mdifficulty" preference and
 * the "mmaxscore…" and "recordMemory…" preferences. Start chooses one of three leaderboard codes.
 * Each frame while "recordIsUpdated" is 1, Update calls InitialCheck, which reloads the best score
 * and toggles the name field and upload button. UploadScore, meant for the button, reads the typed
 * name, starts the upload coroutine, and writes the sent score and an uploaded flag back to
 * PlayerPrefs. InitialCheck and UploadScore share scoreToUpload, so an upload sends whatever
 * InitialCheck last loaded.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class HighScoreMemory : MonoBehaviour {

	/// <summary>
	/// Both are filled in Start only, so the upload URL reflects the "mdifficulty" value at scene
	/// start, not at upload time.
	/// </summary>
	private string privateCode;
	private string webURL; 

	public GameObject inputFieldObject;
	public GameObject uploadButton;
	private string userToUpload;
	/// <summary>
	/// Holds 0 until InitialCheck has run at least once.
	/// </summary>
	private int scoreToUpload;

	void Start () {
//MEMORY MODE
        if (PlayerPrefs.GetInt("mdifficulty") == 1) //easy
        {
            privateCode = "YOUR_PRIVATE_CODE_MEMORY_EASY";
            webURL = "http://dreamlo.com/lb/";
        }
        if (PlayerPrefs.GetInt("mdifficulty") == 2) //normal
        {
            privateCode = "YOUR_PRIVATE_CODE_MEMORY_NORMAL";
            webURL = "http://dreamlo.com/lb/";
        }
        if (PlayerPrefs.GetInt("mdifficulty") == 3) //hard
        {
            privateCode = "YOUR_PRIVATE_CODE_MEMORY_HARD";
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
    /// Only the branch matching "mdifficulty" runs. Any other value leaves scoreToUpload and the
    /// controls untouched.
    /// </summary>
    void InitialCheck()
    {
        if (PlayerPrefs.GetInt("mdifficulty") == 1)
        {
            scoreToUpload = PlayerPrefs.GetInt("mmaxscoreeasy");
            // This compares the last uploaded score with the current best. Example: uploaded 12
            // and best 15 gives 12 < 15, so the flag is cleared and the controls reappear. Equal
            // values keep the flag, so the same score is never offered twice.
            if (PlayerPrefs.GetInt("recordMemoryEasyUpload") < scoreToUpload)
            {
                PlayerPrefs.SetInt("recordMemoryEasyIsUploaded", 0);
            }
            // The flag is tested twice in separate ifs. A value other than 0 or 1 leaves the
            // controls as they are.
            if (PlayerPrefs.GetInt("recordMemoryEasyIsUploaded") == 1)
            {
                inputFieldObject.SetActive(false);
                uploadButton.SetActive(false);
            }
            if (PlayerPrefs.GetInt("recordMemoryEasyIsUploaded") == 0)
            {
                inputFieldObject.SetActive(true);
                uploadButton.SetActive(true);
            }
        }

        if (PlayerPrefs.GetInt("mdifficulty") == 2)
        {
            scoreToUpload = PlayerPrefs.GetInt("mmaxscorenormal");
            if (PlayerPrefs.GetInt("recordMemoryNormalUpload") < scoreToUpload)
            {
                PlayerPrefs.SetInt("recordMemoryNormalIsUploaded", 0);
            }
            if (PlayerPrefs.GetInt("recordMemoryNormalIsUploaded") == 1)
            {
                inputFieldObject.SetActive(false);
                uploadButton.SetActive(false);
            }
            if (PlayerPrefs.GetInt("recordMemoryNormalIsUploaded") == 0)
            {
                inputFieldObject.SetActive(true);
                uploadButton.SetActive(true);
            }
        }

        if (PlayerPrefs.GetInt("mdifficulty") == 3)
        {
            scoreToUpload = PlayerPrefs.GetInt("mmaxscorehard");
            if (PlayerPrefs.GetInt("recordMemoryHardUpload") < scoreToUpload)
            {
                PlayerPrefs.SetInt("recordMemoryHardIsUploaded", 0);
            }
            if (PlayerPrefs.GetInt("recordMemoryHardIsUploaded") == 1)
            {
                inputFieldObject.SetActive(false);
                uploadButton.SetActive(false);
            }
            if (PlayerPrefs.GetInt("recordMemoryHardIsUploaded") == 0)
            {
                inputFieldObject.SetActive(true);
                uploadButton.SetActive(true);
            }
        }

    }

    /// <summary>
    /// The request is started before the flags are written. The saved score equals the sent one,
    /// which is what the &lt; test in InitialCheck compares against later.
    /// </summary>
    public void UploadScore()
    {
        userToUpload = inputFieldObject.GetComponent<InputField>().text;
        Debug.Log(userToUpload + scoreToUpload);
        AddNewHighScore(userToUpload, scoreToUpload);

        // This branch keeps the uploaded score and flag separate per difficulty, so an upload on
        // easy does not hide the controls on normal or hard.
        if (PlayerPrefs.GetInt("mdifficulty") == 1)
        {
            PlayerPrefs.SetInt("recordMemoryEasyUpload", scoreToUpload);
            PlayerPrefs.SetInt("recordMemoryEasyIsUploaded", 1);
        }

        if (PlayerPrefs.GetInt("mdifficulty") == 2)
        {
            PlayerPrefs.SetInt("recordMemoryNormalUpload", scoreToUpload);
            PlayerPrefs.SetInt("recordMemoryNormalIsUploaded", 1);
        }

        if (PlayerPrefs.GetInt("mdifficulty") == 3)
        {
            PlayerPrefs.SetInt("recordMemoryHardUpload", scoreToUpload);
            PlayerPrefs.SetInt("recordMemoryHardIsUploaded", 1);
        }
    }
    void AddNewHighScore(string username, int score)
    {
        StartCoroutine(UploadNewHighScore(username, score));
    }

    /// <summary>
    /// URL layout is base address, code, "/add/", escaped name, "/", then score. Escaping keeps a
    /// name with spaces or slashes from splitting the path. The result is only printed.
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
