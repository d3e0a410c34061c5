/*
 * Moves the player's spot between three lanes and ends the round on contact. Each frame it eases
 * toward x -1.5, 0 or 1.5, as chosen by the hitted value from TapDetectionDodgeScript, while
 * keeping its starting height. A collision costs a life and speeds the game up. It then reloads
 * the play scene, or loads game over when no lives remain.
 */
using UnityEngine;

public class SpotMovement : MonoBehaviour
{
    private float posy,forcey,facc;
    int lifes;
    public GameObject plane;
    // Start is called before the first frame update
    void Start()
    {
        posy = this.gameObject.transform.position.y;
    }

    // Update is called once per frame
    void Update()
    {
        lifes = PlayerPrefs.GetInt("lifes");
        if(PlayerPrefs.GetInt("hitted") == 1)
        {
            Vector3 positionToMove = new Vector3(-1.5f,posy,-2.0f);
            // Lerp with 19 times deltaTime covers a fixed share of the remaining gap each frame,
            // about 0.32 at 60 fps, so the spot slows as it nears the lane.
            this.gameObject.transform.position = Vector3.Lerp(this.gameObject.transform.position, positionToMove, 19f*Time.deltaTime);
        }
        if(PlayerPrefs.GetInt("hitted") == 2)
        {
            Vector3 positionToMove = new Vector3(0.0f,posy,-2.0f);
            this.gameObject.transform.position = Vector3.Lerp(this.gameObject.transform.position, positionToMove, 19f*Time.deltaTime);
        }
        if(PlayerPrefs.GetInt("hitted") == 3)
        {
            Vector3 positionToMove = new Vector3(1.5f,posy,-2.0f);
            this.gameObject.transform.position = Vector3.Lerp(this.gameObject.transform.position, positionToMove, 19f*Time.deltaTime);
        }
    }
    private void OnCollisionEnter(Collision col) 
    {
        plane.SetActive(true);
        // lifes holds the value read in the latest Update, not a fresh read.
        lifes = lifes-1;
        PlayerPrefs.SetInt("lifes",lifes);
        if(PlayerPrefs.GetInt("lifes") > 0)
        {
            DodgeCubeScript.getInstance().doAcceleration();
            Application.LoadLevel("dodgeMainGame");
        }
        else
        {
            Application.LoadLevel("gameoverDodge");
        }
    }
}
