/*
 * Runs one round of a three-step memory game and carries state between rounds in PlayerPrefs. Each
 * frame, Update lowers countdown timers loaded in Start. As t0, t1 and t2 run out, one of three
 * spheres is highlighted, with no sphere repeated. Once t3 runs out, the highlights are cleared,
 * the "HitDetectionEnabled" flag is set, and hits read from the "3ishitted", "4ishitted" and
 * "5ishitted" keys fill three answer slots in order. With all three slots filled, CompareSequence
 * updates lives or score, Accelerate scales and saves the timings, and the scene reloads or moves
 * to the game-over scene.
 */
using UnityEngine;
using UnityEngine.UI;


public class MemoryTimeScriptEasy : MonoBehaviour {

	/// <summary>
	/// Countdowns, in seconds, that Update lowers every frame.
	/// </summary>
	float t0;
	float t1;
	float t2;
	float t3;
	float t4;
	float t5;
	float tf;


	/// <summary>
	/// Untouched copies of the loaded timings, so Accelerate scales the starting values and not the
	/// spent countdowns.
	/// </summary>
	float x0;
	float x1;
	float x2;
	float x3;
	float x4;
	float x5;
	float xf;
	float acc;


	int ph;
	int runs;


	int lifes;
	int reset;

	/// <summary>
	/// m2 to m4 mark which porMostrar value has already been drawn this round, so SelectRandom
	/// never repeats a sphere.
	/// </summary>
	int m0;
	int m1;
	int m2;
	int m3;
	int m4;
	int m5;


	/// <summary>
	/// Holds 2, 3 or 4, which picks sphere 3, 4 or 5; the expected value stored is porMostrar+1,
	/// matching the hit key names.
	/// </summary>
	int porMostrar;

	/// <summary>
	/// tm0 to tm2 make each display step fire only once, although RunSequence runs every frame.
	/// </summary>
	int tm0;
	int tm1;
	int tm2;
	int tm3;
	int tm4;
	int error;
	int sc;

	int primervalor;
	int segundovalor;
	int tercervalor;

	/// <summary>
	/// Values the player entered (u*) and flags showing whether each slot is filled (cu*).
	/// </summary>
	int uprimervalor;
	int usegundovalor;
	int utercervalor;

	int cuprimervalor;
	int cusegundovalor;
	int cutercervalor;
	public GameObject esfera3b;
	public GameObject esfera3c;

	public GameObject esfera4b;
	public GameObject esfera4c;

	public GameObject esfera5b;
	public GameObject esfera5c;

	public GameObject v1;
	public GameObject v2;
	public GameObject v3;

	public GameObject plane;
	public GameObject planev;


	// Use this for initialization
	void Start () 
	{
		// Hits must be ignored while the sequence is still being shown; RunSequence sets this back
		// to 1 after t3.
		PlayerPrefs.SetInt("HitDetectionEnabled", 0);
		lifes = PlayerPrefs.GetInt ("lifes");
		Debug.Log ("lifes: " + lifes);

		PlayerPrefs.SetInt ("gameisrunning", 1);

		if (PlayerPrefs.GetInt ("mdifficulty") == 1) {
			Debug.Log ("EASY");
		}
		if (PlayerPrefs.GetInt ("mdifficulty") == 2) {
			Debug.Log ("NORMAL");
		}
		if (PlayerPrefs.GetInt ("mdifficulty") == 3) {
			Debug.Log ("HARD");
		}

		t0 = PlayerPrefs.GetFloat ("t0");
		t1 = PlayerPrefs.GetFloat ("t1");
		t2 = PlayerPrefs.GetFloat ("t2");
		t3 = PlayerPrefs.GetFloat ("t3");
		t4 = PlayerPrefs.GetFloat ("t4");
		tf = PlayerPrefs.GetFloat ("tf");

		// Reads the same keys as the t fields, so these keep the values the round started with.
		x0 = PlayerPrefs.GetFloat ("t0");
		x1 = PlayerPrefs.GetFloat ("t1");
		x2 = PlayerPrefs.GetFloat ("t2");
		x3 = PlayerPrefs.GetFloat ("t3");
		x4 = PlayerPrefs.GetFloat ("t4");
		xf = PlayerPrefs.GetFloat ("tf");

		PlayerPrefs.SetInt ("hitted", 0);
		ph = PlayerPrefs.GetInt ("possiblehits");
		runs = PlayerPrefs.GetInt ("runs");
		acc = PlayerPrefs.GetFloat ("acc");

		// v1 to v3 show remaining lives; any value of zero or below hides all three.
		if (lifes == 3) {
			v3.SetActive (true);
			v2.SetActive (true);
			v1.SetActive (true);
		}
		if (lifes == 2) {
			v3.SetActive (false);
			v2.SetActive (true);
			v1.SetActive (true);
		}
		if(lifes == 1)
		{
			v3.SetActive (false);
			v2.SetActive (false);
			v1.SetActive (true);
		}
		if(lifes <= 0)
		{
			v3.SetActive (false);
			v2.SetActive (false);
			v1.SetActive (false);
		}

	}
		
