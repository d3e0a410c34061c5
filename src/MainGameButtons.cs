/*
 * Handles the buttons and Escape key of the main (Classic) game scene, using PlayerPrefs as the
 * shared state between scenes. restart writes a fixed set of starting values and reloads
 * "mainGame" for the current "difficulty". LaunchMainMenu and Escape both return to "menuNormal";
 * only LaunchMainMenu also clears "gameisrunning".
 */
using UnityEngine;

public class MainGameButtons : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Escape returns to the menu directly without setting "gameisrunning" to 0, unlike
        // LaunchMainMenu.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("menuNormal");
        }
    }

    /// <summary>
    /// All three branches write identical values; only the "difficulty" written back differs. With
    /// difficulty outside 1–3 nothing is reset and no scene loads.
    /// </summary>
    public void restart()
    {
        if (PlayerPrefs.GetInt("difficulty") == 1)
        {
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
            // Rewriting the same value keeps the later ifs false. The method continues after
            // LoadLevel, so this keeps just one branch effective.
            PlayerPrefs.SetInt("difficulty", 1);
            Application.LoadLevel("mainGame");
        }
        if (PlayerPrefs.GetInt("difficulty") == 2)
        {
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
            PlayerPrefs.SetInt("difficulty", 2);
            Application.LoadLevel("mainGame");
        }
        if (PlayerPrefs.GetInt("difficulty") == 3)
        {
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
            PlayerPrefs.SetInt("difficulty", 3);
            Application.LoadLevel("mainGame");
        }
    }

    /// <summary>
    /// Clears "gameisrunning" before leaving so the next scene reads 0.
    /// </summary>
    public void LaunchMainMenu()
    {
        PlayerPrefs.SetInt("gameisrunning", 0);
        Application.LoadLevel("menuNormal");
    }
}
