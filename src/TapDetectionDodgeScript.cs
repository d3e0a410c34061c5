/*
 * Shows the current score and turns touches into the lane the spot should move to. Each touch is
 * cast as a ray against layers 9, 10 and 11 in turn. A hit writes hitted as 1, 2 or 3 for
 * SpotMovement, but only while HitDetectionEnabled is 1. Because the checks run in that order, a
 * touch that reaches several layers ends on the highest one.
 */
using UnityEngine;
using UnityEngine.UI;

public class TapDetectionDodgeScript : MonoBehaviour
{
    private float sc;
    int counter;
    public Text scoretext;
    Text txt;
    // Start is called before the first frame update
    void Start()
    {
        // hitted starts at 2, so each load of the play scene puts the spot back in the middle
        // lane.
        PlayerPrefs.SetInt("hitted",2);
        sc = PlayerPrefs.GetFloat("dscore");
        counter = 0;
    }
    void Update()
    {   
        sc = PlayerPrefs.GetFloat("dscore");
        txt = scoretext.GetComponent<Text>();
        if(PlayerPrefs.GetInt("lang") == 0)
        {
            txt.text = "SCORE: "+sc.ToString();
        }
        if(PlayerPrefs.GetInt("lang") == 1)
        {
            txt.text = "PUNTOS: "+sc.ToString();
        }
        // && binds tighter than ||, so a held mouse button also enters here. It does nothing
        // without touches, since the loop reads only touches.
        if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began || Input.GetMouseButton(0))
        {
            int touchCount = Input.touchCount;
            if (touchCount>0)
            {
                for (int i = 0; i < touchCount ; i++) 
                {
                    Touch touch = Input.GetTouch(i);
                    Ray ray = Camera.main.ScreenPointToRay(touch.position);
                    Debug.DrawRay(ray.origin,ray.direction*50.0f,Color.cyan);
                    RaycastHit hit;
                    // 1<<9 is a layer mask with only layer 9 set, which is 512.
                    if(Physics.Raycast(ray,out hit, Mathf.Infinity, 1<<9)) 
                    {
                        if(PlayerPrefs.GetInt("HitDetectionEnabled") == 1)
                        {
                            PlayerPrefs.SetInt("hitted",1);
                            Debug.Log("LEFT");
                            counter = counter+1;
                        }
                        
                    }
                        
                    if(Physics.Raycast(ray,out hit, Mathf.Infinity,1<<10)) 
                    {
                        if(PlayerPrefs.GetInt("HitDetectionEnabled") == 1)
                        {
                            PlayerPrefs.SetInt("hitted",2);
                            Debug.Log("MID");
                            counter = counter+1;
                        }
                    }
                    if(Physics.Raycast(ray,out hit, Mathf.Infinity, 1<<11)) 
                    {
                        if(PlayerPrefs.GetInt("HitDetectionEnabled") == 1)
                        {
                            PlayerPrefs.SetInt("hitted",3);
                            Debug.Log("RIGHT");
                            counter = counter+1;
                        }
                    }
                }
            } 
          
        }
    }
    
}
