/*
 * Runs one round of a four-step memory game. It reveals four spheres one at a time in random order
 * on a timer, then records the player's four hits and compares them with the reveal. Start loads
 * the delays, lives, run count and speed-up factor from PlayerPrefs. Update counts the timers down
 * and drives RunSequence, which reveals each step in its time window and hands over to
 * DetectSequence after the last one. Once four hits are in, CompareSequence scores the round and
 * Accelerate shrinks and saves the delays for the next round. Then the same scene is reloaded, or
 * the game-over scene is loaded.
 */
using UnityEngine;
using UnityEngine.UI;
using System;



public class MemoryTimeScriptNormal : MonoBehaviour
{

    /// <summary>
    /// Countdowns in seconds. Each is loaded as a delay and reduced by frame time in Update, so tn
    /// below zero means that many seconds have passed since the scene started. Step n is revealed
    /// while tn is negative and t(n+1) is still positive.
    /// </summary>
    private float t0;
    private float t1;
    private float t2;
    private float t3;
    private float t4;
    private float t5;
    private float tf;

    /// <summary>
    /// Fixed copies of the loaded delays. Accelerate scales these rather than the counted-down t
    /// values, so the timings saved for the next round do not include the time already elapsed.
    /// </summary>
    private float x0;
    private float x1;
    private float x2;
    private float x3;
    private float x4;
    private float x5;
    private float xf;

    /// <summary>
    /// Multiplier applied to the saved delays at the end of a round; a value below 1 makes the next
    /// round faster.
    /// </summary>
    private float acc;
    private int ph;
    private int runs;
    private int lifes;
    private int reset = 0;

    /// <summary>
    /// Marks which values SelectRandom has already drawn this round, so the four reveals form a
    /// permutation of 1 to 4. m0 is never set because the draw never returns 0.
    /// </summary>
    private int m0 = 0;
    private int m1 = 0;
    private int m2 = 0;
    private int m3 = 0;
    private int m4 = 0;
    private int m5 = 0;
    private int porMostrar;
    /// <summary>
    /// One-shot flags for the four reveal steps. Each is set once its step fires, so the step does
    /// not redraw on later frames inside the same window.
    /// </summary>
    private int tm0 = 0;
    private int tm1 = 0;
    private int tm2 = 0;
    private int tm3 = 0;
    private int tm4 = 0;

    /// <summary>
    /// Set to 1 by CompareSequence when any of the four slots mismatches.
    /// </summary>
    private int error;
    private int sc;



    //Valores en la cola para secuencia de fichas justas
    private int primervalor;
    /// <summary>
    /// Each holds a sphere number from 2 to 5, the drawn value plus one, so it matches the numbers
    /// in the ishitted keys that DetectSequence reads.
    /// </summary>
    private int segundovalor;
    private int tercervalor;
    private int cuartovalor;

    //Valores en la cola para secuencia del jugador
    private int uprimervalor;
    /// <summary>
    /// The player's hits in the order they arrived, each a sphere number from 2 to 5.
    /// </summary>
    private int usegundovalor;
    private int utercervalor;
    private int ucuartovalor;

    /// <summary>
    /// Fill flags for the four player slots. DetectSequence requires every earlier flag to be set
    /// before a slot can take a hit, so the slots fill strictly first to fourth.
    /// </summary>
    private int cuprimervalor = 0;
    private int cusegundovalor = 0;
    private int cutercervalor = 0;
    private int cucuartovalor = 0;

    /// <summary>
    /// Each sphere has a b and a c object. Showing c and hiding b highlights that sphere; the
    /// reverse returns it to normal.
    /// </summary>
    public GameObject esfera2b;
    public GameObject esfera2c;
    public GameObject esfera3b;
    public GameObject esfera3c;
    public GameObject esfera4b;
    public GameObject esfera4c;
    public GameObject esfera5b;
    public GameObject esfera5c;
    /// <summary>
    /// Life icons, kept in step with lifes: three lives show all of them, one shows only v1.
    /// </summary>
    public GameObject v1;
    public GameObject v2;
    public GameObject v3;