	// Update is called once per frame
	void Update () 
	{
		// lifes only changes in CompareSequence, which loads another scene right afterwards, so
		// the zero case is not repeated here.
		if (lifes == 3) {
			v3.SetActive (true);
			v2.SetActive (true);
			v1.SetActive (true);
		}
		if (lifes == 2) {
			v3.SetActive (false);
			v2.SetActive (true);
			v1.SetActive (true);
		}
		if(lifes == 1)
		{
			v3.SetActive (false);
			v2.SetActive (false);
			v1.SetActive (true);
		}

		t0 -= Time.deltaTime;
		t1 -= Time.deltaTime;
		t2 -= Time.deltaTime;
		t3 -= Time.deltaTime;
		t4 -= Time.deltaTime;
		tf -= Time.deltaTime;


		RunSequence ();
	}

	void MostrarSecuencia()
	{

		// Activates the c object for the chosen sphere and the b objects for the other two; a
		// porMostrar outside 2 to 4 changes nothing.
		if (porMostrar == 2) {
			esfera3b.SetActive (false);
			esfera3c.SetActive (true);

			esfera4b.SetActive (true);
			esfera4c.SetActive (false);

			esfera5b.SetActive (true);
			esfera5c.SetActive (false);


		}

		if (porMostrar == 3) {
		
			esfera3b.SetActive (true);
			esfera3c.SetActive (false);

			esfera4b.SetActive (false);
			esfera4c.SetActive (true);

			esfera5b.SetActive (true);
			esfera5c.SetActive (false);
		}

		if (porMostrar == 4) {

			esfera3b.SetActive (true);
			esfera3c.SetActive (false);

			esfera4b.SetActive (true);
			esfera4c.SetActive (false);

			esfera5b.SetActive (false);
			esfera5c.SetActive (true);
		}

	}


	void RunSequence()
	{
		// A step fires only while the previous timer is negative and the next is still positive;
		// if one frame carries both below zero, that step is skipped.
		if (t0 < 0 && t1 > 0 && tm0 == 0) 
		{

			Debug.Log ("t0 cumplido");

			SelectRandom ();

			// For example, a draw of 3 stores 4 and highlights sphere 4.
			primervalor = porMostrar+1;
			Debug.Log ("Primer Valor:" + primervalor);

			MostrarSecuencia ();
			tm0 = 1;
		}

		if (t1 < 0 && t2 > 0 && tm1 == 0) 
		{

			SelectRandom ();

			segundovalor = porMostrar+1;
			Debug.Log ("Segundo Valor:" + segundovalor);

			MostrarSecuencia ();
			tm1 = 1;
		}

		if (t2 < 0 && t3 > 0 && tm2 == 0) 
		{

			SelectRandom ();

			tercervalor = porMostrar+1;
			Debug.Log ("Tercer Valor:" + tercervalor);

			MostrarSecuencia ();
			tm2 = 1;
		}

		// From here on this runs every frame; reset ensures the spheres go back to their b state
		// only once.
		if (t3 < 0) 
		{
			PlayerPrefs.SetInt ("HitDetectionEnabled", 1);

			if (reset == 0) 
			{
				esfera3b.SetActive (true);
				esfera3c.SetActive (false);

				esfera4b.SetActive (true);
				esfera4c.SetActive (false);

				esfera5b.SetActive (true);
				esfera5c.SetActive (false);
				reset = 1;
			}

			DetectSequence ();
		}
	}

