using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Easy level: only spheres 3, 4 and 5 are checked.
/// </summary>
public class MemoryTapDetectionEasy : MonoBehaviour { 
	
	public GameObject esfera3b;
	public GameObject esfera3c;
	public GameObject esfera4b;
	public GameObject esfera4c;
	public GameObject esfera5b;
	public GameObject esfera5c;
	
	private int sc;
	public Text scoretext;
	private Text txt;
	
	// Use this for initialization
	void Start () {
		// The hit flags start at 0 so that a flag left set by an earlier scene does not count as a
		// tap in this one.
		PlayerPrefs.SetInt("hitted", 0);
		PlayerPrefs.SetInt ("3ishitted", 0);
		PlayerPrefs.SetInt ("4ishitted", 0);
		PlayerPrefs.SetInt ("5ishitted", 0);
		sc = PlayerPrefs.GetInt("score");
	}
	
	// Update is called once per frame
	void Update () { // Detección de por dónde ha pasado el rayo
		txt = scoretext.GetComponent<Text> ();
		if (PlayerPrefs.GetInt("lang")==0){
			txt.text = "SCORE: "+ sc.ToString();
		}
		if (PlayerPrefs.GetInt("lang")==1){
			txt.text = "PUNTOS: "+ sc.ToString();
		}
		// && binds tighter than ||, so this is true for a new first touch or for a mouse press.
		// The ray always uses Input.mousePosition.
		if (Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Began || Input.GetMouseButtonDown (0)) {
			Ray hit = Camera.main.ScreenPointToRay (Input.mousePosition);
			Debug.DrawRay (hit.origin, hit.direction * 50, Color.cyan);
			RaycastHit hit1;
			
			// Layers are tested from 16 down, so when the ray crosses several spheres only the
			// highest layer is flagged. Layer 16 is sphere 5, 15 is sphere 4, 14 is sphere 3.
			if (Physics.Raycast(hit,out hit1,Mathf.Infinity,1<<16)){
				// A tap while "HitDetectionEnabled" is not 1 is dropped and not retried, even if
				// it lands on a sphere.
				if(PlayerPrefs.GetInt ("HitDetectionEnabled")==1){ //Estos if's cumpklen la función g no se toquen unas esferas con otras ni q disteinta dificultad se lleven puntuacines por separado
					PlayerPrefs.SetInt("5ishitted", 1);			
				}
			}
			else if (Physics.Raycast(hit,out hit1,Mathf.Infinity,1<<15)){
				if(PlayerPrefs.GetInt ("HitDetectionEnabled")==1){
					PlayerPrefs.SetInt("4ishitted", 1);
				}
			}
			else if (Physics.Raycast(hit,out hit1,Mathf.Infinity,1<<14)){
				if(PlayerPrefs.GetInt ("HitDetectionEnabled")==1){
					PlayerPrefs.SetInt("3ishitted", 1);
				}
			}
		}
	}
}
