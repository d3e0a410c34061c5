/*
 * Runs one reflex round per scene load. Start picks a random delay rti and a deadline rtf for the
 * stored difficulty, places the target at a random point, and shows one life icon per remaining
 * life. Update counts both timers down: after rti the target appears and hit detection opens.
 * After rtf the round closes, a missed round costs a life, and the scene reloads for the next
 * round or moves to the game-over scene. PlayerPrefs carries hitted, HitDetectionEnabled and the
 * counters between this class and TapDetectionReflexScript.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeReflexScript : MonoBehaviour
{
    private float rti, rtf;
    private float posx, posy;
    private int ph;
    private int runs;
    public GameObject esfera5b;
    public GameObject esfera5p;
    public GameObject v1, v2, v3;
    private int lifes;
    public GameObject plane;
    // Start is called before the first frame update
    void Start()
    {
        // Taps are ignored until the delay runs out.
        PlayerPrefs.SetInt("HitDetectionEnabled", 0);
        lifes = PlayerPrefs.GetInt("lifes");
        Debug.Log("lifes: " + lifes);
        Debug.Log(PlayerPrefs.GetInt("hitted"));
        PlayerPrefs.SetInt("gameisrunning",1);
        if(PlayerPrefs.GetInt("rxdifficulty")==1){
            Debug.Log("EASY");
            /// Random time 1 to 2.5
            rti = Random.Range(1f, 2.5f);
            /// Next round expires after 1 seconds
            rtf = rti + 1f;
        }
        if(PlayerPrefs.GetInt("rxdifficulty")==2){
            Debug.Log("NORMAL");
            // Example: rti of 1.2 means the target appears after about 1.2 s and the round ends
            // 0.75 s later, at about 1.95 s.
            rti = Random.Range(0.65f, 2.2f);
            /// Next round expires after 0.75 seconds
            rtf = rti + 0.75f;
        }
        if(PlayerPrefs.GetInt("rxdifficulty")==3){
            Debug.Log("HARD");
            /// Random time
            rti = Random.Range(0.3f, 1.8f);
            /// Next round expires after 0.6 seconds
            rtf = rti + 0.6f;
        }

        /// Random Position
        posx = Random.Range(-2.2f, 2.2f);
        // These ranges keep the target inside a box 4.4 units wide and 6.6 units tall.
        posy = Random.Range(-3.0f, 3.6f);
        Vector2 pos1 = new Vector2(posx, posy);
        /// Sets the balls position
        esfera5b.transform.position = Vector2.Lerp(esfera5b.transform.position, pos1, 1f);
        // Lerp with t = 1 returns pos1 exactly, so both spheres land on the same point; the
        // Vector2 result converts to a Vector3 with z = 0.
        esfera5p.transform.position = Vector2.Lerp(esfera5b.transform.position, pos1, 1f);
        // Cleared so that a hit from the previous round cannot carry over into this one.
        PlayerPrefs.SetInt("hitted", 0);
        ph = PlayerPrefs.GetInt("possiblehits");
        runs = PlayerPrefs.GetInt("runs");
        if(lifes==3){
            v3.SetActive(true);v2.SetActive(true);v1.SetActive(true);
        }
        if(lifes==2){
            v3.SetActive(false);v2.SetActive(true);v1.SetActive(true);
        }
        if(lifes==1){
            v3.SetActive(false);v2.SetActive(false);v1.SetActive(true);
        }
        if(lifes<=0){
            v3.SetActive(false);v2.SetActive(false);v1.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(lifes==3){
            v3.SetActive(true);v2.SetActive(true);v1.SetActive(true);
        }
        if(lifes==2){
            v3.SetActive(false);v2.SetActive(true);v1.SetActive(true);
        }
        if(lifes==1){
            v3.SetActive(false);v2.SetActive(false);v1.SetActive(true);
        }
        // Both timers keep counting every frame. Once rti is below 0, the activation block runs on
        // each frame until the reload.
        rti -= Time.deltaTime;
        rtf -= Time.deltaTime;
        if (rti < 0)
        {
            /// Activates the ball (in old Unity it was the gameobject.Enable)
            if(PlayerPrefs.GetInt("hitted") == 0){
                esfera5b.SetActive (true);
            }
            
            PlayerPrefs.SetInt("HitDetectionEnabled", 1);
        }
        if (rtf < 0)
        {
            PlayerPrefs.SetInt("HitDetectionEnabled", 0);
            ph = ph + 1;
            runs = runs + 1;
            PlayerPrefs.SetInt("possiblehits", ph);
            PlayerPrefs.SetInt("runs", runs);
            if(PlayerPrefs.GetInt("difficulty")==1){
                
            }
            if(PlayerPrefs.GetInt("difficulty")==2){
                
            }
            if(PlayerPrefs.GetInt("difficulty")==3){
                
            }
            // A round with no hit costs one life and shows plane. With lifes at 1 this leaves 0,
            // and the else branch below opens the game-over scene.
            if(PlayerPrefs.GetInt("hitted")!=1){
                plane.SetActive(true);
                lifes--;
                PlayerPrefs.SetInt("lifes", lifes);
                
            }
            // Reads the saved value, which equals lifes after any decrement above.
            if(PlayerPrefs.GetInt("lifes") > 0){
                Application.LoadLevel("reflexMainGame");   
            }else{
                Application.LoadLevel("gameoverReflex");
            }
            
        }
    }
}
