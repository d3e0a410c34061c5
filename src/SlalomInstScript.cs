/*
 * Runs a tap-through tutorial for the slalom mode: sixteen instruction screens in English or
 * Spanish, each advanced by one tap. Helper methods toggle the demo character, tap area, obstacle
 * cube, lights and v3, and write fixed score texts. Update finds the first step whose TapIsDone
 * flag is still 0 and runs its TapN method. That method hides the current screen, shows the next
 * one and sets the flag. After the fifteenth step, one more tap clears "gameisrunning", sets
 * "slalomInstRun" and loads the menuDodge scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class SlalomInstScript : MonoBehaviour {

    /// <summary>
    /// Step flags: 0 means not yet done and 1 means done. They are set strictly in order, one per
    /// tap, and are never set back to 0.
    /// </summary>
    int TapIsDone1, TapIsDone2, TapIsDone3, TapIsDone4, TapIsDone5,
        TapIsDone6, TapIsDone7, TapIsDone8, TapIsDone9, TapIsDone10,
        TapIsDone11, TapIsDone12, TapIsDone13, TapIsDone14, TapIsDone15;

    public GameObject spotCharacter, TapArea, DodgeCube, v3;
    public GameObject enScreen1, enScreen2, enScreen3, enScreen4, enScreen5,
                      enScreen6, enScreen7, enScreen8, enScreen9, enScreen10,
                      enScreen11, enScreen12, enScreen13, enScreen14, enScreen15, 
                      enScreen16;

    public GameObject esScreen1, esScreen2, esScreen3, esScreen4, esScreen5,
                      esScreen6, esScreen7, esScreen8, esScreen9, esScreen10,
                      esScreen11, esScreen12, esScreen13, esScreen14, esScreen15,
                      esScreen16;

    /// <summary>
    /// Holds the active language's screens, copied from the en or es set in Start; the TapN methods
    /// use only these fields.
    /// </summary>
    GameObject Screen1, Screen2, Screen3, Screen4, Screen5,
               Screen6, Screen7, Screen8, Screen9, Screen10,
               Screen11, Screen12, Screen13, Screen14, Screen15,
               Screen16;

    public GameObject scoreText;
    public GameObject lights;

    void Start () {
        // This is set to 1 here and set back to 0 only when the tutorial finishes.
        PlayerPrefs.SetInt("gameisrunning", 1);

        if (PlayerPrefs.GetInt("lang") == 0)
        {
            scoreText.GetComponent<Text>().text = "SCORE: 0";
        }

        if (PlayerPrefs.GetInt("lang") == 1)
        {
            scoreText.GetComponent<Text>().text = "PUNTOS: 0";
        }

        // The Screen fields are filled only when "lang" is 0 or 1.
        if (PlayerPrefs.GetInt("lang") == 0)
        {
            Screen1 = enScreen1;
            Screen2 = enScreen2;
            Screen3 = enScreen3;
            Screen4 = enScreen4;
            Screen5 = enScreen5;
            Screen6 = enScreen6;
            Screen7 = enScreen7;
            Screen8 = enScreen8;
            Screen9 = enScreen9;
            Screen10 = enScreen10;
            Screen11 = enScreen11;
            Screen12 = enScreen12;
            Screen13 = enScreen13;
            Screen14 = enScreen14;
            Screen15 = enScreen15;
            Screen16 = enScreen16;
        }

        if (PlayerPrefs.GetInt("lang") == 1)
        {
            Screen1 = esScreen1;
            Screen2 = esScreen2;
            Screen3 = esScreen3;
            Screen4 = esScreen4;
            Screen5 = esScreen5;
            Screen6 = esScreen6;
            Screen7 = esScreen7;
            Screen8 = esScreen8;
            Screen9 = esScreen9;
            Screen10 = esScreen10;
            Screen11 = esScreen11;
            Screen12 = esScreen12;
            Screen13 = esScreen13;
            Screen14 = esScreen14;
            Screen15 = esScreen15;
            Screen16 = esScreen16;
        }

        // Only the first screen is switched on here; each later screen is switched on by its tap.
        Screen1.SetActive(true);
    }

    /// <summary>
    /// Writes a fixed "1", not a running total; Tap9 and Tap13 call it.
    /// </summary>
    void ScorePoint()
    {
        if (PlayerPrefs.GetInt("lang") == 0)
        {
            scoreText.GetComponent<Text>().text = "SCORE: 1";
        }

        if (PlayerPrefs.GetInt("lang") == 1)
        {
            scoreText.GetComponent<Text>().text = "PUNTOS: 1";

        }
    }

    /// <summary>
    /// Sets the score text back to 0; Tap10 and Tap14 call it.
    /// </summary>
    void ResetScore()
    {
        if (PlayerPrefs.GetInt("lang") == 0)
        {
            scoreText.GetComponent<Text>().text = "SCORE: 0";
        }

        if (PlayerPrefs.GetInt("lang") == 1)
        {
            scoreText.GetComponent<Text>().text = "PUNTOS: 0";

        }
    }

    void ActivarChar()
    {
        spotCharacter.SetActive(true);
    }

    void DesactivarChar()
    {
        spotCharacter.SetActive(false);
    }

    void ActivarTap()
    {
        TapArea.SetActive(true);
    }

    void DesactivarTap()
    {
        TapArea.SetActive(false);
    }

    void ActivarDodge()
    {
        DodgeCube.SetActive(true);
    }

    void DesactivarDodge()
    {
        DodgeCube.SetActive(false);
    }

    /// <summary>
    /// Applies the same instant impulse of 4 units along negative y to the obstacle cube and the
    /// tap area, so both start moving together. QuitarImpulso, run by the next step, stops them.
    /// </summary>
    void Impulsar()
    {
        Vector3 ImpulsarArriba = new Vector3(0, -4.0f, 0);

        DodgeCube.GetComponent<Rigidbody>().AddForce(ImpulsarArriba, ForceMode.Impulse);
        TapArea.GetComponent<Rigidbody>().AddForce(ImpulsarArriba, ForceMode.Impulse);
    }

    void QuitarImpulso()
    {
        Vector3 ReducirVel = new Vector3(0, 0, 0);

        DodgeCube.GetComponent<Rigidbody>().velocity = ReducirVel;
        TapArea.GetComponent<Rigidbody>().velocity = ReducirVel;

        Vector3 Posicion = new Vector3(0, 0, -9.0f);

        // Lerp with t = 1 returns the target exactly, so the tap area snaps to (0, 0, -9) after
        // its velocity is zeroed.
        TapArea.transform.position = Vector3.Lerp(TapArea.transform.position, Posicion, 1);
    }

    void QuitarVida()
    {
        // Hides v3; Tap15 switches it back on.
        v3.SetActive(false);
    }

    void ActivarLight()
    {
        lights.SetActive(true);
    }

    void Tap1()
    {
        Screen1.SetActive(false);
        Screen2.SetActive(true);
        TapIsDone1 = 1;
    }

    void Tap2()
    {
        Screen2.SetActive(false);
        Screen3.SetActive(true);
        TapIsDone2 = 1;
    }

    void Tap3()
    {
        Screen3.SetActive(false);
        Screen4.SetActive(true);
        TapIsDone3 = 1;
    }

    void Tap4()
    {
        Screen4.SetActive(false);
        Screen5.SetActive(true);
        TapIsDone4 = 1;
    }

    void Tap5()
    {
        Screen5.SetActive(false);
        Screen6.SetActive(true);
        TapIsDone5 = 1;
    }

    void Tap6()
    {
        Screen6.SetActive(false);
        Screen7.SetActive(true);
        TapIsDone6 = 1;
    }

    /// <summary>
    /// From Tap7 on, each step also changes the demo objects. For example, Tap8 swaps the character
    /// for the obstacle cube before showing screen 9.
    /// </summary>
    void Tap7()
    {
        ActivarChar();
        Screen7.SetActive(false);
        Screen8.SetActive(true);
        TapIsDone7 = 1;
    }

    void Tap8()
    {
        DesactivarChar();
        ActivarDodge();
        Screen8.SetActive(false);
        Screen9.SetActive(true);
        TapIsDone8 = 1;
    }

    void Tap9()
    {
        DesactivarDodge();
        ActivarTap();
        ScorePoint();
        Screen9.SetActive(false);
        Screen10.SetActive(true);
        TapIsDone9 = 1;
    }

    void Tap10()
    {
        // Turns the cube back on and pushes it and the tap area, then sets the score from Tap9's 1
        // back to 0.
        ActivarDodge();
        Impulsar();
        ResetScore();
        Screen10.SetActive(false);
        Screen11.SetActive(true);
        TapIsDone10 = 1;
    }

    void Tap11()
    {
        // Stops and repositions the objects moved by Tap10's Impulsar before the cube is hidden.
        QuitarImpulso();
        DesactivarDodge();
        ActivarChar();
        Screen11.SetActive(false);
        Screen12.SetActive(true);
        TapIsDone11 = 1;
    }

    void Tap12()
    {
        ActivarLight();
        DesactivarChar();
        DesactivarTap();
        Screen12.SetActive(false);
        Screen13.SetActive(true);
        TapIsDone12 = 1;
    }

    void Tap13()
    {
        ScorePoint();
        Screen13.SetActive(false);
        Screen14.SetActive(true);
        TapIsDone13 = 1;
    }

    void Tap14()
    {
        QuitarVida();
        ResetScore();
        Screen14.SetActive(false);
        Screen15.SetActive(true);
        TapIsDone14 = 1;
    }

    void Tap15()
    {
        v3.SetActive(true);
        Screen15.SetActive(false);
        Screen16.SetActive(true);
        TapIsDone15 = 1;
    }

    void Update () {
        // A new touch or a left mouse press counts as one tap wherever it lands. The ray below is
        // only drawn for debugging and uses the mouse position.
        if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            Debug.DrawRay(ray.origin, ray.direction * 50, Color.cyan);
            Debug.Log("TAP");

            // The first flag still at 0 picks the step. For example, after three taps flags 1 to 3
            // are 1, so the fourth tap runs Tap4. Each else-if also checks the previous flag, and
            // at most one branch runs per tap.
            if (TapIsDone1 == 0) { Tap1(); }
            else if (TapIsDone2 == 0 && TapIsDone1 == 1) { Tap2(); }
            else if (TapIsDone3 == 0 && TapIsDone2 == 1) { Tap3(); }
            else if (TapIsDone4 == 0 && TapIsDone3 == 1) { Tap4(); }
            else if (TapIsDone5 == 0 && TapIsDone4 == 1) { Tap5(); }
            else if (TapIsDone6 == 0 && TapIsDone5 == 1) { Tap6(); }
            else if (TapIsDone7 == 0 && TapIsDone6 == 1) { Tap7(); }
            else if (TapIsDone8 == 0 && TapIsDone7 == 1) { Tap8(); }
            else if (TapIsDone9 == 0 && TapIsDone8 == 1) { Tap9(); }
            else if (TapIsDone10 == 0 && TapIsDone9 == 1) { Tap10(); }
            else if (TapIsDone11 == 0 && TapIsDone10 == 1) { Tap11(); }
            else if (TapIsDone12 == 0 && TapIsDone11 == 1) { Tap12(); }
            else if (TapIsDone13 == 0 && TapIsDone12 == 1) { Tap13(); }
            else if (TapIsDone14 == 0 && TapIsDone13 == 1) { Tap14(); }
            else if (TapIsDone15 == 0 && TapIsDone14 == 1) { Tap15(); }
            else if (TapIsDone15 == 1) {
                // Reached on the sixteenth tap, while screen 16 is showing.
                PlayerPrefs.SetInt("gameisrunning", 0);
                // Records that the tutorial reached its end before Application.LoadLevel replaces
                // this scene with menuDodge.
                PlayerPrefs.SetInt("slalomInstRun", 1);

                Application.LoadLevel("menuDodge");
            }
        }
    }
}
