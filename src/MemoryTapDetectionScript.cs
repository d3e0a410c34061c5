/*
 * Turns a tap or left click into a flag for the sphere that was struck. Each frame it refreshes
 * the score label and casts a ray from the camera through the pointer. When HitDetectionEnabled is
 * 1, it writes 1 to the ishitted key for the sphere layer the ray struck. Start clears those flags
 * and reads the score, and the flags are read back elsewhere through PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class MemoryTapDetectionScript : MonoBehaviour { // Script para detectar en que esfera el usuario ha pulsado y enviar 1 al gameObject para qu se lleve la puntuación
	
	public GameObject esfera1b;
	public GameObject esfera1c;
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
		PlayerPrefs.SetInt("hitted", 0);
		PlayerPrefs.SetInt ("1ishitted", 0);
		PlayerPrefs.SetInt ("2ishitted", 0);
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
		 if (Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Began || Input.GetMouseButtonDown (0)) {
			Ray hit = Camera.main.ScreenPointToRay (Input.mousePosition);
			Debug.DrawRay (hit.origin, hit.direction * 50, Color.cyan);
			RaycastHit hit1;
			
			// Layers 16 down to 12 map to spheres 5 down to 1; 1<<16 is the mask 65536, which
			// selects layer 16 only. Layers are tried from the highest first, so a ray crossing
			// two sphere layers flags only the higher-numbered one. A hit that is ignored because
			// detection is off still skips the lower checks.
			if (Physics.Raycast(hit,out hit1,Mathf.Infinity,1<<16)){
				if(PlayerPrefs.GetInt ("HitDetectionEnabled")==1){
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
			else if (Physics.Raycast(hit,out hit1,Mathf.Infinity,1<<12)){
				if(PlayerPrefs.GetInt ("HitDetectionEnabled")==1){
					PlayerPrefs.SetInt("1ishitted", 1);
				}
			}
		}
	}
}
