/*
 * Shows the end-of-run screen of the dodge game. Start clears the running flag and compares the
 * stored run score with the record kept for the current difficulty, storing the larger one. Each
 * frame, Update then writes score and record into the two UI texts, in English or Spanish
 * according to lang. Each difficulty has its own record key, so records never mix. restart puts
 * every run value back to the starting values of the current difficulty and reloads the play
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameOverDodgeScript : MonoBehaviour
{
    /// <summary>
    /// sc is this run's score and mx the record for the current difficulty after the update. Both
    /// are set once in Start and only displayed afterwards.
    /// </summary>
    float sc,mx;
    public Text scoretext,maxscoretext;
    Text sctxt,mxsctxt;
    // Start is called before the first frame update
    void Start()
    {
        // A flag of 0 makes AdsScript show the banner again and lets AudioMenu keep its object on
        // the next load.
        PlayerPrefs.SetInt("gameisrunning",0);
        Debug.Log(PlayerPrefs.GetInt("rxdifficulty"));
        Debug.Log(PlayerPrefs.GetInt("lang"));
        PlayerPrefs.SetInt("recordIsUpdated",0);
        sc = PlayerPrefs.GetFloat("dscore");
        // If dgdifficulty is not 1, 2 or 3, mx stays 0 and the record text is never written.
        if(PlayerPrefs.GetInt("dgdifficulty") == 1)
        {
            mx = PlayerPrefs.GetFloat("dgmaxscoreeasy");
            // The comparison is strict, so a tie leaves the record as it is. For example, record
            // 12 and score 15 store and show 15, while record 12 and score 9 keep 12.
            if(mx < sc)
            {
                PlayerPrefs.SetFloat("dgmaxscoreeasy",sc);
                mx = PlayerPrefs.GetFloat("dgmaxscoreeasy");
                PlayerPrefs.SetInt("recordIsUpdated",1);
            }else{
                PlayerPrefs.SetInt("recordIsUpdated",1);
            }
        }
        if(PlayerPrefs.GetInt("dgdifficulty") == 2)
        {
            mx = PlayerPrefs.GetFloat("dgmaxscorenormal");
            if(mx < sc)
            {
                PlayerPrefs.SetFloat("dgmaxscorenormal",sc);
                mx = PlayerPrefs.GetFloat("dgmaxscorenormal");
                PlayerPrefs.SetInt("recordIsUpdated",1);
            }else{
                PlayerPrefs.SetInt("recordIsUpdated",1);
            }
        }
        if(PlayerPrefs.GetInt("dgdifficulty") == 3)
        {
            mx = PlayerPrefs.GetFloat("dgmaxscorehard");
            if(mx < sc)
            {
                PlayerPrefs.SetFloat("dgmaxscorehard",sc);
                mx = PlayerPrefs.GetFloat("dgmaxscorehard");
                PlayerPrefs.SetInt("recordIsUpdated",1);
            }else{
                PlayerPrefs.SetInt("recordIsUpdated",1);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Texts are rewritten every frame, so a change to lang shows without a reload. If lang is
        // neither 0 nor 1, the score text keeps its previous content.
        sctxt = scoretext.GetComponent<Text>();
        if(PlayerPrefs.GetInt("lang") == 0)
        {
            sctxt.text = "SCORE: "+sc.ToString();
        }
        if(PlayerPrefs.GetInt("lang") == 1)
        {
            sctxt.text = "PUNTOS: "+sc.ToString();
        }
        if(PlayerPrefs.GetInt("dgdifficulty") == 1)
        {
            mxsctxt = maxscoretext.GetComponent<Text>();
            if(PlayerPrefs.GetInt("lang") == 0)
            {
                mxsctxt.text = "EASY RECORD: "+mx.ToString();
            }
            if(PlayerPrefs.GetInt("lang") == 1)
            {
                mxsctxt.text = "RÉCORD FÁCIL: "+mx.ToString();
            }
        }
        if(PlayerPrefs.GetInt("dgdifficulty") == 2)
        {
            mxsctxt = maxscoretext.GetComponent<Text>();
            if(PlayerPrefs.GetInt("lang") == 0)
            {
                mxsctxt.text = "NORMAL RECORD: "+mx.ToString();
            }
            if(PlayerPrefs.GetInt("lang") == 1)
            {
                mxsctxt.text = "RÉCORD NORMAL: "+mx.ToString();
            }
        }
        if(PlayerPrefs.GetInt("dgdifficulty") == 3)
        {
            mxsctxt = maxscoretext.GetComponent<Text>();
            if(PlayerPrefs.GetInt("lang") == 0)
            {
                mxsctxt.text = "HARD RECORD: "+mx.ToString();
            }
            if(PlayerPrefs.GetInt("lang") == 1)
            {
                mxsctxt.text = "RÉCORD BRUTAL: "+mx.ToString();
            }
        }
    }

    /// <summary>
    /// gameisrunning was already cleared in Start, so it is not touched here.
    /// </summary>
    public void LaunchMainMenu()
    {
        Application.LoadLevel("menu");
    }
    /// <summary>
    /// Every difficulty starts from the spawn range 1.5 to 3.0 seconds and force -4.0. Only acc and
    /// facc differ, and acc of 0.95, 0.85 or 0.75 shrinks the delay faster on harder levels. Lives
    /// go back to 3 and runs to 0, which resets the speed-up tier. If dgdifficulty is outside 1 to
    /// 3, nothing happens.
    /// </summary>
    public void restart()
    {

        if(PlayerPrefs.GetInt("dgdifficulty") == 1)
        {
            PlayerPrefs.SetInt("dscore",0);
            PlayerPrefs.SetInt("correcthits",0);
            PlayerPrefs.SetInt("possiblehits",0);
            PlayerPrefs.SetInt("runs",0);
            PlayerPrefs.SetInt("lifes", 3);
            PlayerPrefs.SetInt("dgdifficulty",1);
            PlayerPrefs.SetFloat("ti",1.5f);
            PlayerPrefs.SetFloat("tf",3.0f);
            PlayerPrefs.SetFloat("acc",0.95f);
            PlayerPrefs.SetFloat("facc",1.03f);
            PlayerPrefs.SetFloat("forcey",-4.0f);
            // The later checks in this call still run after the load request. They fail because
            // dgdifficulty was just written back to the same value.
            Application.LoadLevel("dodgeMainGame");
        }

        if(PlayerPrefs.GetInt("dgdifficulty") == 2)
        {
            PlayerPrefs.SetInt("dscore",0);
            PlayerPrefs.SetInt("correcthits",0);
            PlayerPrefs.SetInt("possiblehits",0);
            PlayerPrefs.SetInt("runs",0);
            PlayerPrefs.SetInt("lifes", 3);
            PlayerPrefs.SetInt("dgdifficulty",2);
            PlayerPrefs.SetFloat("ti",1.5f);
            PlayerPrefs.SetFloat("tf",3.0f);
            PlayerPrefs.SetFloat("acc",0.85f);
            PlayerPrefs.SetFloat("facc",1.08f);
            PlayerPrefs.SetFloat("forcey",-4.0f);
            Application.LoadLevel("dodgeMainGame");
        }

        if(PlayerPrefs.GetInt("dgdifficulty") == 3)
        {
            PlayerPrefs.SetInt("dscore",0);
            PlayerPrefs.SetInt("correcthits",0);
            PlayerPrefs.SetInt("possiblehits",0);
            PlayerPrefs.SetInt("runs",0);
            PlayerPrefs.SetInt("lifes", 3);
            PlayerPrefs.SetInt("dgdifficulty",3);
            PlayerPrefs.SetFloat("ti",1.5f);
            PlayerPrefs.SetFloat("tf",3.0f);
            PlayerPrefs.SetFloat("acc",0.75f);
            PlayerPrefs.SetFloat("facc",1.1f);
            PlayerPrefs.SetFloat("forcey",-4.0f);
            Application.LoadLevel("dodgeMainGame");
        }
    }
}
