using UnityEngine;

/// <summary>
/// Shows the Memory instructions on one screen; a tap marks them as seen and opens the Memory menu.
/// </summary>
public class MemoryInstScript : MonoBehaviour {

	public GameObject enScreen1;
	public GameObject esScreen1;

	// Use this for initialization
	void Start () {

		// Stays 1 until the tap sets it back to 0 on the way to the menu.
		PlayerPrefs.SetInt("gameisrunning", 1);

		if (PlayerPrefs.GetInt("lang") == 0)
		{
			enScreen1.SetActive(true);
		}

		if (PlayerPrefs.GetInt("lang") == 1)
		{
			esScreen1.SetActive(true);
		}

	}

	// Update is called once per frame
	void Update () {

		if((Input.touchCount>0 && Input.GetTouch(0).phase==TouchPhase.Began) || Input.GetMouseButtonDown(0)){
			PlayerPrefs.SetInt("gameisrunning", 0);
			// Records that the instructions have been seen.
			PlayerPrefs.SetInt("memoryInstRun", 1);
			Application.LoadLevel("menuMemory");
		}

	}
}
