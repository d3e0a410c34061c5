/*
 * Handles the buttons and Escape key of the Memory game scenes. restart rewrites the shared
 * PlayerPrefs starting values and reloads the scene matching "mdifficulty": "memoryEasy",
 * "memoryNormal" or "memoryHard". LaunchMainMenu and Escape both go to "menuMemory"; only
 * LaunchMainMenu also sets "gameisrunning" to 0.
 */
using UnityEngine;

public class MemoryGameButtons : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Returns to the Memory menu but leaves "gameisrunning" unchanged.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("menuMemory");
        }
    }

    /// <summary>
    /// The values written are the same for every difficulty; only the scene loaded differs. Keys
    /// "t0" to "tf" get 1, 3.5, 5.5, 7.5, 9.5 and 11.5, rather than the 0.5 to 3 written by the
    /// main game's restart. An "mdifficulty" outside 1–3 does nothing.
    /// </summary>
    public void restart()
    {
        if (PlayerPrefs.GetInt("mdifficulty") == 1)
        {
            PlayerPrefs.SetFloat("t0", 1f);
            PlayerPrefs.SetFloat("t1", 3.5f);
            PlayerPrefs.SetFloat("t2", 5.5f);
            PlayerPrefs.SetFloat("t3", 7.5f);
            PlayerPrefs.SetFloat("t4", 9.5f);
            PlayerPrefs.SetFloat("tf", 11.5f);
            PlayerPrefs.SetFloat("acc", 0.85f);
            PlayerPrefs.SetInt("score", 0);
            PlayerPrefs.SetInt("correcthits", 0);
            PlayerPrefs.SetInt("possiblehits", 0);
            PlayerPrefs.SetInt("runs", 0);
            PlayerPrefs.SetInt("lifes", 3);
            // Writing back the unchanged difficulty means the next two ifs still fail, even though
            // code after LoadLevel keeps running.
            PlayerPrefs.SetInt("mdifficulty", 1);
            Application.LoadLevel("memoryEasy");
        }
        if (PlayerPrefs.GetInt("mdifficulty") == 2)
        {
            PlayerPrefs.SetFloat("t0", 1f);
            PlayerPrefs.SetFloat("t1", 3.5f);
            PlayerPrefs.SetFloat("t2", 5.5f);
            PlayerPrefs.SetFloat("t3", 7.5f);
            PlayerPrefs.SetFloat("t4", 9.5f);
            PlayerPrefs.SetFloat("tf", 11.5f);
            PlayerPrefs.SetFloat("acc", 0.85f);
            PlayerPrefs.SetInt("score", 0);
            PlayerPrefs.SetInt("correcthits", 0);
            PlayerPrefs.SetInt("possiblehits", 0);
            PlayerPrefs.SetInt("runs", 0);
            PlayerPrefs.SetInt("lifes", 3);
            PlayerPrefs.SetInt("mdifficulty", 2);
            Application.LoadLevel("memoryNormal");
        }
        if (PlayerPrefs.GetInt("mdifficulty") == 3)
        {
            PlayerPrefs.SetFloat("t0", 1f);
            PlayerPrefs.SetFloat("t1", 3.5f);
            PlayerPrefs.SetFloat("t2", 5.5f);
            PlayerPrefs.SetFloat("t3", 7.5f);
            PlayerPrefs.SetFloat("t4", 9.5f);
            PlayerPrefs.SetFloat("tf", 11.5f);
            PlayerPrefs.SetFloat("acc", 0.85f);
            PlayerPrefs.SetInt("score", 0);
            PlayerPrefs.SetInt("correcthits", 0);
            PlayerPrefs.SetInt("possiblehits", 0);
            PlayerPrefs.SetInt("runs", 0);
            PlayerPrefs.SetInt("lifes", 3);
            PlayerPrefs.SetInt("mdifficulty", 3);
            Application.LoadLevel("memoryHard");
        }

    }

    /// <summary>
    /// Setting "gameisrunning" to 0 first means the menu scene sees the game as stopped.
    /// </summary>
    public void LaunchMainMenu()
    {
        PlayerPrefs.SetInt("gameisrunning", 0);
        Application.LoadLevel("menuMemory");
    }

}
