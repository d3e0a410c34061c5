/*
 * Localizes the main menu at Start. When "lang" is 0, it labels start in English, shows menu and
 * hides menuspa. When it is 1, it uses Spanish text, shows menuspa and hides menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuLanguageScript : MonoBehaviour {
    
    public GameObject start, menu, menuspa;

    void Start()
    {
        
            if (PlayerPrefs.GetInt("lang") == 0)
            {
            start.GetComponent<Text>().text = "start";
            menu.SetActive(true);
            menuspa.SetActive(false);
        }

        if (PlayerPrefs.GetInt("lang") == 1)
            {
            start.GetComponent<Text>().text = "iniciar";
            menu.GetComponent<Text>().text = "menú principal";
            menuspa.SetActive(true);
            menu.SetActive(false);
        }
    }

    void Update () {
		
	}
}
