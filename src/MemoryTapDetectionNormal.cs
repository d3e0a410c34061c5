using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Normal level: spheres 2 to 5 are checked, on layers 16 down to 13.
/// </summary>
public class MemoryTapDetectionNormal : MonoBehaviour { 
	
	public GameObject esfera2b;
	public GameObject esfera2c;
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
		// The flags are cleared on load so that state from an earlier round does not score a tap.
		PlayerPrefs.SetInt("hitted", 0);
		PlayerPrefs.SetInt ("2ishitted", 0);
		PlayerPrefs.SetInt ("3ishitted", 0);
		PlayerPrefs.SetInt ("4ishitted", 0);
		PlayerPrefs.SetInt ("5ishitted", 0);
		sc = PlayerPrefs.GetInt("score");
	}
	
	// Update is called once per frame
	void Update () { // Detección de por dónde ha pasado el rayo
		if(PlayerPrefs.GetInt ("5ishitted")==1){
			Debug.Log (PlayerPrefs.GetInt ("5ishitted"));
		}
		txt = scoretext.GetComponent<Text> ();
		if (PlayerPrefs.GetInt("lang")==0){
			txt.text = "SCORE: "+ sc.ToString();
		}
		if (PlayerPrefs.GetInt("lang")==1){
			txt.text = "PUNTOS: "+ sc.ToString();
		}
		// True for a new first touch or for a mouse press, because && binds before ||. The ray
		// comes from the mouse position.
		if (Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Began || Input.GetMouseButtonDown (0)) {
			Ray hit = Camera.main.ScreenPointToRay (Input.mousePosition);
			Debug.DrawRay (hit.origin, hit.direction * 50, Color.cyan);
			RaycastHit hit1;
			
			// The else-if chain flags at most one sphere per tap, preferring the highest layer: 16
			// is sphere 5 and 13 is sphere 2.
			if (Physics.Raycast(hit,out hit1,Mathf.Infinity,1<<16)){
				// Taps are ignored unless "HitDetectionEnabled" is 1; a flag already set stays at
				// 1 until another script resets it.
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
			else if (Physics.Raycast(hit,out hit1,Mathf.Infinity,1<<13)){
				if(PlayerPrefs.GetInt ("HitDetectionEnabled")==1){
					PlayerPrefs.SetInt("2ishitted", 1);
				}
			}
		}
	}
}