	void SelectRandom()
	{
		// The int Range excludes the upper bound, so this draws 2, 3 or 4. An already used value
		// triggers a recursive redraw; on the third call of a round, only one value is left.
		porMostrar = UnityEngine.Random.Range (2,5);

		if (porMostrar == 2 && m2 == 1) {
			SelectRandom ();
		} 
		else if (porMostrar == 3 && m3 == 1) {
			SelectRandom ();
		}
		else if (porMostrar == 4 && m4 == 1) {
			SelectRandom ();
		}	

		if (porMostrar == 2 && m2 == 0) {
			m2 = 1;
		} 
		else if (porMostrar == 3 && m3 == 0) {
			m3 = 1;
		}
		else if (porMostrar == 4 && m4 == 0) {
			m4 = 1;
		}	

	}

	/// <summary>
	/// Each slot takes the first hit key found set while that slot is empty. Setting the key back
	/// to 0 stops one hit from also filling the next slot in the same call.
	/// </summary>
	void DetectSequence()
	{
		//Primer Valor

		if (PlayerPrefs.GetInt ("3ishitted") == 1 && cuprimervalor == 0) {
			uprimervalor = 3;
			Debug.Log ("Usuario Primer Valor:" + uprimervalor);
			cuprimervalor = 1;
			PlayerPrefs.SetInt ("3ishitted", 0);
			esfera3b.SetActive (false);
			esfera3c.SetActive (true);
		}



		if (PlayerPrefs.GetInt ("4ishitted") == 1 && cuprimervalor == 0) {
			uprimervalor = 4;
			Debug.Log ("Usuario Primer Valor:" + uprimervalor);
			cuprimervalor = 1;
			PlayerPrefs.SetInt ("4ishitted", 0);
			esfera4b.SetActive (false);
			esfera4c.SetActive (true);
		}


		if (PlayerPrefs.GetInt ("5ishitted") == 1 && cuprimervalor == 0) {
			uprimervalor = 5;
			Debug.Log ("Usuario Primer Valor:" + uprimervalor);
			cuprimervalor = 1;
			PlayerPrefs.SetInt ("5ishitted", 0);
			esfera5b.SetActive (false);
			esfera5c.SetActive (true);
		}


		//Segundo Valor

		if (PlayerPrefs.GetInt ("3ishitted") == 1 && cusegundovalor == 0 && cuprimervalor == 1) {
			usegundovalor = 3;
			Debug.Log ("Usuario Segundo Valor:" + usegundovalor);
			cusegundovalor = 1;
			PlayerPrefs.SetInt ("3ishitted", 0);
			esfera3b.SetActive (false);
			esfera3c.SetActive (true);
		}



		if (PlayerPrefs.GetInt ("4ishitted") == 1 && cusegundovalor == 0 && cuprimervalor == 1) {
			usegundovalor = 4;
			Debug.Log ("Usuario Segundo Valor:" + usegundovalor);
			cusegundovalor = 1;
			PlayerPrefs.SetInt ("4ishitted", 0);
			esfera4b.SetActive (false);
			esfera4c.SetActive (true);
		}


		if (PlayerPrefs.GetInt ("5ishitted") == 1 && cusegundovalor == 0 && cuprimervalor == 1) {
			usegundovalor = 5;
			Debug.Log ("Usuario Segundo Valor:" + usegundovalor);
			cusegundovalor = 1;
			PlayerPrefs.SetInt ("5ishitted", 0);
			esfera5b.SetActive (false);
			esfera5c.SetActive (true);
		}

		//Tercer Valor

		if (PlayerPrefs.GetInt ("3ishitted") == 1 && cutercervalor == 0 && cusegundovalor == 1 && cuprimervalor == 1) {
			utercervalor = 3;
			Debug.Log ("Usuario Tercer Valor:" + utercervalor);
			cutercervalor = 1;
			PlayerPrefs.SetInt ("3ishitted", 0);
			esfera3b.SetActive (false);
			esfera3c.SetActive (true);
		}



		if (PlayerPrefs.GetInt ("4ishitted") == 1 && cutercervalor == 0 && cusegundovalor == 1 && cuprimervalor == 1) {
			utercervalor = 4;
			Debug.Log ("Usuario Tercer Valor:" + utercervalor);
			cutercervalor = 1;
			PlayerPrefs.SetInt ("4ishitted", 0);
			esfera4b.SetActive (false);
			esfera4c.SetActive (true);
		}


		if (PlayerPrefs.GetInt ("5ishitted") == 1 && cutercervalor == 0 && cusegundovalor == 1 && cuprimervalor == 1) {
			utercervalor = 5;
			Debug.Log ("Usuario Tercer Valor:" + utercervalor);
			cutercervalor = 1;
			PlayerPrefs.SetInt ("5ishitted", 0);
			esfera5b.SetActive (false);
			esfera5c.SetActive (true);
		}



		// All three slots are filled, so this round ends here.
		if (cutercervalor == 1 && cusegundovalor == 1 && cuprimervalor == 1) {
		
			CompareSequence ();
		}
	}