    /// <summary>
    /// plane is shown on a wrong sequence and planev on a correct one, just before the scene
    /// changes.
    /// </summary>
    public GameObject plane;
    public GameObject planev;

    // Use this for initialization
    void Start()
    {
        // Hit detection stays off while the sequence is being revealed; RunSequence sets it to 1
        // once t4 has passed.
        PlayerPrefs.SetInt("HitDetectionEnabled", 0);

        // GetInt yields 0 for a missing key, which hides all three life icons below.
        lifes = PlayerPrefs.GetInt("lifes");
        Debug.Log("lifes: " + lifes);

        PlayerPrefs.SetInt("gameisrunning", 1);


        if (PlayerPrefs.GetInt("mdifficulty") == 1)
        {
            Debug.Log("EASY");
        }
        if (PlayerPrefs.GetInt("mdifficulty") == 2)
        {
            Debug.Log("NORMAL");
        }
        if (PlayerPrefs.GetInt("mdifficulty") == 3)
        {
            Debug.Log("HARD");
        }

        //Obtener valores de saves de PlayerPrefs

        t0 = PlayerPrefs.GetFloat("t0");
        t1 = PlayerPrefs.GetFloat("t1");
        t2 = PlayerPrefs.GetFloat("t2");
        t3 = PlayerPrefs.GetFloat("t3");
        t4 = PlayerPrefs.GetFloat("t4");
        tf = PlayerPrefs.GetFloat("tf");

        x0 = PlayerPrefs.GetFloat("t0");
        x1 = PlayerPrefs.GetFloat("t1");
        x2 = PlayerPrefs.GetFloat("t2");
        x3 = PlayerPrefs.GetFloat("t3");
        x4 = PlayerPrefs.GetFloat("t4");
        xf = PlayerPrefs.GetFloat("tf");

        PlayerPrefs.SetInt("hitted", 0);

        // ph and runs carry over between rounds; Accelerate increments and saves both.
        ph = PlayerPrefs.GetInt("possiblehits");
        runs = PlayerPrefs.GetInt("runs");

        // This is the factor saved by an earlier round. A new value written by Accelerate only
        // takes effect after the next load reads it here.
        acc = PlayerPrefs.GetFloat("acc");

        //Mostrar iconos de vida restantes
        if (lifes == 3)
        {
            v3.SetActive(true);
            v2.SetActive(true);
            v1.SetActive(true);

        }

        if (lifes == 2)
        {
            v3.SetActive(false);
            v2.SetActive(true);
            v1.SetActive(true);
        }

        if (lifes == 1)
        {
            v3.SetActive(false);
            v2.SetActive(false);
            v1.SetActive(true);
        }

        if (lifes <= 0)
        {
            v3.SetActive(false);
            v2.SetActive(false);
            v1.SetActive(false);
        }

    }

    // Update is called once per frame
    void Update()
    {
        //Mostrar iconos de vida restantes
        if (lifes == 3)
        {
            v3.SetActive(true);
            v2.SetActive(true);
            v1.SetActive(true);

        }

        if (lifes == 2)
        {
            v3.SetActive(false);
            v2.SetActive(true);
            v1.SetActive(true);
        }

        if (lifes == 1)
        {
            v3.SetActive(false);
            v2.SetActive(false);
            v1.SetActive(true);
        }

        // All timers fall at the same rate, so each still marks a fixed time since the scene
        // started. For example, with t1 = 2 and t2 = 3, the second reveal happens between 2 and 3
        // seconds in.
        t0 = t0 - Time.deltaTime;
        t1 = t1 - Time.deltaTime;
        t2 = t2 - Time.deltaTime;
        t3 = t3 - Time.deltaTime;
        t4 = t4 - Time.deltaTime;
        tf = tf - Time.deltaTime;

        RunSequence();
    }

