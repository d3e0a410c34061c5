/*
 * Game-over screen for the memory game. Start runs once: it counts the play, reads the last
 * round's score from PlayerPrefs and raises the record for the current difficulty when it is
 * beaten. Update then writes the score and the record to the two UI labels every frame, in English
 * or Spanish. The two public methods are button targets: one returns to the menu, the other resets
 * the round's PlayerPrefs keys and reloads the scene for the stored difficulty. All state passes
 * through PlayerPrefs keys shared with the game scenes.
 */
using UnityEngine;
using UnityEngine.UI;

public class MemoryGameOverScript : MonoBehaviour {

	private int sc;
	private int mx;

	public Text scoretext;
	private Text sctxt;
	public Text maxscoretext;
	private Text mxsctxt;
	// Use this for initialization
	void Start () { //Menú de Game Over
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so the first game over stores 1.
		int plays = PlayerPrefs.GetInt("MemoryPlays");
		plays++;
		PlayerPrefs.SetInt ("MemoryPlays", plays);
		
		PlayerPrefs.SetInt ("recordIsUpdated", 0);
		PlayerPrefs.SetInt ("gameisrunning", 0);
		sc = PlayerPrefs.GetInt ("score");
		
		// mdifficulty chooses which record key is compared: 1, 2 and 3 map to easy, normal and
		// hard, and any other value leaves mx at 0. For example, a stored record of 40 and a score
		// of 55 make both the stored and the shown record 55. A score equal to the record leaves
		// the record unchanged, because the comparison is strict.
		if (PlayerPrefs.GetInt ("mdifficulty") == 1) { // Poner el mx(max score)
			mx = PlayerPrefs.GetInt ("mmaxscoreeasy");
			if(mx<sc){
				PlayerPrefs.SetInt ("mmaxscoreeasy", sc);
				mx = PlayerPrefs.GetInt ("mmaxscoreeasy");
				PlayerPrefs.SetInt ("recordIsUpdated", 1);
			}
			else{
				PlayerPrefs.SetInt ("recordIsUpdated", 1);
			}
		}
		if (PlayerPrefs.GetInt ("mdifficulty") == 2) {
			mx = PlayerPrefs.GetInt ("mmaxscorenormal");
			if(mx<sc){
				PlayerPrefs.SetInt ("mmaxscorenormal", sc);
				mx = PlayerPrefs.GetInt ("mmaxscorenormal");
				PlayerPrefs.SetInt ("recordIsUpdated", 1);
			}
			else{
				PlayerPrefs.SetInt ("recordIsUpdated", 1);
			}
		}
		if (PlayerPrefs.GetInt ("mdifficulty") == 3) {
			mx = PlayerPrefs.GetInt ("mmaxscorehard");
			if(mx<sc){
				PlayerPrefs.SetInt ("mmaxscorehard", sc);
				mx = PlayerPrefs.GetInt ("mmaxscorehard");
				PlayerPrefs.SetInt ("recordIsUpdated", 1);
			}
			else{
				PlayerPrefs.SetInt ("recordIsUpdated", 1);
			}
		}
	}
	
	// Update is called once per frame
	void Update () { // Actualizar y actualizar variables de la interfaz de Game Over
		// The label is rebuilt every frame from sc, so a change of lang shows at once. lang 0
		// gives English and 1 gives Spanish; any other value leaves the text as set in the scene.
		sctxt = scoretext.GetComponent<Text> ();
		if (PlayerPrefs.GetInt("lang")==0){
			sctxt.text = "SCORE: "+ sc.ToString();
		}
		if (PlayerPrefs.GetInt("lang")==1){
			sctxt.text = "PUNTOS: "+ sc.ToString();
		}
		
		// The label prefix follows the same difficulty codes as Start, while mx itself was fixed
		// there.
		if (PlayerPrefs.GetInt ("mdifficulty") == 1) {
			mxsctxt = maxscoretext.GetComponent<Text>();
			if (PlayerPrefs.GetInt("lang")==0){
				mxsctxt.text = "EASY RECORD: "+ mx.ToString();
			}
			if (PlayerPrefs.GetInt("lang")==1){
				mxsctxt.text = "RÉCORD FÁCIL: "+ mx.ToString();
			}
		}
		
		if (PlayerPrefs.GetInt ("mdifficulty") == 2) {
			mxsctxt = maxscoretext.GetComponent<Text>();
			if (PlayerPrefs.GetInt("lang")==0){
				mxsctxt.text = "NORMAL RECORD: "+ mx.ToString();
			}
			if (PlayerPrefs.GetInt("lang")==1){
				mxsctxt.text = "RÉCORD NORMAL: "+ mx.ToString();
			}
		}
	
		if (PlayerPrefs.GetInt ("mdifficulty") == 3) {
			mxsctxt = maxscoretext.GetComponent<Text>();
			if (PlayerPrefs.GetInt("lang")==0){
				mxsctxt.text = "HARD RECORD: "+ mx.ToString();
			}
			if (PlayerPrefs.GetInt("lang")==1){
				mxsctxt.text = "RÉCORD BRUTAL: "+ mx.ToString();
			}
		}
	}
	
