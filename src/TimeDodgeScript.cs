/*
 * Runs the play scene. It marks the game as running, shows one icon per remaining life and spawns
 * falling cubes on a random timer. The timer counts down only while enableSpawn is 1. When it
 * expires, a new delay is drawn from the stored ti to tf range. One cube goes in a random one of
 * three lanes, a second goes in another lane half the time, and a tap area is placed below the
 * first. Spawning then sets enableSpawn to 0, so the next countdown waits until a cube falls out.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeDodgeScript : MonoBehaviour
{

    float tiempodeaparicion;
    float posx,posy,runs,ti,tf; 
    int lifes,area,area2,goingtospawn;
    public GameObject dodgecube,tapAreaObject;
    Vector3 position,position2;
    public GameObject v1,v2,v3;
    Vector3 tapPosition;
    // Start is called before the first frame update
    void Start()
    {
        // A flag of 1 hides the banner in AdsScript and makes AudioMenu destroy its object.
        PlayerPrefs.SetInt("gameisrunning",1);
        lifes = PlayerPrefs.GetInt("lifes");
        // Lives map to icons: 3 shows all, 2 hides v3, 1 keeps only v1, and 0 or below hides all.
        // A value above 3 leaves the icons unchanged.
        if(lifes == 3)
        {
            v3.SetActive(true);
            v2.SetActive(true);
            v1.SetActive(true);
        }
        if(lifes == 2)
        {
            v3.SetActive(false);
            v2.SetActive(true);
            v1.SetActive(true);
        }
        if(lifes == 1)
        {
            v3.SetActive(false);
            v2.SetActive(false);
            v1.SetActive(true);
        }
        if(lifes <= 0)
        {
            v3.SetActive(false);
            v2.SetActive(false);
            v1.SetActive(false);
        }
        PlayerPrefs.SetInt("enableSpawn",1);
        PlayerPrefs.SetInt("HitDetectionEnabled",1);
        ti = PlayerPrefs.GetFloat("ti");
        tf = PlayerPrefs.GetFloat("tf");
        SetRandomTime();
    }
    void SetRandomTime()
    {
        // Float Random.Range includes both ends, for example 1.5 to 3.0 on a fresh run. Update
        // rereads ti and tf each frame, so a speed-up affects the next draw.
        tiempodeaparicion = Random.Range(ti,tf);
    }
    // Update is called once per frame
    void Update()
    {
        ti = PlayerPrefs.GetFloat("ti");
        tf = PlayerPrefs.GetFloat("tf");
        lifes = PlayerPrefs.GetInt("lifes");
        if(lifes == 3)
        {
            v3.SetActive(true);
            v2.SetActive(true);
            v1.SetActive(true);
        }
        if(lifes == 2)
        {
            v3.SetActive(false);
            v2.SetActive(true);
            v1.SetActive(true);
        }
        if(lifes == 1)
        {
            v3.SetActive(false);
            v2.SetActive(false);
            v1.SetActive(true);
        }
        if(lifes <= 0)
        {
            v3.SetActive(false);
            v2.SetActive(false);
            v1.SetActive(false);
        }
        if(PlayerPrefs.GetInt("enableSpawn") == 1)
        {
            tiempodeaparicion-=Time.deltaTime;
        }
        if(tiempodeaparicion<0f)
        {
            SetRandomTime();
            InitiateEnemy();
            runs++;
        }
    }

    void InitiateEnemy()
    {
        SetRandomPosition();
        SetRandomPosition2();
        IsAnotherToSpawn();
        SpawnEnemy();
        SpawnTapArea();
    }
    void IsAnotherToSpawn()
    {
        // Integer Random.Range excludes the upper bound, so this gives 0 or 1, each about half the
        // time.
        goingtospawn = Random.Range(0,2);
    }
    void SetRandomPosition()
    {
        // Gives 1, 2 or 3, which map to x of -1.8, 0 and 1.8 at height 6.1.
        area = Random.Range(1,4);
        if(area == 1)
        {
            posx=-1.8f;
        }
        if(area == 2)
        {
            posx=0.0f;
        }      
        if(area == 3)
        {
            posx=1.8f;
        }
        posy = 6.1f;
        position = new Vector3(posx,posy,-2.0f);
    }
    void SetRandomPosition2()
    {
        area2 = Random.Range(1,4);
        if(area2 != area)
        {
            if(area2 == 1)
            {
                posx=-1.8f;
            }
            if(area2 == 2)
            {
                posx=0.0f;
            } 
            if(area2 == 3)
            {
                posx=1.8f;
            }
        }else
        {
            // Redraws recursively until the lane differs from the first one. With three lanes,
            // each try succeeds with chance 2/3.
            SetRandomPosition2();
        }
        posy = 6.1f;
        position2 = new Vector3(posx,posy,-2.0f);
    }
    void SpawnEnemy()
    {
        Instantiate(dodgecube, position, Quaternion.identity);
        if(goingtospawn == 1)
        {
            Instantiate(dodgecube, position2, Quaternion.identity);
        }
        // DodgeCubeScript sets this back to 1 when a cube drops below its floor.
        PlayerPrefs.SetInt("enableSpawn",0);
    }
    void SpawnTapArea()
    {
        // The tap area goes 1 unit below the first cube only, never the second.
        tapPosition = new Vector3(position.x, position.y-1.0f,-2.0f );
        Instantiate(tapAreaObject, tapPosition, Quaternion.identity);
    }
}