	void CompareSequence()
	{
		// Any mismatch counts as one error; for example, shown 3,5,4 and entered 3,4,5 costs one
		// life, not two.
		if (uprimervalor != primervalor) {
			error = 1;
		}

		if (usegundovalor != segundovalor) {
			error = 1;
		}

		if (utercervalor != tercervalor) {
			error = 1;
		}

		if (error == 1) {
			Debug.Log ("ERROR1");
			plane.SetActive (true);
			lifes = lifes - 1;
			PlayerPrefs.SetInt ("lifes", lifes);
		}

		if (error != 1) {
			planev.SetActive (true);
			sc = PlayerPrefs.GetInt ("score");
			sc = sc + 1;
			PlayerPrefs.SetInt ("score", sc);
		}



		// The new timings and run counters must be saved before the scene load that follows.
		Accelerate ();

		if (lifes > 0) {
			Application.LoadLevel ("memoryEasy");
		}
		else
		{
			Application.LoadLevel("memorygameover");
		}
	}

	/// <summary>
	/// With acc 0.9, a saved t1 of 2 becomes 1.8 for the next round; t0 stops shrinking once runs
	/// reaches 12.
	/// </summary>
	void Accelerate()
	{
		
		if (runs < 12) {
			x0 = x0 * acc;
		}
		x1 = x1 * acc;
		x2 = x2 * acc;
		x3 = x3 * acc;
		x4 = x4 * acc;
		xf = xf * acc;

		PlayerPrefs.SetFloat ("t0", x0);
		PlayerPrefs.SetFloat ("t1", x1);
		PlayerPrefs.SetFloat ("t2", x2);
		PlayerPrefs.SetFloat ("t3", x3);
		PlayerPrefs.SetFloat ("t4", x4);
		PlayerPrefs.SetFloat ("tf", xf);

		// ph and runs are counted before the schedule below checks runs.
		ph = ph + 1;
		runs = runs + 1;
		PlayerPrefs.SetInt ("possiblehits", ph);
		PlayerPrefs.SetInt ("runs", runs);

		// On easy, acc changes at runs 8, 14 and 21; Start reads the new factor in the next round,
		// so it takes effect from there.
		if (PlayerPrefs.GetInt ("mdifficulty") == 1) 
		{
			if (runs == 8) {
				PlayerPrefs.SetFloat ("acc", 0.9f);
			}
			if (runs == 14) {
				PlayerPrefs.SetFloat ("acc", 0.96f);
			}
			if (runs == 21) {
				PlayerPrefs.SetFloat ("acc", 1f);
			}
		}

	

	}

}
