using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Classic game-over screen: stores a new per-difficulty record and shows score and record in the
/// chosen language.
/// </summary>
public class GameOverScript : MonoBehaviour
{
    // Record keys and labels for "difficulty" 1, 2 and 3.
    static readonly string[] recordKeys = { "maxscoreeasy", "maxscorenormal", "maxscorehard" };
    static readonly string[] enRecordLabels = { "EASY RECORD: ", "NORMAL RECORD: ", "HARD RECORD: " };
    static readonly string[] esRecordLabels = { "RÉCORD FÁCIL: ", "RÉCORD NORMAL: ", "RÉCORD BRUTAL: " };
    private int sc;
    private int mx;
    private int difficulty;
    public Text scoretext;
    public Text maxscoretext;
    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetInt("gameisrunning",0);
        PlayerPrefs.SetInt("recordIsUpdated",0);
        // The final score comes from PlayerPrefs because the round scene was unloaded.
        sc = PlayerPrefs.GetInt("score");
        difficulty = PlayerPrefs.GetInt("difficulty");
        if(difficulty>=1 && difficulty<=3){
            mx = PlayerPrefs.GetInt(recordKeys[difficulty-1]);
            // Only a strictly higher score replaces the record.
            if(mx<sc){
                PlayerPrefs.SetInt(recordKeys[difficulty-1], sc);
                mx = sc;
            }
            PlayerPrefs.SetInt("recordIsUpdated",1);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Labels are rebuilt every frame, so a language change shows without reloading.
        if(PlayerPrefs.GetInt("lang")==0){
            scoretext.text = "SCORE: " + sc.ToString();
        }
        if(PlayerPrefs.GetInt("lang")==1){
            scoretext.text = "PUNTOS: " + sc.ToString();
        }
        if(difficulty>=1 && difficulty<=3){
            if(PlayerPrefs.GetInt("lang")==0){
                maxscoretext.text = enRecordLabels[difficulty-1] + mx.ToString();
            }
            if(PlayerPrefs.GetInt("lang")==1){
                maxscoretext.text = esRecordLabels[difficulty-1] + mx.ToString();
            }
        }
    }

    public void LaunchMainMenu(){
        Application.LoadLevel("menu");
    }

    /// <summary>
    /// Restarts at the same difficulty with the values that MainGameButtons.restart writes; any
    /// difficulty outside 1 to 3 does nothing.
    /// </summary>
    public void restart(){
        if(difficulty>=1 && difficulty<=3){
            PlayerPrefs.SetFloat("t0", 0.5f);
            PlayerPrefs.SetFloat("t1", 1f);
            PlayerPrefs.SetFloat("t2", 1.5f);
            PlayerPrefs.SetFloat("t3", 2f);
            PlayerPrefs.SetFloat("t4", 2.5f);
            PlayerPrefs.SetFloat("tf", 3f);
            PlayerPrefs.SetFloat("acc", 0.85f);
            PlayerPrefs.SetInt("score", 0);
            PlayerPrefs.SetInt("correcthits", 0);
            PlayerPrefs.SetInt("possiblehits", 0);
            PlayerPrefs.SetInt("runs", 0);
            PlayerPrefs.SetInt("lifes", 3);
            Application.LoadLevel("mainGame");
        }
    }
}
