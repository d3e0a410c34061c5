/*
 * Shows the end-of-run results for the reflex mode and offers a way back in. Start reads the final
 * score from PlayerPrefs, loads the saved best for the difficulty stored in rxdifficulty, and
 * stores the new best when the score is higher. Update then writes the score and record labels
 * every frame in the language chosen by lang. The two button methods leave the screen, either to
 * the main menu or straight into a new run at the same difficulty.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverReflexScript : MonoBehaviour
{
    /// <summary>
    /// Final score, read once in Start; the labels show this cached copy, not the live PlayerPrefs
    /// value.
    /// </summary>
    private int sc;
    /// <summary>
    /// Best score for the current difficulty after Start has merged sc into it; stays 0 if
    /// rxdifficulty is not 1, 2 or 3.
    /// </summary>
    private int mx;
    public Text scoretext;
    private Text sctxt;
    public Text maxscoretext;
    private Text mxsctxt;
    // Start is called before the first frame update
    void Start()
    {
        // Clears the flag that TimeReflexScript sets to 1 when a round starts.
        PlayerPrefs.SetInt("gameisrunning",0);
        Debug.Log(PlayerPrefs.GetInt("rxdifficulty"));
        Debug.Log(PlayerPrefs.GetInt("lang"));
        PlayerPrefs.SetInt("recordIsUpdated",0);
        // GetInt returns 0 for a key that was never written, so a missing score counts as 0.
        sc = PlayerPrefs.GetInt("score");
        if(PlayerPrefs.GetInt("rxdifficulty")==1){
            mx = PlayerPrefs.GetInt("rxmaxscoreeasy");
            // Strict comparison, so a score equal to the record leaves it unchanged. Example:
            // stored 12 and score 15, so rxmaxscoreeasy becomes 15 and mx reads back 15.
            if(mx<sc){
                PlayerPrefs.SetInt("rxmaxscoreeasy", sc);
                mx = PlayerPrefs.GetInt("rxmaxscoreeasy");
                PlayerPrefs.SetInt("recordIsUpdated",1);
            }else{
                PlayerPrefs.SetInt("recordIsUpdated",1);
            }

        }
        if(PlayerPrefs.GetInt("rxdifficulty")==2){
            mx = PlayerPrefs.GetInt("rxmaxscorenormal");
            if(mx<sc){
                PlayerPrefs.SetInt("rxmaxscorenormal", sc);
                mx = PlayerPrefs.GetInt("rxmaxscorenormal");
                PlayerPrefs.SetInt("recordIsUpdated",1);
            }else{
                PlayerPrefs.SetInt("recordIsUpdated",1);
            }
        }
        if(PlayerPrefs.GetInt("rxdifficulty")==3){
            mx = PlayerPrefs.GetInt("rxmaxscorehard");
            if(mx<sc){
                PlayerPrefs.SetInt("rxmaxscorehard", sc);
                mx = PlayerPrefs.GetInt("rxmaxscorehard");
                PlayerPrefs.SetInt("recordIsUpdated",1);
            }else{
                PlayerPrefs.SetInt("recordIsUpdated",1);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The labels are rebuilt every frame from sc, mx and lang, so a language change shows on
        // the next frame; a lang value other than 0 or 1 leaves the text as it was.
        sctxt = scoretext.GetComponent<Text>();
        if(PlayerPrefs.GetInt("lang")==0){
            sctxt.text = "SCORE: " + sc.ToString();
        }
        if(PlayerPrefs.GetInt("lang")==1){
            sctxt.text = "PUNTOS: " + sc.ToString();
        }
        // Only the label for the active difficulty is written, and each difficulty has its own
        // wording in both languages.
        if(PlayerPrefs.GetInt("rxdifficulty")==1){
            mxsctxt = maxscoretext.GetComponent<Text>();
            if(PlayerPrefs.GetInt("lang")==0){
                mxsctxt.text = "EASY RECORD: "+ mx.ToString();
            }
            if(PlayerPrefs.GetInt("lang")==1){
                mxsctxt.text = "RÉCORD FÁCIL: "+ mx.ToString();
            }
        }
        if(PlayerPrefs.GetInt("rxdifficulty")==2){
            mxsctxt = maxscoretext.GetComponent<Text>();
            if(PlayerPrefs.GetInt("lang")==0){
                mxsctxt.text = "NORMAL RECORD: "+ mx.ToString();
            }
            if(PlayerPrefs.GetInt("lang")==1){
                mxsctxt.text = "RÉCORD NORMAL: "+ mx.ToString();
            }
        }
        if(PlayerPrefs.GetInt("rxdifficulty")==3){
            mxsctxt = maxscoretext.GetComponent<Text>();
            if(PlayerPrefs.GetInt("lang")==0){
                mxsctxt.text = "HARD RECORD: "+ mx.ToString();
            }
            if(PlayerPrefs.GetInt("lang")==1){
                mxsctxt.text = "RÉCORD BRUTAL: "+ mx.ToString();
            }
        }

    }

    public void LaunchMainMenu(){
        Application.LoadLevel("menu");
    }

    /// <summary>
    /// Restarts at the same difficulty by resetting the run counters to 0, setting three lives and
    /// reloading the reflex game scene. Each branch writes back the value it tested, so no later
    /// branch matches; any rxdifficulty outside 1 to 3 does nothing.
    /// </summary>
    public void restart(){
        if(PlayerPrefs.GetInt("rxdifficulty")==1){
        PlayerPrefs.SetInt("score", 0);

        PlayerPrefs.SetInt("correcthits", 0);
        PlayerPrefs.SetInt("possiblehits", 0);
        PlayerPrefs.SetInt("runs", 0);
        PlayerPrefs.SetInt("lifes", 3);
        
        PlayerPrefs.SetInt("rxdifficulty", 1);
        
        Application.LoadLevel("reflexMainGame");
        }
        if(PlayerPrefs.GetInt("rxdifficulty")==2){
        PlayerPrefs.SetInt("score", 0);

        PlayerPrefs.SetInt("correcthits", 0);
        PlayerPrefs.SetInt("possiblehits", 0);
        PlayerPrefs.SetInt("runs", 0);
        PlayerPrefs.SetInt("lifes", 3);
        
        PlayerPrefs.SetInt("rxdifficulty", 2);
        
        Application.LoadLevel("reflexMainGame");
        }
        if(PlayerPrefs.GetInt("rxdifficulty")==3){
        PlayerPrefs.SetInt("score", 0);

        PlayerPrefs.SetInt("correcthits", 0);
        PlayerPrefs.SetInt("possiblehits", 0);
        PlayerPrefs.SetInt("runs", 0);
        PlayerPrefs.SetInt("lifes", 3);
        
        PlayerPrefs.SetInt("rxdifficulty", 3);
        
        Application.LoadLevel("reflexMainGame");
        }
    }

}
