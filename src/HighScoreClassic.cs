/*
 * Lets the player upload the stored Classic best score for the current difficulty to an online
 * leaderboard, once per new best. Start picks the leaderboard code from the "difficulty"
 * preference. While the "recordIsUpdated" preference is 1, Update runs InitialCheck every frame;
 * it loads the best score into scoreToUpload and shows or hides the name field and button.
 * UploadScore, wired to the button, sends that score with the typed name through a coroutine. It
 * then records the sent score in PlayerPrefs so the controls hide again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class HighScoreClassic : MonoBehaviour {

	/// <summary>
	/// These stay null when "difficulty" is not 1, 2 or 3. InitialCheck reads the same preference,
	/// so in that case it changes nothing either.
	/// </summary>
	private string privateCode;
	private string webURL; 

	public GameObject inputFieldObject;
	public GameObject uploadButton;
	private string userToUpload;
	/// <summary>
	/// Only InitialCheck sets this, so UploadScore sends 0 if pressed before InitialCheck has run.
	/// </summary>
	private int scoreToUpload;

	void Start () {
//CLASSIC MODE//
        if (PlayerPrefs.GetInt("difficulty") == 1) //easy
        {
            privateCode = "YOUR_PRIVATE_CODE_CLASSIC_EASY";
            webURL = "http://dreamlo.com/lb/";
        }

        if (PlayerPrefs.GetInt("difficulty") == 2) //normal
        {
            privateCode = "YOUR_PRIVATE_CODE_CLASSIC_NORMAL";
            webURL = "http://dreamlo.com/lb/";
        }

        if (PlayerPrefs.GetInt("difficulty") == 3) //hard
        {
            privateCode = "YOUR_PRIVATE_CODE_CLASSIC_HARD";
            webURL = "http://dreamlo.com/lb/";
        }
    }


	void Update(){
		if (PlayerPrefs.GetInt ("recordIsUpdated") == 1) {
			InitialCheck ();
		}
	}

	/// <summary>
	/// For the current difficulty, this copies the best score and clears the uploaded flag when the
	/// last uploaded score is lower. It then sets both controls' visibility from that flag. Missing
	/// keys read as 0, so on a first run the flag is 0 and the controls show.
	/// </summary>
	void InitialCheck () {
		if (PlayerPrefs.GetInt ("difficulty") == 1) {
			scoreToUpload = PlayerPrefs.GetInt ("maxscoreeasy");
			// Example: last upload 40 and best 55 gives 40 < 55, so the flag drops to 0 and the
			// controls reappear. With a best of 40 the flag stays 1. This reset must come before
			// the visibility checks to take effect in the same frame.
			if (PlayerPrefs.GetInt ("recordClassicEasyUpload") < scoreToUpload) {
				PlayerPrefs.SetInt ("recordClassicEasyIsUploaded", 0);
			}
			if (PlayerPrefs.GetInt ("recordClassicEasyIsUploaded") == 1) {
				inputFieldObject.SetActive (false);
				uploadButton.SetActive (false);
			}
			if (PlayerPrefs.GetInt ("recordClassicEasyIsUploaded") == 0) {
				inputFieldObject.SetActive (true);
				uploadButton.SetActive (true);
			}
		}

		if (PlayerPrefs.GetInt ("difficulty") == 2) {
			scoreToUpload = PlayerPrefs.GetInt ("maxscorenormal");
			if (PlayerPrefs.GetInt ("recordClassicNormalUpload") < scoreToUpload) {
				PlayerPrefs.SetInt ("recordClassicNormalIsUploaded", 0);
			}
			if (PlayerPrefs.GetInt ("recordClassicNormalIsUploaded") == 1) {
				inputFieldObject.SetActive (false);
				uploadButton.SetActive (false);
			}
			if (PlayerPrefs.GetInt ("recordClassicNormalIsUploaded") == 0) {
				inputFieldObject.SetActive (true);
				uploadButton.SetActive (true);
			}
		}

		if (PlayerPrefs.GetInt ("difficulty") == 3) {
			scoreToUpload = PlayerPrefs.GetInt ("maxscorehard");
			if (PlayerPrefs.GetInt ("recordClassicHardUpload") < scoreToUpload) {
				PlayerPrefs.SetInt ("recordClassicHardIsUploaded", 0);
			}
			if (PlayerPrefs.GetInt ("recordClassicHardIsUploaded") == 1) {
				inputFieldObject.SetActive (false);
				uploadButton.SetActive (false);
			}
			if (PlayerPrefs.GetInt ("recordClassicHardIsUploaded") == 0) {
				inputFieldObject.SetActive (true);
				uploadButton.SetActive (true);
			}
		}

	}

	/// <summary>
	/// Starts the request and then stores the sent score with the flag at 1. The next InitialCheck
	/// therefore hides the controls until a higher best appears.
	/// </summary>
	public void UploadScore(){
		userToUpload = inputFieldObject.GetComponent <InputField> ().text;
		Debug.Log (userToUpload + scoreToUpload);
		AddNewHighScore (userToUpload, scoreToUpload);

		if (PlayerPrefs.GetInt ("difficulty") == 1) {
			PlayerPrefs.SetInt ("recordClassicEasyUpload",scoreToUpload);
			PlayerPrefs.SetInt ("recordClassicEasyIsUploaded",1);
		}

		if (PlayerPrefs.GetInt ("difficulty") == 2) {
			PlayerPrefs.SetInt ("recordClassicNormalUpload",scoreToUpload);
			PlayerPrefs.SetInt ("recordClassicNormalIsUploaded",1);
		}

		if (PlayerPrefs.GetInt ("difficulty") == 3) {
			PlayerPrefs.SetInt ("recordClassicHardUpload",scoreToUpload);
			PlayerPrefs.SetInt ("recordClassicHardIsUploaded",1);
		}
	}
	void AddNewHighScore (string username, int score){
		StartCoroutine (UploadNewHighScore (username,score));
	}

	/// <summary>
	/// The name is URL-escaped and the score appended as the last path segment. The outcome is only
	/// logged and changes no state.
	/// </summary>
	IEnumerator UploadNewHighScore (string username, int score){
		WWW www = new WWW (webURL + privateCode + "/add/" + WWW.EscapeURL (username) + "/" + score);
		yield return www;
		if (string.IsNullOrEmpty (www.error)) {
			print ("Upload Successful");
		} else {
			print ("Error: " + www.error);
		}

	}

}