	/// <summary>
	/// Button target that loads the scene named menu.
	/// </summary>
	public void LaunchMainMenu() {
		Application.LoadLevel ("menu");
	}
	
	public void restart() { //Lanzar juego nuevo
		
		// Every branch writes the same timing, acc, counter and life values; only the scene loaded
		// differs. mdifficulty is written back with the value just tested, so none of the later
		// checks match.
		if (PlayerPrefs.GetInt ("mdifficulty") == 1) {
			PlayerPrefs.SetFloat ("t0", 1f);
			PlayerPrefs.SetFloat ("t1", 3.5f);
			PlayerPrefs.SetFloat ("t2", 5.5f);
			PlayerPrefs.SetFloat ("t3", 7.5f);
			PlayerPrefs.SetFloat ("t4", 9.5f);
			PlayerPrefs.SetFloat ("tf", 11.5f);
			PlayerPrefs.SetFloat ("acc", 0.85f);	
			PlayerPrefs.SetInt ("score", 0);
			PlayerPrefs.SetInt ("correcthits", 0);
			PlayerPrefs.SetInt ("possiblehits", 0);
			PlayerPrefs.SetInt ("runs", 0);
			PlayerPrefs.SetInt ("lifes", 3);
			PlayerPrefs.SetInt ("mdifficulty", 1);
			Application.LoadLevel ("memoryEasy");
		}
		if (PlayerPrefs.GetInt ("mdifficulty") == 2) {
			PlayerPrefs.SetFloat ("t0", 1f);
			PlayerPrefs.SetFloat ("t1", 3.5f);
			PlayerPrefs.SetFloat ("t2", 5.5f);
			PlayerPrefs.SetFloat ("t3", 7.5f);
			PlayerPrefs.SetFloat ("t4", 9.5f);
			PlayerPrefs.SetFloat ("tf", 11.5f);
			PlayerPrefs.SetFloat ("acc", 0.85f);
			PlayerPrefs.SetInt ("score", 0);
			PlayerPrefs.SetInt ("correcthits", 0);
			PlayerPrefs.SetInt ("possiblehits", 0);
			PlayerPrefs.SetInt ("runs", 0);
			PlayerPrefs.SetInt ("lifes", 3);
			PlayerPrefs.SetInt ("mdifficulty", 2);
			Application.LoadLevel ("memoryNormal");
		}
		
		if (PlayerPrefs.GetInt ("mdifficulty") == 3) {
			PlayerPrefs.SetFloat ("t0", 1f);
			PlayerPrefs.SetFloat ("t1", 3.5f);
			PlayerPrefs.SetFloat ("t2", 5.5f);
			PlayerPrefs.SetFloat ("t3", 7.5f);
			PlayerPrefs.SetFloat ("t4", 9.5f);
			PlayerPrefs.SetFloat ("tf", 11.5f);
			PlayerPrefs.SetFloat ("acc", 0.85f);
			PlayerPrefs.SetInt ("score", 0);
			PlayerPrefs.SetInt ("correcthits", 0);
			PlayerPrefs.SetInt ("possiblehits", 0);
			PlayerPrefs.SetInt ("runs", 0);
			PlayerPrefs.SetInt ("lifes", 3);
			PlayerPrefs.SetInt ("mdifficulty", 3);
			Application.LoadLevel ("memoryHard");
		}
	}
}
