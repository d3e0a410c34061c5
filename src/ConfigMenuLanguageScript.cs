/*
 * Sets the six configuration-menu Text labels to English when the "lang" preference is 0 or to
 * Spanish when it is 1. It runs in Update, so a language change made elsewhere appears on the next
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ConfigMenuLanguageScript : MonoBehaviour {

    public GameObject configuration, deletealldata, deletebut, mutesounds, changelang, backtomenu;
    
    void Start () {
	    
	}
	
	void Update () {
		// PlayerPrefs.GetInt returns 0 for a missing key, so English is the default. Any value
		// other than 0 or 1 leaves the labels as they were.
		if(PlayerPrefs.GetInt("lang")==0)
        {
            configuration.GetComponent<Text>().text = "CONFIGURATION";
            deletealldata.GetComponent<Text>().text = "DELETE ALL DATA";
            deletebut.GetComponent<Text>().text = "DELETE";
            mutesounds.GetComponent<Text>().text = "SOUNDS";
            changelang.GetComponent<Text>().text = "LANGUAGE";
            backtomenu.GetComponent<Text>().text = "menu ";
        }

        if (PlayerPrefs.GetInt("lang") == 1)
        {
            configuration.GetComponent<Text>().text = "AJUSTES";
            deletealldata.GetComponent<Text>().text = "BORRAR TODOS LOS DATOS";
            deletebut.GetComponent<Text>().text = "BORRAR";
            mutesounds.GetComponent<Text>().text = "MÚSICA";
            changelang.GetComponent<Text>().text = "IDIOMA";
            backtomenu.GetComponent<Text>().text = "menú ";
        }
    }
}
