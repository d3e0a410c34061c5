/*
 * Runs one round of a sphere-memory game. Timers loaded from PlayerPrefs count down in Update, and
 * as each of five countdowns passes zero, RunSequence draws an unused sphere number with
 * SelectRandom and lights that sphere through MostrarSecuencia. After the final timer tf expires,
 * hit detection is switched on and DetectSequence turns the per-sphere hit flags in PlayerPrefs
 * into five ordered user picks. Once all five are filled, CompareSequence checks them against the
 * drawn order, updates lives or score, and calls Accelerate to shrink and save the timings. It
 * then loads a scene, so state between rounds travels through PlayerPrefs.
 */
using UnityEngine.UI;
using UnityEngine;

public class MemoryTimeScript : MonoBehaviour {

	/// <summary>
	/// Countdown timers in seconds. t0 to t4 mark when each of the five spheres is shown and tf
	/// ends the showing phase; Update subtracts the frame time from all of them every frame.
	/// </summary>
	private float t0, t1, t2, t3, t4, t5, tf;
	/// <summary>
	/// Untouched copies of the loaded timings, plus the speed-up factor acc. Accelerate scales
	/// these, not the counted-down t values, into the next round's timings.
	/// </summary>
	float x0, x1, x2, x3, x4, x5, xf, acc;
	/// <summary>
	/// ph and runs are loaded at Start, raised by one each in Accelerate, and saved back.
	/// </summary>
	private int ph, runs;

	/// <summary>
	/// Lives read at Start. This value drives the v1 to v3 icons and is lowered and saved by
	/// CompareSequence on a mismatch.
	/// </summary>
	private int lifes;
    /// <summary>
    /// Set to 1 after the spheres are put back to their plain state on the first frame tf is
    /// negative. The reset therefore happens once and does not undo spheres the user lights
    /// afterwards.
    /// </summary>
    private int reset;
    /// <summary>
    /// m0 to m4 are used flags for sphere indices 0 to 4. SelectRandom sets one per draw, so no
    /// index is drawn twice in a round.
    /// </summary>
    private int m0,m1,m2,m3,m4,m5;
    /// <summary>
    /// Index 0 to 4 of the sphere last drawn; MostrarSecuencia lights that sphere.
    /// </summary>
    private int porMostrar;
    /// <summary>
    /// One-shot flags for the five show windows, so each window draws and shows a sphere only on
    /// its first frame.
    /// </summary>
    private int tm0,tm1,tm2,tm3,tm4;

    /// <summary>
    /// Set to 1 by CompareSequence when any of the five picks differs; nothing clears it within the
    /// round.
    /// </summary>
    private int error;

    /// <summary>
    /// Working copy of the saved score, read and written only in CompareSequence.
    /// </summary>
    private int sc;
    

	/// <summary>
	/// Each sphere has two objects: b is its plain state and c its lit state. The code always
	/// switches a pair together, one on and one off.
	/// </summary>
	public GameObject esfera1b,esfera1c;
	public GameObject esfera2b,esfera2c;
	public GameObject esfera3b,esfera3c;
	public GameObject esfera4b,esfera4c;
	public GameObject esfera5b,esfera5c;
    /// <summary>
    /// Life icons: v1 stays on down to one life, and v3 shows only at three lives.
    /// </summary>
    public GameObject v1, v2, v3;
    /// <summary>
    /// plane is shown on a wrong answer and planev on a right one.
    /// </summary>
    public GameObject plane, planev;

    /// <summary>
    /// The computer's picks in draw order, each a sphere number 1 to 5 (porMostrar + 1).
    /// </summary>
    private int primervalor, segundovalor, tercervalor, cuartovalor, quintovalor;
    /// <summary>
    /// The user's picks in hit order, using the same 1 to 5 numbering so each compares directly
    /// with the computer's pick in the same slot.
    /// </summary>
    private int uprimervalor, usegundovalor, utercervalor, ucuartovalor, uquintovalor;
    /// <summary>
    /// Filled flags for the user's picks. Each stage requires all earlier flags to be 1, which
    /// forces the slots to fill in order.
    /// </summary>
    private int cuprimervalor, cusegundovalor, cutercervalor, cucuartovalor, cuquintovalor;

