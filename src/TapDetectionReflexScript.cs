/*
 * Turns a tap on the reflex target into a point. Each frame it raycasts every touch against layer
 * 8. While TimeReflexScript has hit detection enabled, a hit sets the shared hitted flag. In the
 * first frame that flag is seen, it adds one to score and correcthits and swaps the visible sphere
 * objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class TapDetectionReflexScript : MonoBehaviour
{
    public GameObject esfera5b;
    public GameObject esfera5c;
    public GameObject esfera5p;
    private int sc;
    private int ch;
    /// <summary>
    /// Guards the scoring block so a round scores at most once; it resets only when the scene
    /// reloads for the next round.
    /// </summary>
    private int counter;
    public Text scoretext;
    private Text txt;
    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetInt("hitted", 0);
        sc = PlayerPrefs.GetInt("score");
        counter = 0;
        ch = PlayerPrefs.GetInt("correcthits");
    }

    // Update is called once per frame
    void Update()
    {
        txt = scoretext.GetComponent<Text>();
        if(PlayerPrefs.GetInt("lang")==0){
            txt.text = "SCORE: " + sc.ToString();
        }
        if(PlayerPrefs.GetInt("lang")==1){
            txt.text = "PUNTOS: " + sc.ToString();
        }
        
        if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButton(0)){
            int touchCount = Input.touchCount;
            if( touchCount > 0 ){
                for (int i = 0; i < touchCount; i++) {
                    Touch touch = Input.GetTouch(i);
                    Ray ray = Camera.main.ScreenPointToRay(touch.position);
                    Debug.DrawRay (ray.origin, ray.direction * 50, Color.cyan);
                    RaycastHit hit;
                    
                    // 1 << 8 is a layer mask that selects only layer 8, so only objects on that
                    // layer can register a hit.
                    if (Physics.Raycast(ray, out hit, Mathf.Infinity, 1 << 8)) {
                        if(PlayerPrefs.GetInt("HitDetectionEnabled")==1){
                            PlayerPrefs.SetInt("hitted", 1);
                        }
                    }
                }
            }
        }
        

        // Example: score 4 and correcthits 9 become 5 and 10. They are written back at once, so
        // the next scene load and the game-over screen read the new totals.
        if((PlayerPrefs.GetInt("hitted")==1)&(counter<1)){
            sc = sc + 1;
            PlayerPrefs.SetInt("score", sc);
            ch = ch + 1;
            PlayerPrefs.SetInt("correcthits", ch);
            esfera5b.SetActive(false);esfera5c.SetActive(false);esfera5p.SetActive(true);
            counter = 1;
        }
        
    }
}