    /// <summary>
    /// Highlights the one sphere for porMostrar, with 1 to 4 mapping to spheres 2 to 5, and puts
    /// the other three back to normal, which clears the previous reveal at the same time. Any other
    /// value leaves the spheres as they are.
    /// </summary>
    void MostrarSecuencia()
    {
        if (porMostrar == 1)
        {
            esfera2b.SetActive(false);
            esfera2c.SetActive(true);
            esfera3b.SetActive(true);
            esfera3c.SetActive(false);
            esfera4b.SetActive(true);
            esfera4c.SetActive(false);
            esfera5b.SetActive(true);
            esfera5c.SetActive(false);


        }

        if (porMostrar == 2)
        {
            esfera2b.SetActive(true);
            esfera2c.SetActive(false);
            esfera3b.SetActive(false);
            esfera3c.SetActive(true);
            esfera4b.SetActive(true);
            esfera4c.SetActive(false);
            esfera5b.SetActive(true);
            esfera5c.SetActive(false);
        }

        if (porMostrar == 3)
        {
            esfera2b.SetActive(true);
            esfera2c.SetActive(false);
            esfera3b.SetActive(true);
            esfera3c.SetActive(false);
            esfera4b.SetActive(false);
            esfera4c.SetActive(true);
            esfera5b.SetActive(true);
            esfera5c.SetActive(false);
        }

        if (porMostrar == 4)
        {
            esfera2b.SetActive(true);
            esfera2c.SetActive(false);
            esfera3b.SetActive(true);
            esfera3c.SetActive(false);
            esfera4b.SetActive(true);
            esfera4c.SetActive(false);
            esfera5b.SetActive(false);
            esfera5c.SetActive(true);
        }

    }

    /// <summary>
    /// Called every frame. Each reveal fires once, on the first frame that lands inside its window,
    /// and its sphere stays highlighted until the next reveal or the reset below.
    /// </summary>
    void RunSequence()
    {
        if (t0 < 0 && t1 > 0 && tm0 == 0)
        {
            Debug.Log("t0 cumplido");
            SelectRandom();
            // Adding one turns the draw of 1 to 4 into a sphere number; for example, a draw of 3
            // stores 4 and highlights esfera4.
            primervalor = porMostrar + 1;
            Debug.Log("Primer Valor:" + primervalor);
            MostrarSecuencia();
            tm0 = 1;
        }

        if (t1 < 0 && t2 > 0 && tm1 == 0)
        {
            SelectRandom();
            segundovalor = porMostrar + 1;
            Debug.Log("Segundo Valor:" + segundovalor);
            MostrarSecuencia();
            tm1 = 1;
        }

        if (t2 < 0 && t3 > 0 && tm2 == 0)
        {
            SelectRandom();
            tercervalor = porMostrar + 1;
            Debug.Log("Tercer Valor:" + tercervalor);
            MostrarSecuencia();
            tm2 = 1;
        }

        if (t3 < 0 && t4 > 0 && tm3 == 0)
        {
            SelectRandom();
            cuartovalor = porMostrar + 1;
            Debug.Log("Cuarto Valor:" + cuartovalor);
            MostrarSecuencia();
            tm3 = 1;
        }

        // After the last window the reveal is over. The reset flag returns the spheres to normal
        // exactly once, and from then on every frame polls for player hits.
        if (t4 < 0)
        {
            PlayerPrefs.SetInt("HitDetectionEnabled", 1);

            if (reset == 0)
            {
                esfera2b.SetActive(true);
                esfera2c.SetActive(false);
                esfera3b.SetActive(true);
                esfera3c.SetActive(false);
                esfera4b.SetActive(true);
                esfera4c.SetActive(false);
                esfera5b.SetActive(true);
                esfera5c.SetActive(false);

                reset = 1;
            }


            DetectSequence();

        }
    }

