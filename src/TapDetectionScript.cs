using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scores a tap on the inner circle while it is green. One instance lives per round, because the
/// round scene reloads after each one.
/// </summary>
public class TapDetectionScript : MonoBehaviour
{
    public GameObject planev;
    private int sc;
    private int ch;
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

        if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown(0)){
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            Debug.DrawRay (ray.origin, ray.direction * 50, Color.cyan);
            RaycastHit hit;

            // Layer mask 1 << 16 hits only the inner circle, and a hit counts only while the round
            // timer has turned it green.
            if (Physics.Raycast(ray, out hit, Mathf.Infinity, 1 << 16)) {
                if(PlayerPrefs.GetInt("HitDetectionEnabled")==1){
                    PlayerPrefs.SetInt("hitted", 1);
                }
            }
        }

        // counter limits scoring to one point per round even though "hitted" stays 1.
        if((PlayerPrefs.GetInt("hitted")==1)&(counter<1)){
            sc = sc + 1;
            PlayerPrefs.SetInt("score", sc);
            ch = ch + 1;
            PlayerPrefs.SetInt("correcthits", ch);
            planev.SetActive(true);
            counter = 1;
        }
    }
}
