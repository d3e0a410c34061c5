/*
 * Drives one falling cube. On start it gets a vertical impulse of the stored force. Once it drops
 * below -3.1 it scores a point, speeds up the game once per spawn, reopens spawning and destroys
 * itself. Each speed-up multiplies the stored spawn-delay range by acc and the stored force by a
 * factor picked from difficulty and run count. All of this tuning lives in PlayerPrefs, so it
 * carries over between cubes and scene reloads. The static instance points at the most recently
 * started cube, and SpotMovement calls the speed-up through it.
 */
using UnityEngine;

public class DodgeCubeScript : MonoBehaviour
{
    float score, ti, tf, acc, facc, forcey;
    // Start is called before the first frame update
    public static DodgeCubeScript instance;
    void Start() 
    {
        PlayerPrefs.SetInt("activePlanev", 0);
        // Every new cube clears alreadyacc, and doAcceleration sets it to 1. When TimeDodgeScript
        // spawns two cubes together, only the first to fall out accelerates.
        PlayerPrefs.SetInt("alreadyacc", 0);
        Debug.Log(PlayerPrefs.GetInt("runs"));
        forcey = PlayerPrefs.GetFloat("forcey");
        Debug.Log(forcey);
        gameObject.GetComponent<Rigidbody>().AddForce(0,forcey,0,ForceMode.Impulse);
        // Each started cube overwrites instance, so it always refers to the latest one.
        instance = this;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // -3.1 is the height below which a cube counts as passed and scores.
        if(this.gameObject.transform.position.y < -3.1f )
        {
            score = PlayerPrefs.GetFloat("dscore");
            score++;
            PlayerPrefs.SetFloat("dscore",score);
            if(PlayerPrefs.GetInt("alreadyacc") == 0)
            {
                this.doAcceleration();
            }
            // This restarts the spawn countdown in TimeDodgeScript, which SpawnEnemy paused by
            // setting enableSpawn to 0.
            PlayerPrefs.SetInt("enableSpawn",1);
            Destroy(this.gameObject);
        }
    }
    /// <summary>
    /// Also called from SpotMovement on a collision, without the alreadyacc check. It uses this
    /// cube's forcey field, loaded in Start, as the base for the new force.
    /// </summary>
    public void doAcceleration()
    {
        ti = PlayerPrefs.GetFloat("ti");
        tf = PlayerPrefs.GetFloat("tf");
        acc = PlayerPrefs.GetFloat("acc");
        // With easy values ti 1.5, tf 3.0 and acc 0.95, one call leaves 1.425 and 2.85, so the
        // random spawn delay shrinks by 5% per speed-up.
        ti = ti*acc;
        tf = tf*acc;
        PlayerPrefs.SetFloat("ti",ti);
        PlayerPrefs.SetFloat("tf",tf);
        Debug.Log("ACCELERATED");
        // The branches of each difficulty cover every runs value, so each speed-up raises the force.
        if(PlayerPrefs.GetInt("dgdifficulty") == 1)
        {
            // Traced on easy with the restart force of -4.0: runs 0 gives -4.8 with factor 1.2,
            // and the next call, at runs 1, gives -5.76.
            if(PlayerPrefs.GetInt("runs") < 2)
            {
                facc = 1.2f;
                forcey = forcey*facc;
                PlayerPrefs.SetFloat("forcey",forcey);
            }
            else if(PlayerPrefs.GetInt("runs") >= 2 && PlayerPrefs.GetInt("runs") < 5)
            {
                facc = 1.1f;
                forcey = forcey*facc;
                PlayerPrefs.SetFloat("forcey",forcey);
            }
            else if(PlayerPrefs.GetInt("runs") >= 5 && PlayerPrefs.GetInt("runs") <= 10)
            {
                facc = 1.05f;
                forcey = forcey*facc;
                PlayerPrefs.SetFloat("forcey",forcey);
            }
            else if(PlayerPrefs.GetInt("runs") > 10)
            {
                facc = 1.001f;
                forcey = forcey*facc;
                PlayerPrefs.SetFloat("forcey",forcey);
            }
        }

        if(PlayerPrefs.GetInt("dgdifficulty") == 2)
        {
            if(PlayerPrefs.GetInt("runs") < 5)
            {
                facc = 1.2f;
                forcey = forcey*facc;
                PlayerPrefs.SetFloat("forcey",forcey);
            }
            else if(PlayerPrefs.GetInt("runs") >= 5 && PlayerPrefs.GetInt("runs") <= 10)
            {
                facc = 1.1f;
                forcey = forcey*facc;
                PlayerPrefs.SetFloat("forcey",forcey);
            }
            else if(PlayerPrefs.GetInt("runs") > 10 && PlayerPrefs.GetInt("runs") <= 15)
            {
                facc = 1.05f;
                forcey = forcey*facc;
                PlayerPrefs.SetFloat("forcey",forcey);
            }
            else if(PlayerPrefs.GetInt("runs") > 15)
            {
                facc = 1.001f;
                forcey = forcey*facc;
                PlayerPrefs.SetFloat("forcey",forcey);
            }
        }

        if(PlayerPrefs.GetInt("dgdifficulty") == 3)
        {
            if(PlayerPrefs.GetInt("runs") < 6)
            {
                facc = 1.2f;
                forcey = forcey*facc;
                PlayerPrefs.SetFloat("forcey",forcey);
            }
            else if(PlayerPrefs.GetInt("runs") >= 6 && PlayerPrefs.GetInt("runs") <= 7)
            {
                facc = 1.1f;
                forcey = forcey*facc;
                PlayerPrefs.SetFloat("forcey",forcey);
            }
            else if(PlayerPrefs.GetInt("runs") > 7 && PlayerPrefs.GetInt("runs") < 13)
            {
                facc = 1.05f;
                forcey = forcey*facc;
                PlayerPrefs.SetFloat("forcey",forcey);
            }
            else if(PlayerPrefs.GetInt("runs") > 10)
            {
                facc = 1.001f;
                forcey = forcey*facc;
                PlayerPrefs.SetFloat("forcey",forcey);
            }
        }
        // runs counts speed-ups, not spawns. It is read for the tier before this increment, so the
        // first call uses runs 0.
        int runs = PlayerPrefs.GetInt("runs");
        runs++;
        PlayerPrefs.SetInt("runs", runs);
        PlayerPrefs.SetInt("alreadyacc",1);
    }
    public static DodgeCubeScript getInstance()
    
    {
        return instance;
    }
}
