/*
 * Sets the game-mode menu's title, the four mode descriptions and the menu label once at Start. It
 * uses English when "lang" is 0 and Spanish when it is 1; other values leave the texts unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameMenuLanguageScript : MonoBehaviour {
    
    public GameObject selectgamemode, Classic, reflex, slalom, memory,  menu;
    
    void Start () {
        // This check runs only in Start, so a language change shows here only when the scene is
        // loaded again.
        if (PlayerPrefs.GetInt("lang") == 0)
        {
            selectgamemode.GetComponent<Text>().text = "GAME MODE";
            // The embedded \n characters break each description into lines inside its Text box.
            Classic.GetComponent<Text>().text = "PRESS THE  INNER CIRCLE\nWHEN IT TURNS GREEN";
            reflex.GetComponent<Text>().text = "TAP QUICKLY THE\nCIRCLE THAT WILL APPEAR\nIN THE SCREEN IN\nA RANDOM TIME AND\nPOSITION";
            slalom.GetComponent<Text>().text = "DODGE OBSTACLES\nTAPPING IN THE GRAY\nAREA THE POSITION\nYOU WANT TO MOVE\nTHE BALL";
            memory.GetComponent<Text>().text = "MEMORIZE THE SEQUENCE\nAND  REPEAT IT";
            menu.GetComponent<Text>().text = "MENU";
        }

        if (PlayerPrefs.GetInt("lang") == 1)
        {
            selectgamemode.GetComponent<Text>().text = "MODO DE JUEGO";
            Classic.GetComponent<Text>().text = "PRESIONA EL CÍRCULO \nCENTRAL CUANDO \nSE VUELVA VERDE";
            reflex.GetComponent<Text>().text = "PRESIONA RÁPIDAMENTE EL\nCÍRCULO QUE APARECERÁ\nEN LA PANTALLA EN TIEMPO\nY LUGAR ALEATORIOS";
            slalom.GetComponent<Text>().text = "ESQUIVA LOS OBSTÁCULOS\nPULSANDO EN EL ÁREA\nGRIS LA POSICIÓN\nA DONDE MOVERSE";
            memory.GetComponent<Text>().text = "MEMORIZA LA SECUENCIA\nY REPÍTELA";
            menu.GetComponent<Text>().text= "MENÚ";
        }
    }
	
	void Update () {
    }
}