    /// <summary>
    /// Draws an unused value from 1 to 4, since the integer overload of Range excludes its upper
    /// bound. A value already marked makes the method call itself again. The inner call marks its
    /// own draw, so when it returns the marking chain below finds that flag already set and does
    /// nothing. Once all four values are marked no draw can succeed, so the method must run at most
    /// four times per round; RunSequence calls it once per step.
    /// </summary>
    void SelectRandom()
    {
        porMostrar = UnityEngine.Random.Range(1, 5);

        if (porMostrar == 0 && m0 == 1)
        {
            SelectRandom();
        }
        else if (porMostrar == 1 && m1 == 1)
        {
            SelectRandom();
        }
        else if (porMostrar == 2 && m2 == 1)
        {
            SelectRandom();
        }
        else if (porMostrar == 3 && m3 == 1)
        {
            SelectRandom();
        }
        else if (porMostrar == 4 && m4 == 1)
        {
            SelectRandom();
        }

        if (porMostrar == 0 && m0 == 0)
        {
            m0 = 1;
        }
        else if (porMostrar == 1 && m1 == 0)
        {
            m1 = 1;
        }
        else if (porMostrar == 2 && m2 == 0)
        {
            m2 = 1;
        }
        else if (porMostrar == 3 && m3 == 0)
        {
            m3 = 1;
        }
        else if (porMostrar == 4 && m4 == 0)
        {
            m4 = 1;
        }
    }