    void Start () {
		
        // Keeps hit detection off while the sequence is being shown; RunSequence turns it on once
        // tf has passed.
        PlayerPrefs.SetInt("HitDetectionEnabled", 0);
		lifes = PlayerPrefs.GetInt("lifes");

		Debug.Log("lifes: " + lifes);
		
		PlayerPrefs.SetInt("gameisrunning", 1);
       
        // The difficulty value here only picks a log line. Its effect on play is in Accelerate,
        // which changes acc on difficulty 3.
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
        
        // Each t is the time in seconds until its event, measured from scene start, because Update
        // counts them down from these values.
        t0 = PlayerPrefs.GetFloat("t0");
        t1 = PlayerPrefs.GetFloat("t1");
        t2 = PlayerPrefs.GetFloat("t2");
        t3 = PlayerPrefs.GetFloat("t3");
        t4 = PlayerPrefs.GetFloat("t4");
        tf = PlayerPrefs.GetFloat("tf");

        // The same keys are loaded a second time into x, which Update never changes, so Accelerate
        // can rescale the original timings.
        x0 = PlayerPrefs.GetFloat("t0");
        x1 = PlayerPrefs.GetFloat("t1");
        x2 = PlayerPrefs.GetFloat("t2");
        x3 = PlayerPrefs.GetFloat("t3");
        x4 = PlayerPrefs.GetFloat("t4");
        xf = PlayerPrefs.GetFloat("tf");

        PlayerPrefs.SetInt("hitted", 0);

        ph = PlayerPrefs.GetInt("possiblehits");
        runs = PlayerPrefs.GetInt("runs");

        acc = PlayerPrefs.GetFloat("acc");


        // Shows one icon per remaining life; at zero or below, all three are hidden.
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
	
    /*Permanentemente evalúa la cantidad de vidas que posee el jugador, muestra los intentos disponibles*/
	void Update ()
    {

		// Repeats Start's icon logic for 1 to 3 lives each frame. At zero or below, nothing here
		// changes the icons.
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
        
        // All six timers keep counting down every frame, even after tf. RunSequence compares them
        // with zero, so the loaded order t0 < t1 < … < tf is what places the windows in sequence.
        t0 -= Time.deltaTime;
        t1 -= Time.deltaTime;
        t2 -= Time.deltaTime;
        t3 -= Time.deltaTime;
        t4 -= Time.deltaTime;
        tf -= Time.deltaTime;

        // Called after the countdown, so this frame's checks see the updated timers.
        RunSequence();
    }

    /*Despliega el objeto esfera indicado con el número*/
    void MostrarSecuencia() 
    {
        // Lights only the drawn sphere and returns every other sphere to plain, so one is lit at a
        // time; a porMostrar outside 0 to 4 changes nothing. Example: porMostrar 2 turns on
        // esfera3c and the b objects of spheres 1, 2, 4 and 5.
        if (porMostrar == 0)
        {
            esfera1b.SetActive(false);
            esfera1c.SetActive(true);

            esfera2b.SetActive(true);
            esfera2c.SetActive(false);

            esfera3b.SetActive(true);
            esfera3c.SetActive(false);

            esfera4b.SetActive(true);
            esfera4c.SetActive(false);

            esfera5b.SetActive(true);
            esfera5c.SetActive(false);
        }

        if (porMostrar == 1)
        {
            esfera1b.SetActive(true);
            esfera1c.SetActive(false);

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
            esfera1b.SetActive(true);
            esfera1c.SetActive(false);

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
            esfera1b.SetActive(true);
            esfera1c.SetActive(false);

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
            esfera1b.SetActive(true);
            esfera1c.SetActive(false);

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
    
    /*Evalúa los tiempos t para cada secuencia, parte de la función de los tiempos parciales t que son evaluados desde PlayerPrefs*/
    void RunSequence() 
    {
        // A window is open while t0 has passed zero and t1 has not, lasting t1 − t0 seconds of the
        // loaded values. tm0 limits it to one draw. Example: a stored t0 of 1.0 and t1 of 2.0 give
        // a window from one to two seconds into the scene.
        if (t0 < 0 && t1 > 0 && tm0 == 0)
        {
            Debug.Log("t0 cumplido");
            SelectRandom();
            // Shifts the 0-based index to the 1 to 5 numbering used by the hit flag keys, so it
            // can be compared with the user's pick.
            primervalor = porMostrar + 1;
            Debug.Log("Primer Valor:" + primervalor);
            MostrarSecuencia();
            tm0 = 1;
        }

        // The next four windows follow the same pattern, each bounded by the following timer and
        // the last one by tf.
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
        if (t4 < 0 && tf > 0 && tm4 == 0)
        {
            SelectRandom();
            quintovalor = porMostrar + 1;
            Debug.Log("Quinto Valor:" + quintovalor);
            MostrarSecuencia();
            tm4 = 1;
        }

        // From here on this block runs every frame. The sphere reset is guarded by reset, while
        // DetectSequence keeps polling for hits.
        if (tf < 0)
        {
            PlayerPrefs.SetInt("HitDetectionEnabled", 1);
            // Clears the last shown sphere so the board starts plain for the user's answers.
            if (reset == 0)
            {
                esfera1b.SetActive(true);
                esfera1c.SetActive(false);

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
    
    /*Selecciona el valor aleatoriamente a través de un sistema de condiciones para no repetir el mismo valor dentro de la misma función.*/
    void SelectRandom() 
    {
        // Random.Range with int arguments excludes the upper bound, giving 0 to 4, one value per
        // sphere.
        porMostrar = Random.Range(0, 5);


        // An index already used is rejected by drawing again recursively; the inner call sets
        // porMostrar and its flag. Example: if m2 is 1 and 2 is drawn, the call repeats until an
        // unused index comes up. When all five windows fire, the computer's sequence is an
        // ordering of 1 to 5 with no repeats.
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

        // After a recursive redraw, porMostrar's flag was already set by the inner call, so none
        // of these branches match and the flag is not set twice. On a fresh draw, only one branch
        // marks it.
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
    /// Turns the per-sphere hit flags in PlayerPrefs into the user's picks. Each stage fills the
    /// next empty slot from a flag that is 1, clears that flag so it counts once, and lights that
    /// sphere. Stages run in order within one call, so two flags set in the same frame fill two
    /// slots, lower sphere number first. Example: with 1ishitted and 2ishitted both 1 and no slot
    /// filled, sphere 1 becomes the first pick and sphere 2 the second.
    /// </summary>
    void DetectSequence()
    {
		
		

        // Once one flag has filled the slot, cuprimervalor blocks the rest of this stage. Clearing
        // the flag stops later stages from taking the same hit again.
        if (PlayerPrefs.GetInt("1ishitted") == 1 && cuprimervalor == 0)
        {
            uprimervalor = 1;
            Debug.Log("Usuario Primer Valor:" + uprimervalor);
            cuprimervalor = 1;
            PlayerPrefs.SetInt("1ishitted", 0);
            // Lighting a hit sphere leaves earlier lit ones as they are, so the board shows every
            // sphere hit so far.
            esfera1b.SetActive(false);
            esfera1c.SetActive(true);

        }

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

        //--------------------------------- segundo valor

        if (PlayerPrefs.GetInt("1ishitted") == 1 && cusegundovalor == 0 && cuprimervalor == 1)
        {
            // The second stage needs the first slot filled. A flag cleared by the first stage in
            // this same call already reads 0 here.
            usegundovalor = 1;
            Debug.Log("Usuario Segundo Valor:" + usegundovalor);
            cusegundovalor = 1;
            PlayerPrefs.SetInt("1ishitted", 0);
            esfera1b.SetActive(false);
            esfera1c.SetActive(true);

        }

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


        //------------------------------- tercer valor

        if (PlayerPrefs.GetInt("1ishitted") == 1 && cutercervalor == 0 && cusegundovalor == 1 && cuprimervalor == 1)
        {
            utercervalor = 1;
            Debug.Log("Usuario Tercer Valor:" + utercervalor);
            cutercervalor = 1;
            PlayerPrefs.SetInt("1ishitted", 0);
            esfera1b.SetActive(false);
            esfera1c.SetActive(true);

        }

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

        //------------------------------- cuarto valor

        if (PlayerPrefs.GetInt("1ishitted") == 1 && cucuartovalor == 0 && cutercervalor == 1 && cusegundovalor == 1 && cuprimervalor == 1)
        {
            ucuartovalor = 1;
            Debug.Log("Usuario Cuarto Valor:" + ucuartovalor);
            cucuartovalor = 1;
            PlayerPrefs.SetInt("1ishitted", 0);
            esfera1b.SetActive(false);
            esfera1c.SetActive(true);

        }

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

        //----------------------------------- quinto valor

        if (PlayerPrefs.GetInt("1ishitted") == 1 && cuquintovalor == 0 && cucuartovalor == 1 && cutercervalor == 1 && cusegundovalor == 1 && cuprimervalor == 1)
        {
            uquintovalor = 1;
            Debug.Log("Usuario Quinto Valor:" + uquintovalor);
            cuquintovalor = 1;
            PlayerPrefs.SetInt("1ishitted", 0);
            esfera1b.SetActive(false);
            esfera1c.SetActive(true);

        }

        if (PlayerPrefs.GetInt("2ishitted") == 1 && cuquintovalor == 0 && cucuartovalor == 1 && cutercervalor == 1 && cusegundovalor == 1 && cuprimervalor == 1)
        {
            uquintovalor = 2;
            Debug.Log("Usuario Quinto Valor:" + uquintovalor);
            cuquintovalor = 1;
            PlayerPrefs.SetInt("2ishitted", 0);
            esfera2b.SetActive(false);
            esfera2c.SetActive(true);

        }

        if (PlayerPrefs.GetInt("3ishitted") == 1 && cuquintovalor == 0 && cucuartovalor == 1 && cutercervalor == 1 && cusegundovalor == 1 && cuprimervalor == 1)
        {
            uquintovalor = 3;
            Debug.Log("Usuario Quinto Valor:" + uquintovalor);
            cuquintovalor = 1;
            PlayerPrefs.SetInt("3ishitted", 0);
            esfera3b.SetActive(false);
            esfera3c.SetActive(true);

        }

        if (PlayerPrefs.GetInt("4ishitted") == 1 && cuquintovalor == 0 && cucuartovalor == 1 && cutercervalor == 1 && cusegundovalor == 1 && cuprimervalor == 1)
        {
            uquintovalor = 4;
            Debug.Log("Usuario Quinto Valor:" + uquintovalor);
            cuquintovalor = 1;
            PlayerPrefs.SetInt("4ishitted", 0);
            esfera4b.SetActive(false);
            esfera4c.SetActive(true);

        }

        if (PlayerPrefs.GetInt("5ishitted") == 1 && cuquintovalor == 0 && cucuartovalor == 1 && cutercervalor == 1 && cusegundovalor == 1 && cuprimervalor == 1)
        {
            uquintovalor = 5;
            Debug.Log("Usuario Quinto Valor:" + uquintovalor);
            cuquintovalor = 1;
            PlayerPrefs.SetInt("5ishitted", 0);
            esfera5b.SetActive(false);
            esfera5c.SetActive(true);

        }

        // All five slots filled means the round is answered. This is checked on every call, so it
        // fires on the call that takes the fifth hit.
        if (cuquintovalor == 1 && cucuartovalor == 1 && cutercervalor == 1 && cusegundovalor == 1 && cuprimervalor == 1)
        {
            Debug.Log("USUARIO: " + uprimervalor + "CPU:" + primervalor);
            Debug.Log("USUARIO: " + usegundovalor + "CPU:" + segundovalor);
            Debug.Log("USUARIO: " + utercervalor + "CPU:" + tercervalor);
            Debug.Log("USUARIO: " + ucuartovalor + "CPU:" + cuartovalor);
            Debug.Log("USUARIO: " + uquintovalor + "CPU:" + quintovalor);
            CompareSequence();
        }



    }

    void CompareSequence()
    {
        // Any single mismatch sets error. Positions are compared one to one, so the right spheres
        // in a different order still count as wrong.
        if (uprimervalor != primervalor) {
        	error = 1;
        }
        if (usegundovalor != segundovalor) {
            error = 1;
        }
        if (utercervalor != tercervalor) {
            error = 1;
        }
        if (ucuartovalor != cuartovalor) {
            error = 1;
        }
        if (uquintovalor != quintovalor) {
            error = 1;
        }

        // A wrong round costs one life, saved so the next scene's Start shows the new icon count.
        if (error == 1) {
        	plane.SetActive(true);
        	lifes = lifes - 1;
        	PlayerPrefs.SetInt("lifes",lifes);
        }

        // A right round adds one to the saved score. The two branches are exclusive, so each round
        // changes either lives or score.
        if (error != 1)
        {
            planev.SetActive(true);
            sc = PlayerPrefs.GetInt("score");
            sc = sc + 1;
            PlayerPrefs.SetInt("score",sc);
        }

        // Timings are rescaled and saved before the scene load, so the next round reads the faster
        // values; this runs after right and wrong answers alike.
        Accelerate();
		// At zero lives or fewer the game-over scene loads; otherwise memoryHard loads for the
		// next round.
		if (lifes > 0)
        {
            Application.LoadLevel("memoryHard");
        }
        else
        {
            Application.LoadLevel("memorygameover");
        }           
    }

    /// <summary>
    /// Scales the round's timings by acc and saves them for the next round, advances ph and runs,
    /// and on difficulty 3 changes acc at set run counts.
    /// </summary>
    void Accelerate()
    {
        // After 12 runs t0 stops shrinking while the others keep scaling as distances from it. The
        // first sphere's delay stays fixed, and the gaps after it keep closing without t1 passing t0.
        float oldx0 = x0;
        if (runs < 12)
        {
            x0 = x0 * acc;
        }

        // The x copies are used here, not t, because t has been counting down all round. Before run
        // 12 this keeps every round proportional. With acc 0.9 and a stored t1 of 2.0, the next
        // round starts t1 at 1.8.
        x1 = x0 + (x1 - oldx0) * acc;
        x2 = x0 + (x2 - oldx0) * acc;
        x3 = x0 + (x3 - oldx0) * acc;
        x4 = x0 + (x4 - oldx0) * acc;
        // xf is scaled the same way, so the answer phase still starts after the fifth window.
        xf = x0 + (xf - oldx0) * acc;

        // Saved under the t keys, which Start reads into both t and x next round.
        PlayerPrefs.SetFloat("t0", x0);
        PlayerPrefs.SetFloat("t1", x1);
        PlayerPrefs.SetFloat("t2", x2);
        PlayerPrefs.SetFloat("t3", x3);
        PlayerPrefs.SetFloat("t4", x4);
        PlayerPrefs.SetFloat("tf", xf);

        // runs is raised before the difficulty checks, so they see the count including this round,
        // while the runs < 12 test above used the count before it.
        ph = ph + 1;
        runs = runs + 1;
        PlayerPrefs.SetInt("possiblehits", ph);
        PlayerPrefs.SetInt("runs", runs);

        // On difficulty 3, acc changes only when runs reaches 6, 12 or 17. The new value is saved
        // for the next Start, because this round's scaling already used the old one. Example: a
        // round that begins with runs at 5 saves runs 6 and acc 0.9.
        if (PlayerPrefs.GetInt("mdifficulty") == 3)
        {
            if (runs == 6)
            {
                PlayerPrefs.SetFloat("acc", 0.9f);
            }
            if (runs == 12)
            {
                PlayerPrefs.SetFloat("acc", 0.97f);
            }
            if (runs == 17)
            {
                PlayerPrefs.SetFloat("acc", 0.99f);
            }
        }
        
    }
    
}
