/*
 * Handles the buttons of the main, mode and config menus. Each Start method seeds PlayerPrefs with
 * the values a mode's game scene reads, then loads that scene. These values are timings, accuracy
 * factors, a zeroed score and hit counters, three lives and a difficulty key for that mode. The
 * mode menu buttons send the player to an instructions scene first, until that mode's flag reads
 * 1. Start picks Spanish from the system language until the player chooses a language, and both
 * Start and Awake reapply the saved mute state.
 */
using UnityEngine;
public class Menu : MonoBehaviour
{
    void Start(){
        PlayerPrefs.SetInt("gameisrunning",0);
        // Detection runs only until ChangeLanguage sets languageHasBeenSet. A system language
        // other than Spanish leaves lang at its stored value, which reads as 0 when unset.
        if(PlayerPrefs.GetInt("languageHasBeenSet") == 0){
            Debug.Log(Application.systemLanguage);
            string lang = Application.systemLanguage.ToString();
            if(lang == "Spanish"){
                PlayerPrefs.SetInt("lang", 1);
            }
        }
        // This only pauses; a value of 0 leaves the static AudioListener.pause as it already was.
        if(PlayerPrefs.GetInt("muteIsOn") == 1){
            AudioListener.pause = true;
        }
    }
    /// <summary>
    /// Awake runs before any Start in the scene, so the mute state is in place before other objects
    /// start playing sounds.
    /// </summary>
    void Awake(){
        if(PlayerPrefs.GetInt("muteIsOn") == 1){
            AudioListener.pause = true;
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Classic easy writes the t0 to tf schedule in 0.5 steps from 0.5 to 3 and acc 0.85, resets
    /// the shared counters and sets difficulty to 1.
    /// </summary>
    public void StartEasy(){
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
        
        PlayerPrefs.SetInt("difficulty", 1);
        
        Application.LoadLevel("mainGame");
    }

    /// <summary>
    /// Writes the same timings and acc as StartEasy; only the difficulty value, 2, differs.
    /// </summary>
    public void StartNormal(){
        PlayerPrefs.SetFloat("t0", 0.5f);
        PlayerPrefs.SetFloat("t1", 1f);PlayerPrefs.SetFloat("t2", 1.5f);PlayerPrefs.SetFloat("t3", 2f);PlayerPrefs.SetFloat("t4", 2.5f);PlayerPrefs.SetFloat("tf", 3f);PlayerPrefs.SetFloat("acc", 0.85f);

        PlayerPrefs.SetInt("score", 0);
        PlayerPrefs.SetInt("correcthits", 0);
        PlayerPrefs.SetInt("possiblehits", 0);
        PlayerPrefs.SetInt("runs", 0);
        PlayerPrefs.SetInt("lifes", 3);
        
        PlayerPrefs.SetInt("difficulty", 2);

        Application.LoadLevel("mainGame");
    }

    /// <summary>
    /// Same timings and acc once more, with difficulty 3.
    /// </summary>
    public void StartHard(){
        PlayerPrefs.SetFloat("t0", 0.5f);
        PlayerPrefs.SetFloat("t1", 1f);PlayerPrefs.SetFloat("t2", 1.5f);PlayerPrefs.SetFloat("t3", 2f);PlayerPrefs.SetFloat("t4", 2.5f);PlayerPrefs.SetFloat("tf", 3f);PlayerPrefs.SetFloat("acc", 0.85f);

        PlayerPrefs.SetInt("score", 0);
        PlayerPrefs.SetInt("correcthits", 0);
        PlayerPrefs.SetInt("possiblehits", 0);
        PlayerPrefs.SetInt("runs", 0);
        PlayerPrefs.SetInt("lifes", 3);
        
        PlayerPrefs.SetInt("difficulty", 3);

        Application.LoadLevel("mainGame");
    }

    public void StartNormalMenu(){
        // classicInstRun gates the instructions. A value of 0, which is also what an unset key
        // reads, shows them first; 1 opens the menu, and any other value loads nothing.
        if(PlayerPrefs.GetInt("classicInstRun") == 0){
            Application.LoadLevel("classicInst");
            
        }
        else if(PlayerPrefs.GetInt("classicInstRun") == 1){
            Application.LoadLevel("menuNormal");
        }
    }

    public void StartReflexMenu(){
        if(PlayerPrefs.GetInt("reflexInstRun") == 0){
            Application.LoadLevel("reflexInst");
            
        }
        else if(PlayerPrefs.GetInt("reflexInstRun") == 1){
            Application.LoadLevel("menuReflex");
        }
    }


    /// <summary>
    /// The dodge and memory menus follow the same 0 or 1 pattern, using slalomInstRun and
    /// memoryInstRun.
    /// </summary>
    public void StartDodgeMenu(){
        if(PlayerPrefs.GetInt("slalomInstRun")==0){
            Application.LoadLevel("slalomInst");
        }
        if(PlayerPrefs.GetInt("slalomInstRun")==1){
            Application.LoadLevel("menuDodge");
        }
    }

    public void StartMemoryMenu(){
        if(PlayerPrefs.GetInt("memoryInstRun")==0){
            Application.LoadLevel("memoryInst");
        }
        if(PlayerPrefs.GetInt("memoryInstRun")==1){
            Application.LoadLevel("menuMemory");
        }
    }

    public void LaunchMainMenu(){
        Application.LoadLevel("menu");
    }

    public void LaunchGameMenu(){
        Application.LoadLevel("gameMenu");
    }

    public void LaunchConfigMenu(){
        Application.LoadLevel("config");
    }

    public void LaunchLeaderboard(){
        Application.LoadLevel("leaderboardClassic");
    }

    public void LaunchReflexLeaderboard(){
        Application.LoadLevel("leaderboardReflex");
    }
    public void LaunchSlalomLeaderboard(){
        Application.LoadLevel("leaderboardSlalom");
    }
    public void LaunchMemoryLeaderboard(){
        Application.LoadLevel("leaderboardMemory");
    }


    /// <summary>
    /// Reflex runs set only the counters and rxdifficulty, because TimeReflexScript picks its own
    /// random round window for each difficulty.
    /// </summary>
    public void StartReflexEasy(){
        PlayerPrefs.SetInt("score", 0);

        PlayerPrefs.SetInt("correcthits", 0);
        PlayerPrefs.SetInt("possiblehits", 0);
        PlayerPrefs.SetInt("runs", 0);
        PlayerPrefs.SetInt("lifes", 3);
        
        PlayerPrefs.SetInt("rxdifficulty", 1);
        
        Application.LoadLevel("reflexMainGame");
    }

    public void StartReflexNormal(){
        PlayerPrefs.SetInt("score", 0);

        PlayerPrefs.SetInt("correcthits", 0);
        PlayerPrefs.SetInt("possiblehits", 0);
        PlayerPrefs.SetInt("runs", 0);
        PlayerPrefs.SetInt("lifes", 3);
        
        PlayerPrefs.SetInt("rxdifficulty", 2);

        Application.LoadLevel("reflexMainGame");
    }

    public void StartReflexHard(){
        PlayerPrefs.SetInt("score", 0);

        PlayerPrefs.SetInt("correcthits", 0);
        PlayerPrefs.SetInt("possiblehits", 0);
        PlayerPrefs.SetInt("runs", 0);
        PlayerPrefs.SetInt("lifes", 3);
        
        PlayerPrefs.SetInt("rxdifficulty", 3);

        Application.LoadLevel("reflexMainGame");
    }

    

    //Dodge

    public void StartDodgeEasy(){
        // Dodge keeps its score in dscore instead of score, but it still shares correcthits,
        // possiblehits, runs and lifes with the other modes.
        PlayerPrefs.SetInt("dscore", 0);

        PlayerPrefs.SetInt("correcthits", 0);
        PlayerPrefs.SetInt("possiblehits", 0);
        PlayerPrefs.SetInt("runs", 0);
        PlayerPrefs.SetInt("lifes", 3);
        
        // Across the three dodge difficulties ti, tf and forcey stay at 2.5, 4 and -4. Only acc
        // falls (0.95, 0.85, 0.75) and facc rises (1.03, 1.08, 1.1).
        PlayerPrefs.SetInt("dgdifficulty", 1);
        PlayerPrefs.SetFloat("ti", 2.5f);
        PlayerPrefs.SetFloat("tf", 4f);
        PlayerPrefs.SetFloat("acc", 0.95f);
        PlayerPrefs.SetFloat("facc", 1.03f);
        PlayerPrefs.SetFloat("forcey", -4f);

        Application.LoadLevel("dodgeMainGame");
    }

    public void StartDodgeNormal(){
        PlayerPrefs.SetInt("dscore", 0);

        PlayerPrefs.SetInt("correcthits", 0);
        PlayerPrefs.SetInt("possiblehits", 0);
        PlayerPrefs.SetInt("runs", 0);
        PlayerPrefs.SetInt("lifes", 3);
        
        PlayerPrefs.SetInt("dgdifficulty", 2);
        PlayerPrefs.SetFloat("ti", 2.5f);
        PlayerPrefs.SetFloat("tf", 4f);
        PlayerPrefs.SetFloat("acc", 0.85f);
        PlayerPrefs.SetFloat("facc", 1.08f);
        PlayerPrefs.SetFloat("forcey", -4f);


        Application.LoadLevel("dodgeMainGame");
    }

    public void StartDodgeHard(){
        PlayerPrefs.SetInt("dscore", 0);

        PlayerPrefs.SetInt("correcthits", 0);
        PlayerPrefs.SetInt("possiblehits", 0);
        PlayerPrefs.SetInt("runs", 0);
        PlayerPrefs.SetInt("lifes", 3);
        
        PlayerPrefs.SetInt("dgdifficulty", 3);
        PlayerPrefs.SetFloat("ti", 2.5f);
        PlayerPrefs.SetFloat("tf", 4f);
        PlayerPrefs.SetFloat("acc", 0.75f);
        PlayerPrefs.SetFloat("facc", 1.1f);
        PlayerPrefs.SetFloat("forcey", -4f);

        Application.LoadLevel("dodgeMainGame");
    }


    /// <summary>
    /// Memory writes wider t0 to tf steps, from 1 to 10.5, and acc 0.8, then sets mdifficulty.
    /// Unlike the other modes, it loads a separate scene for each difficulty.
    /// </summary>
    public void StartMemoryEasy(){
        PlayerPrefs.SetFloat("t0", 1f);
        PlayerPrefs.SetFloat("t1", 2.5f);PlayerPrefs.SetFloat("t2", 4.5f);PlayerPrefs.SetFloat("t3", 6.5f);PlayerPrefs.SetFloat("t4", 8.5f);PlayerPrefs.SetFloat("tf", 10.5f);
        PlayerPrefs.SetFloat("acc", 0.8f);

        PlayerPrefs.SetInt("score", 0);
        PlayerPrefs.SetInt("correcthits", 0);
        PlayerPrefs.SetInt("possiblehits", 0);
        PlayerPrefs.SetInt("runs", 0);
        PlayerPrefs.SetInt("lifes", 3);
        
        PlayerPrefs.SetInt("mdifficulty", 1);
        
        Application.LoadLevel("memoryEasy");
    }

    public void StartMemoryNormal(){
        PlayerPrefs.SetFloat("t0", 1f);
        PlayerPrefs.SetFloat("t1", 2.5f);PlayerPrefs.SetFloat("t2", 4.5f);PlayerPrefs.SetFloat("t3", 6.5f);PlayerPrefs.SetFloat("t4", 8.5f);PlayerPrefs.SetFloat("tf", 10.5f);
        PlayerPrefs.SetFloat("acc", 0.8f);

        PlayerPrefs.SetInt("score", 0);
        PlayerPrefs.SetInt("correcthits", 0);
        PlayerPrefs.SetInt("possiblehits", 0);
        PlayerPrefs.SetInt("runs", 0);
        PlayerPrefs.SetInt("lifes", 3);
        
        PlayerPrefs.SetInt("mdifficulty", 2);

        Application.LoadLevel("memoryNormal");
    }

    public void StartMemoryHard(){
        PlayerPrefs.SetFloat("t0", 1f);
        PlayerPrefs.SetFloat("t1", 2.5f);PlayerPrefs.SetFloat("t2", 4.5f);PlayerPrefs.SetFloat("t3", 6.5f);PlayerPrefs.SetFloat("t4", 8.5f);PlayerPrefs.SetFloat("tf", 10.5f);
        PlayerPrefs.SetFloat("acc", 0.8f);

        PlayerPrefs.SetInt("score", 0);
        PlayerPrefs.SetInt("correcthits", 0);
        PlayerPrefs.SetInt("possiblehits", 0);
        PlayerPrefs.SetInt("runs", 0);
        PlayerPrefs.SetInt("lifes", 3);
        
        PlayerPrefs.SetInt("mdifficulty", 3);

        Application.LoadLevel("memoryHard");
    }

    // Config screen buttons.
    public void DeleteAllData(){
        // Removes every key, including records and settings. Afterwards lang and
        // languageHasBeenSet read 0, so the next Menu Start detects the system language again, and
        // every instruction flag reads 0, so the instructions show again.
        PlayerPrefs.DeleteAll();
    }

    public void MuteSounds(){
        // 1 minus the value flips 0 to 1 and 1 to 0. The new value is read back, so the saved flag
        // and the listener stay in step.
        PlayerPrefs.SetInt("muteIsOn", 1 - PlayerPrefs.GetInt("muteIsOn"));
        AudioListener.pause = PlayerPrefs.GetInt("muteIsOn") == 1;
    }

    public void ChangeLanguage(){
        // Flips lang between 0 and 1 and marks the choice as made, so Start stops overriding it
        // from the system language.
        PlayerPrefs.SetInt("lang", 1 - PlayerPrefs.GetInt("lang"));
        PlayerPrefs.SetInt("languageHasBeenSet", 1);
    }

    /// <summary>
    /// Hands the link to the platform's default handler.
    /// </summary>
    public void OpenSpotProURL(){
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.spot");
    }
}
