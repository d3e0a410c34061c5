using UnityEngine;

/// <summary>
/// Round timer for Classic mode: the rings 1 to 4 light in turn at t0 to t3, the inner circle turns
/// green at t4, and at tf the round ends by reloading the scene or going to game over. The scene
/// reloads itself each round, so state shared between rounds goes through PlayerPrefs.
/// </summary>
public class TimeScript : MonoBehaviour
{
    private float t0, t1, t2, t3, t4, tf;
    private float x0, x1, x2, x3, x4, xf, acc;
    private int ph, runs;
    private int lifes;
    private int tm0, tm1, tm2, tm3, tm4;

    public GameObject esfera1b, esfera1c;
    public GameObject esfera2b, esfera2c;
    public GameObject esfera3b, esfera3c;
    public GameObject esfera4b, esfera4c;
    public GameObject esfera5b, esfera5c;
    public GameObject v1, v2, v3;
    public GameObject plane;

    void Start()
    {
        // Detection stays off until the inner circle turns green.
        PlayerPrefs.SetInt("HitDetectionEnabled", 0);
        lifes = PlayerPrefs.GetInt("lifes");
        Debug.Log("lifes: " + lifes);

        PlayerPrefs.SetInt("gameisrunning", 1);

        t0 = PlayerPrefs.GetFloat("t0");
        t1 = PlayerPrefs.GetFloat("t1");
        t2 = PlayerPrefs.GetFloat("t2");
        t3 = PlayerPrefs.GetFloat("t3");
        t4 = PlayerPrefs.GetFloat("t4");
        tf = PlayerPrefs.GetFloat("tf");

        // The x copies keep the starting timings while the t timers count down, so Accelerate scales
        // the original values.
        x0 = t0;
        x1 = t1;
        x2 = t2;
        x3 = t3;
        x4 = t4;
        xf = tf;

        PlayerPrefs.SetInt("hitted", 0);
        ph = PlayerPrefs.GetInt("possiblehits");
        runs = PlayerPrefs.GetInt("runs");
        acc = PlayerPrefs.GetFloat("acc");

        ShowLifes();
    }

    // Update is called once per frame
    void Update()
    {
        ShowLifes();

        t0 -= Time.deltaTime;
        t1 -= Time.deltaTime;
        t2 -= Time.deltaTime;
        t3 -= Time.deltaTime;
        t4 -= Time.deltaTime;
        tf -= Time.deltaTime;

        // Each step fires once, on the first frame after its timer runs out; the tm flag stops it
        // repeating.
        if (t0 < 0 && tm0 == 0)
        {
            LightRing(null, null, esfera1b, esfera1c);
            tm0 = 1;
        }
        if (t1 < 0 && tm1 == 0)
        {
            LightRing(esfera1b, esfera1c, esfera2b, esfera2c);
            tm1 = 1;
        }
        if (t2 < 0 && tm2 == 0)
        {
            LightRing(esfera2b, esfera2c, esfera3b, esfera3c);
            tm2 = 1;
        }
        if (t3 < 0 && tm3 == 0)
        {
            LightRing(esfera3b, esfera3c, esfera4b, esfera4c);
            tm3 = 1;
        }
        if (t4 < 0 && tm4 == 0)
        {
            // The inner circle turns green, and only now does a tap on it count.
            LightRing(esfera4b, esfera4c, esfera5b, esfera5c);
            PlayerPrefs.SetInt("HitDetectionEnabled", 1);
            tm4 = 1;
        }
        if (tf < 0)
        {
            EndRound();
        }
    }

    void ShowLifes()
    {
        v3.SetActive(lifes >= 3);
        v2.SetActive(lifes >= 2);
        v1.SetActive(lifes >= 1);
    }

    /// <summary>
    /// Lights a ring (its c object) and puts the ring before it, if any, back to unlit (its b object).
    /// </summary>
    void LightRing(GameObject previousb, GameObject previousc, GameObject b, GameObject c)
    {
        if (previousb != null)
        {
            previousb.SetActive(true);
            previousc.SetActive(false);
        }
        b.SetActive(false);
        c.SetActive(true);
    }

    void EndRound()
    {
        PlayerPrefs.SetInt("HitDetectionEnabled", 0);
        // A round with no hit costs one life.
        if (PlayerPrefs.GetInt("hitted") != 1)
        {
            plane.SetActive(true);
            lifes = lifes - 1;
            PlayerPrefs.SetInt("lifes", lifes);
        }
        // Runs before the scene load so the next round's Start reads the faster timings.
        Accelerate();
        if (lifes > 0)
        {
            Application.LoadLevel("mainGame");
        }
        else
        {
            Application.LoadLevel("gameover");
        }
    }

    void Accelerate()
    {
        // As in the memory rounds, the lead-in t0 stops shrinking after run 12.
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

        ph = ph + 1;
        runs = runs + 1;
        PlayerPrefs.SetInt("possiblehits", ph);
        PlayerPrefs.SetInt("runs", runs);
    }
}
