/*
 * Keeps a single copy of this object alive across scene loads while the game-running flag is 0,
 * and destroys it once that flag turns to 1.
 */
using UnityEngine;

public class AudioMenu : MonoBehaviour
{
    private static AudioMenu instance = null;
    public static AudioMenu Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        // If the flag is already 1 at wake-up, the object is neither registered nor kept, and
        // Update removes it on its first frame.
        if (PlayerPrefs.GetInt("gameisrunning") == 0)
        {if (instance != null && instance != this)
            {
                Destroy(this.gameObject);
                return;
            }
            else
            {
               instance = this;
            }
            DontDestroyOnLoad(this.gameObject); 
        }
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetInt("gameisrunning") == 1)
        {
            Destroy(this.gameObject);
        }
    }
}
