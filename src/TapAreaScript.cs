using UnityEngine;

/// <summary>
/// A tap region that follows the live block, sitting 0.8 to 1.2 units below it.
/// </summary>
public class TapAreaScript : MonoBehaviour
{
    GameObject DodgeCube;
    Vector3 positionToMove;
    private float posy,random;
    // Start is called before the first frame update
    void Start()
    {  
        // Looks up the block by its clone name, so only the first match is followed when two
        // blocks spawn.
        DodgeCube = GameObject.Find("Cube(Clone)");
        random = Random.Range(0.8f,1.2f);
    }
    // Update is called once per frame
    void FixedUpdate()
    {  
        posy = DodgeCube.transform.position.y-random;
        positionToMove = new Vector3(0.0f,posy,-2.0f);
        // A factor of 10 is clamped to 1 by Lerp, so the region snaps straight to its target.
        this.gameObject.transform.position = Vector3.Lerp(this.gameObject.transform.position, positionToMove, 10f);
        if(this.gameObject.transform.position.y < -3)
        {
            Destroy(this.gameObject);
        }
    }
}