    /// <summary>
    /// Polls the ishitted flags in PlayerPrefs and fills the player's slots in order. Each accepted
    /// hit clears its flag before the next block runs, so one hit fills only one slot. Flags set in
    /// the same frame fill consecutive slots in sphere order. For example, with 3 and 5 both set
    /// and no slot filled, the first slot takes 3 and the second takes 5. Hitting a sphere again
    /// fills the next slot with the same number.
    /// </summary>
    void DetectSequence()
    {
        //PRIMERO
        if (PlayerPrefs.GetInt("2ishitted") == 1 && cuprimervalor == 0)
        {
            uprimervalor = 2;
            Debug.Log("Usuario Primer Valor:" + uprimervalor);
            cuprimervalor = 1;
            PlayerPrefs.SetInt("2ishitted", 0);
            esfera2b.SetActive(false);
            esfera2c.SetActive(true);
        }

        if (PlayerPrefs.GetInt("3ishitted") == 1 && cuprimervalor == 0)
        {
            uprimervalor = 3;
            Debug.Log("Usuario Primer Valor:" + uprimervalor);
            cuprimervalor = 1;
            PlayerPrefs.SetInt("3ishitted", 0);
            esfera3b.SetActive(false);
            esfera3c.SetActive(true);
        }

        if (PlayerPrefs.GetInt("4ishitted") == 1 && cuprimervalor == 0)
        {
            uprimervalor = 4;
            Debug.Log("Usuario Primer Valor:" + uprimervalor);
            cuprimervalor = 1;
            PlayerPrefs.SetInt("4ishitted", 0);
            esfera4b.SetActive(false);
            esfera4c.SetActive(true);
        }

        if (PlayerPrefs.GetInt("5ishitted") == 1 && cuprimervalor == 0)
        {
            uprimervalor = 5;
            Debug.Log("Usuario Primer Valor:" + uprimervalor);
            cuprimervalor = 1;
            PlayerPrefs.SetInt("5ishitted", 0);
            esfera5b.SetActive(false);
            esfera5c.SetActive(true);
        }

        //SEGUNDO
        if (PlayerPrefs.GetInt("2ishitted") == 1 && cusegundovalor == 0 && cuprimervalor == 1)
        {
            usegundovalor = 2;
            Debug.Log("Usuario Segundo Valor:" + usegundovalor);
            cusegundovalor = 1;
            PlayerPrefs.SetInt("2ishitted", 0);
            esfera2b.SetActive(false);
            esfera2c.SetActive(true);
        }

        if (PlayerPrefs.GetInt("3ishitted") == 1 && cusegundovalor == 0 && cuprimervalor == 1)
        {
            usegundovalor = 3;
            Debug.Log("Usuario Segundo Valor:" + usegundovalor);
            cusegundovalor = 1;
            PlayerPrefs.SetInt("3ishitted", 0);
            esfera3b.SetActive(false);
            esfera3c.SetActive(true);
        }

        if (PlayerPrefs.GetInt("4ishitted") == 1 && cusegundovalor == 0 && cuprimervalor == 1)
        {
            usegundovalor = 4;
            Debug.Log("Usuario Segundo Valor:" + usegundovalor);
            cusegundovalor = 1;
            PlayerPrefs.SetInt("4ishitted", 0);
            esfera4b.SetActive(false);
            esfera4c.SetActive(true);
        }

        if (PlayerPrefs.GetInt("5ishitted") == 1 && cusegundovalor == 0 && cuprimervalor == 1)
        {
            usegundovalor = 5;
            Debug.Log("Usuario Segundo Valor:" + usegundovalor);
            cusegundovalor = 1;
            PlayerPrefs.SetInt("5ishitted", 0);
            esfera5b.SetActive(false);
            esfera5c.SetActive(true);
        }

        //TERCERO
        if (PlayerPrefs.GetInt("2ishitted") == 1 && cutercervalor == 0 && cusegundovalor == 1 && cuprimervalor == 1)
        {
            utercervalor = 2;
            Debug.Log("Usuario Tercer Valor:" + utercervalor);
            cutercervalor = 1;
            PlayerPrefs.SetInt("2ishitted", 0);
            esfera2b.SetActive(false);
            esfera2c.SetActive(true);
        }

        if (PlayerPrefs.GetInt("3ishitted") == 1 && cutercervalor == 0 && cusegundovalor == 1 && cuprimervalor == 1)
        {
            utercervalor = 3;
            Debug.Log("Usuario Tercer Valor:" + utercervalor);
            cutercervalor = 1;
            PlayerPrefs.SetInt("3ishitted", 0);
            esfera3b.SetActive(false);
            esfera3c.SetActive(true);
        }

        if (PlayerPrefs.GetInt("4ishitted") == 1 && cutercervalor == 0 && cusegundovalor == 1 && cuprimervalor == 1)
        {
            utercervalor = 4;
            Debug.Log("Usuario Tercer Valor:" + utercervalor);
            cutercervalor = 1;
            PlayerPrefs.SetInt("4ishitted", 0);
            esfera4b.SetActive(false);
            esfera4c.SetActive(true);
        }

        if (PlayerPrefs.GetInt("5ishitted") == 1 && cutercervalor == 0 && cusegundovalor == 1 && cuprimervalor == 1)
        {
            utercervalor = 5;
            Debug.Log("Usuario Tercer Valor:" + utercervalor);
            cutercervalor = 1;
            PlayerPrefs.SetInt("5ishitted", 0);
            esfera5b.SetActive(false);
            esfera5c.SetActive(true);
        }

        //CUARTO
        if (PlayerPrefs.GetInt("2ishitted") == 1 && cucuartovalor == 0 && cutercervalor == 1 && cusegundovalor == 1 && cuprimervalor == 1)
        {
            ucuartovalor = 2;
            Debug.Log("Usuario Cuarto Valor:" + ucuartovalor);
            cucuartovalor = 1;
            PlayerPrefs.SetInt("2ishitted", 0);
            esfera2b.SetActive(false);
            esfera2c.SetActive(true);
        }

        if (PlayerPrefs.GetInt("3ishitted") == 1 && cucuartovalor == 0 && cutercervalor == 1 && cusegundovalor == 1 && cuprimervalor == 1)
        {
            ucuartovalor = 3;
            Debug.Log("Usuario Cuarto Valor:" + ucuartovalor);
            cucuartovalor = 1;
            PlayerPrefs.SetInt("3ishitted", 0);
            esfera3b.SetActive(false);
            esfera3c.SetActive(true);
        }

        if (PlayerPrefs.GetInt("4ishitted") == 1 && cucuartovalor == 0 && cutercervalor == 1 && cusegundovalor == 1 && cuprimervalor == 1)
        {
            ucuartovalor = 4;
            Debug.Log("Usuario Cuarto Valor:" + ucuartovalor);
            cucuartovalor = 1;
            PlayerPrefs.SetInt("4ishitted", 0);
            esfera4b.SetActive(false);
            esfera4c.SetActive(true);
        }

        if (PlayerPrefs.GetInt("5ishitted") == 1 && cucuartovalor == 0 && cutercervalor == 1 && cusegundovalor == 1 && cuprimervalor == 1)
        {
            ucuartovalor = 5;
            Debug.Log("Usuario Cuarto Valor:" + ucuartovalor);
            cucuartovalor = 1;
            PlayerPrefs.SetInt("5ishitted", 0);
            esfera5b.SetActive(false);
            esfera5c.SetActive(true);
        }

        // Once all four slots hold a hit, the round is judged.
        if (cutercervalor == 1 && cusegundovalor == 1 && cuprimervalor == 1 && cucuartovalor == 1)
        {
            CompareSequence();
        }

    }



