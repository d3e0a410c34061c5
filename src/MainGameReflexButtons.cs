/*
 * Button and key handlers for the reflex game scene: Escape or LaunchMainMenu returns to the
 * reflex menu, and restart begins a fresh run at the stored difficulty.
 */
using UnityEngine;

public class MainGameReflexButtons : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // GetKeyDown is true only in the frame the key goes down, so one press triggers one scene
        // load; Unity reports the Android back button as Escape.
        if (Input.GetKeyDown(KeyCode.Escape)) {
            Application.LoadLevel("menuReflex");
        }
    }
    /// <summary>
    /// Same reset as on the game-over screen: score and hit counters go to 0, lives to 3, and
    /// rxdifficulty is kept before the game scene loads. Values outside 1 to 3 do nothing.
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
    public void LaunchMainMenu(){
        // Clears gameisrunning, which TimeReflexScript sets to 1 at the start of each round.
        PlayerPrefs.SetInt("gameisrunning", 0);
        Application.LoadLevel("menuReflex");
    }
}
