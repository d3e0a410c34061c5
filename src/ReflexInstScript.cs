/*
 * Runs a tap-driven walkthrough of twelve instruction screens. Start picks the English or Spanish
 * set of screens from the "lang" preference and shows the first one. Each press in Update runs
 * exactly one Tap step, which hides the current screen and shows the next. Steps 8 to 11 also play
 * a scripted example on the sphere, score text and life objects. A press after the last screen
 * clears the running flag, records the finished run and loads the "menuReflex" scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReflexInstScript : MonoBehaviour {

	/// <summary>
	/// Step flags for Tap1..Tap11: each starts at 0 and is set to 1 by its Tap method, so the
	/// else-if chain in Update can find the next step.
	/// </summary>
	private int TapIsDone1;
	private int TapIsDone2;
	private int TapIsDone3;
	private int TapIsDone4;
	private int TapIsDone5;
	private int TapIsDone6;
	private int TapIsDone7;
	private int TapIsDone8;
	private int TapIsDone9;
	private int TapIsDone10;
	private int TapIsDone11;

	public GameObject esfera5b;
	public GameObject esfera5p;
	public GameObject v3;

	public GameObject enScreen1;
	public GameObject enScreen2;
	public GameObject enScreen3;
	public GameObject enScreen4;
	public GameObject enScreen5;
	public GameObject enScreen6;
	public GameObject enScreen7;
	public GameObject enScreen8;
	public GameObject enScreen9;
	public GameObject enScreen10;
	public GameObject enScreen11;
	public GameObject enScreen12;

	public GameObject esScreen1;
	public GameObject esScreen2;
	public GameObject esScreen3;
	public GameObject esScreen4;
	public GameObject esScreen5;
	public GameObject esScreen6;
	public GameObject esScreen7;
	public GameObject esScreen8;
	public GameObject esScreen9;
	public GameObject esScreen10;
	public GameObject esScreen11;
	public GameObject esScreen12;

	/// <summary>
	/// Filled in Start from either the en or the es set, so the Tap methods work the same in both
	/// languages.
	/// </summary>
	private GameObject Screen1;
	private GameObject Screen2;
	private GameObject Screen3;
	private GameObject Screen4;
	private GameObject Screen5;
	private GameObject Screen6;
	private GameObject Screen7;
	private GameObject Screen8;
	private GameObject Screen9;
	private GameObject Screen10;
	private GameObject Screen11;
	private GameObject Screen12;
	public GameObject scoreText;

	// Use this for initialization
	void Start () {

		// Cleared again only when the walkthrough ends and loads the menu.
		PlayerPrefs.SetInt("gameisrunning", 1);

		if (PlayerPrefs.GetInt("lang") == 0)
		{
			scoreText.GetComponent<Text>().text = "SCORE: 0";
		}

		if (PlayerPrefs.GetInt("lang") == 1)
		{
			scoreText.GetComponent<Text>().text = "PUNTOS: 0";
		}

		// Start needs "lang" to be 0 or 1; any other value leaves Screen1..Screen12 null, and
		// Screen1.SetActive below then throws.
		if (PlayerPrefs.GetInt("lang") == 0)
		{
			Screen1 = enScreen1;
			Screen2 = enScreen2;
			Screen3 = enScreen3;
			Screen4 = enScreen4;
			Screen5 = enScreen5;
			Screen6 = enScreen6;
			Screen7 = enScreen7;
			Screen8 = enScreen8;
			Screen9 = enScreen9;
			Screen10 = enScreen10;
			Screen11 = enScreen11;
			Screen12 = enScreen12;

		}

		if (PlayerPrefs.GetInt("lang") == 1)
		{
			Screen1 = esScreen1;
			Screen2 = esScreen2;
			Screen3 = esScreen3;
			Screen4 = esScreen4;
			Screen5 = esScreen5;
			Screen6 = esScreen6;
			Screen7 = esScreen7;
			Screen8 = esScreen8;
			Screen9 = esScreen9;
			Screen10 = esScreen10;
			Screen11 = esScreen11;
			Screen12 = esScreen12;

		}

		Screen1.SetActive(true);

	}

	/// <summary>
	/// Writes a fixed score of 1 rather than adding to a count. That is enough for the single point
	/// scored in the example.
	/// </summary>
	void ScorePoint (){
		
		if (PlayerPrefs.GetInt("lang") == 0)
		{
			scoreText.GetComponent<Text>().text = "SCORE: 1";
		}
		
		if (PlayerPrefs.GetInt("lang") == 1)
		{
			scoreText.GetComponent<Text>().text = "PUNTOS: 1";
		}

	}

	void ResetScore (){
		
		if (PlayerPrefs.GetInt("lang") == 0)
		{
			scoreText.GetComponent<Text>().text = "SCORE: 0";
		}
		
		if (PlayerPrefs.GetInt("lang") == 1)
		{
			scoreText.GetComponent<Text>().text = "PUNTOS: 0";
		}
		
	}

	void ActivarUn (){
		esfera5b.SetActive (true);
	}

	void DesactivarUn (){
		esfera5b.SetActive (false);
	}

	void ActivarTapped (){
		esfera5p.SetActive (true);
	}

	void DesactivarTapped (){
		esfera5p.SetActive (false);
	}

	void QuitarVida (){
		v3.SetActive (false);
	}

	void Tap1(){
		Screen1.SetActive (false);
		Screen2.SetActive(true);
		TapIsDone1 = 1;
	}

	void Tap2(){
		Screen2.SetActive (false);
		Screen3.SetActive(true);
		TapIsDone2 = 1;
	}

	void Tap3(){
		Screen3.SetActive (false);
		Screen4.SetActive(true);
		TapIsDone3 = 1;
	}

	void Tap4(){
		Screen4.SetActive (false);
		Screen5.SetActive(true);
		TapIsDone4 = 1;
	}

	void Tap5(){
		Screen5.SetActive (false);
		Screen6.SetActive(true);
		TapIsDone5 = 1;
	}

	void Tap6(){
		Screen6.SetActive (false);
		Screen7.SetActive(true);
		TapIsDone6 = 1;
	}

	void Tap7(){
		Screen7.SetActive (false);
		Screen8.SetActive(true);
		TapIsDone7 = 1;
	}

	/// <summary>
	/// From here the screens come with a small demo: Tap8 shows the sphere, Tap9 swaps it for its
	/// tapped version and scores, Tap10 takes a life and zeroes the score, and Tap11 gives the life
	/// back.
	/// </summary>
	void Tap8(){
		ActivarUn ();
		Screen8.SetActive (false);
		Screen9.SetActive(true);
		TapIsDone8 = 1;
	}

	void Tap9(){
		DesactivarUn ();
		ActivarTapped ();
		ScorePoint ();
		Screen9.SetActive (false);
		Screen10.SetActive(true);
		TapIsDone9 = 1;
	}

	void Tap10(){
		DesactivarTapped ();
		QuitarVida ();
		ResetScore ();
		Screen10.SetActive (false);
		Screen11.SetActive(true);
		TapIsDone10 = 1;
	}

	void Tap11(){
		v3.SetActive (true);
		Screen11.SetActive (false);
		Screen12.SetActive(true);
		TapIsDone11 = 1;
	}

	// Update is called once per frame
	void Update () {

		if((Input.touchCount>0 && Input.GetTouch(0).phase==TouchPhase.Began) || Input.GetMouseButtonDown(0)){
			// The ray is only drawn and logged for debugging. Where the press lands has no effect,
			// so a press anywhere advances the walkthrough.
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			Debug.DrawRay (ray.origin, ray.direction * 50, Color.cyan);
			Debug.Log ("TAP");

			// Because of else-if, one press runs at most one step: the first unset flag whose
			// predecessor is set. For example, with flags 1 to 3 set, the next press runs Tap4 and
			// nothing else.
			if (TapIsDone1 == 0) {
				Tap1 ();
			} else 

			if (TapIsDone2 == 0 && TapIsDone1 == 1) {
				Tap2 ();
			} else 

			if (TapIsDone3 == 0 && TapIsDone2 == 1) {
				Tap3 ();
			} else 

			if (TapIsDone4 == 0 && TapIsDone3 == 1) {
				Tap4 ();
			} else 

			if (TapIsDone5 == 0 && TapIsDone4 == 1) {
				Tap5 ();
			} else 

			if (TapIsDone6 == 0 && TapIsDone5 == 1) {
				Tap6 ();
			} else 

			if (TapIsDone7 == 0 && TapIsDone6 == 1) {
				Tap7 ();
			} else 

			if (TapIsDone8 == 0 && TapIsDone7 == 1) {
				Tap8 ();
			} else 

			if (TapIsDone9 == 0 && TapIsDone8 == 1) {
				Tap9 ();
			} else 

			if (TapIsDone10 == 0 && TapIsDone9 == 1) {
				Tap10 ();
			} else 

			if (TapIsDone11 == 0 && TapIsDone10 == 1) {
				Tap11 ();
			} else 

			if (TapIsDone11 == 1) {
				PlayerPrefs.SetInt("gameisrunning", 0);
				// Records that the walkthrough was completed before leaving the scene.
				PlayerPrefs.SetInt("reflexInstRun", 1);
				Application.LoadLevel("menuReflex");
			}

		}

	}
}
