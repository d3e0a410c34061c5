/*
 * Handles the in-game controls of the dodge game. Escape returns to the dodge menu, and
 * LaunchMainMenu clears the running flag before going there. restart puts every run value back to
 * the starting values of the current difficulty and reloads the play scene. It writes the same
 * keys and values as the game-over screen's restart, so both must be changed together.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainGameDodgeButtons : MonoBehaviour
{ 
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Unlike LaunchMainMenu, Escape leaves without writing gameisrunning, so the flag keeps
        // the 1 set by TimeDodgeScript.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
           Application.LoadLevel("menuDodge");
        }
    }
    /// <summary>
    /// Only acc and facc vary by difficulty. Because dgdifficulty is rewritten to its own value,
    /// the later checks do not match after one block runs.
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
    public void LaunchMainMenu()
    {
        // Clearing the flag first makes the banner show and lets the menu audio object persist
        // after the load.
        PlayerPrefs.SetInt("gameisrunning",0);
        Application.LoadLevel("menuDodge");
    }
}