    /// <summary>
    /// Compares slot by slot, so the right spheres hit in another order count as wrong. A wrong
    /// round shows plane, costs one life and saves the new count. A right round shows planev and
    /// adds one to the saved score. Either way the timings are sped up before the next scene is
    /// chosen.
    /// </summary>
    void CompareSequence()
    {

        if (uprimervalor != primervalor)
        {
            error = 1;
        }

        if (usegundovalor != segundovalor)
        {
            error = 1;
        }

        if (utercervalor != tercervalor)
        {
            error = 1;
        }
        if (ucuartovalor != cuartovalor)
        {
            error = 1;
        }

        if (error == 1)
        {
            plane.SetActive(true);
            lifes = lifes - 1;
            PlayerPrefs.SetInt("lifes", lifes);
        }

        if (error != 1)
        {
            planev.SetActive(true);
            sc = PlayerPrefs.GetInt("score");
            sc = sc + 1;
            PlayerPrefs.SetInt("score", sc);
        }
        // Accelerate must run before the load so that the shorter delays and updated counters are
        // saved for the next round.
        Accelerate();
        if (lifes > 0)
        {
            Application.LoadLevel("memoryNormal");
        }
        else {
            Application.LoadLevel("memorygameover");
        }
    }

    /// <summary>
    /// Multiplies the round's original delays by acc and saves them under the t keys that Start
    /// reads. For example, with acc at 0.9 a t2 of 3 seconds becomes 2.7 for the next round. Once
    /// runs reaches 12, x0 is no longer scaled, so the wait before the first reveal stays fixed
    /// while the later delays keep changing.
    /// </summary>
    void Accelerate()
    {

        if (runs < 12)
        {
            x0 = x0 * acc;
        }
        x1 = x1 * acc;
        x2 = x2 * acc;
        x3 = x3 * acc;
        x4 = x4 * acc;
        xf = xf * acc;

        PlayerPrefs.SetFloat("t0", x0);
        PlayerPrefs.SetFloat("t1", x1);
        PlayerPrefs.SetFloat("t2", x2);
        PlayerPrefs.SetFloat("t3", x3);
        PlayerPrefs.SetFloat("t4", x4);
        PlayerPrefs.SetFloat("tf", xf);

        // runs is incremented before the difficulty checks, so runs == 6 below means six rounds
        // have now finished.
        ph++;
        runs++;

        PlayerPrefs.SetInt("possiblehits", ph);
        PlayerPrefs.SetInt("runs", runs);

        // On difficulty 2 the factor changes at fixed round counts: 0.9 after six rounds, 0.96
        // after twelve, and 1 after nineteen, which stops any further change. Because acc was read
        // in Start, each new factor first applies to the scaling at the end of the following
        // round.
        if (PlayerPrefs.GetInt("mdifficulty") == 2)
        {
            if (runs == 6)
            {
                PlayerPrefs.SetFloat("acc", .9f);
            }

            if (runs == 12)
            {
                PlayerPrefs.SetFloat("acc", .96f);
            }

            if (runs == 19)
            {
                PlayerPrefs.SetFloat("acc", 1f);
            }
        }
    }
}
