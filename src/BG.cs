using UnityEngine;

/// <summary>
/// Shows one of three backgrounds from the "BG" pref; a value of 1 or any other unlisted value
/// changes nothing.
/// </summary>
public class BG : MonoBehaviour
{
    public GameObject B1;
    public GameObject B2;
    public GameObject B3;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, so a change to "BG" takes effect without reloading the scene.
        if (PlayerPrefs.GetInt("BG") == 3)
        {
            B1.SetActive(false);
            B2.SetActive(false);
            B3.SetActive(true);
        }
        if (PlayerPrefs.GetInt("BG") == 2)
        {
            B1.SetActive(false);
            B2.SetActive(true);
            B3.SetActive(false);
        }
        if (PlayerPrefs.GetInt("BG") == 0)
        {
            B1.SetActive(true);
            B2.SetActive(false);
            B3.SetActive(false);
        }
    }
}
