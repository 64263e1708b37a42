using UnityEngine;
using UnityEngine.UI;

//ObsInstantiate is used to create new paths for the game 
public class ObsctaclesInstantiate : MonoBehaviour
{

    /// <summary>
    /// Distance from this object to LevelMeterPath; fill is LevelMeter over MaxLevelMeter, so
    /// MaxLevelMeter must be non-zero.
    /// </summary>
    public float LevelMeter;
    public float MaxLevelMeter;
    [SerializeField] private Image Meter;
    [SerializeField] GameObject LevelMeterPath;
    [SerializeField] private GameManager gm;
    [SerializeField] private Player player;
    [SerializeField] private colorManager col;

    [SerializeField] GameObject[] Paths;
    [SerializeField] GameObject LevelChangePath;
    [SerializeField] GameObject TutorialPath;
    [SerializeField] GameObject TutorialPath2;

    [SerializeField] TutorialMAnager tm;

    [SerializeField] int PathCounter;

    [SerializeField] int randompath;

    [SerializeField] Vector3 PathPos;

    [SerializeField] float pathPosZ;

    [SerializeField] private BallParticles bParticles;
    [SerializeField] private Audiomanager AudioM;
    public bool levelChanged;
    public bool path = true;

    //This is used for the level mesh to come as a percentage rather than pure float values
    public float meterAsPercentage
    {
        // Not clamped here, but Image.fillAmount clamps to 0..1, e.g. 150 of 100 shows a full
        // meter.
        get { return LevelMeter / MaxLevelMeter; }
    }

    /// <summary>
    /// Paths are placed every 100 units along z, starting at z 100.
    /// </summary>
    void Start()
    {
        //the paths to be spawned after each other
        pathPosZ = 100;
        PathPos = new Vector3(0, -1, pathPosZ);

        //Path counter for the level change every 3 paths
        PathCounter = 0;

        //This is used for the player script refrence for the level changed boolean
        player = GetComponent<Player>();

        //This is used for the ball particles script refrence for the level changed bool
        bParticles = GetComponent<BallParticles>();

        //This is used for the audiomanager script refrence it is attached to the game manager
        AudioM = GetComponent<Audiomanager>();


    }

    // Update is called once per frame
    void Update()
    {
        //Path true boolean so it runs only at the start of the scene
        if (path == true)
        {
            // Runs once on the first Update to spawn the first path.
            PathInst();

            path = false;
        }

        //This is the level meter that you see at the top of the screen , its getting values from vector3 distances
        PathPos = new Vector3(0, -1, pathPosZ);

        // The meter grows with distance from the last level-change marker, which is moved on each
        // level change.
        LevelMeter = Vector3.Distance(transform.position, LevelMeterPath.transform.position);

        Meter.fillAmount = meterAsPercentage;

        LevelChange();
    }

    //This is used when the ball enters the triggers and satisfies the requirments 
    private void OnTriggerEnter(Collider other)
    {
        //Checks the tag for the level change path gameobject , I used tags cause I had issues with the unity clonning system messing with my scripts
        if (other.gameObject.tag == "LevelChangePath")
        {
            //Calls the level change music via the game manager rather than GameObject.Find
            AudioM.LevelChangeMusic();
            //Debugging position for later
            print(other.transform.position);
            //Changing Int to show on the screen
            player.LevelInt = player.LevelInt + 1;
            //Shut off Scoring for the player
            player.Scoring = false;
            //Change the color to the next color
            col.SendMessage("ChangeColor");
            //Send a message so i can call the correct bool
            levelChanged = true;
            //Particle 
            bParticles.LevelChange = true;
            //Changing the particle systems for ball and Trail collisions
            bParticles.LevelChange = true;
            //Changes the meter Transform position so it can start to measure again 
            LevelMeterPath.transform.position = other.gameObject.transform.position;
            //Speeding up the player to make it look like its passing through
            player.ForwardSpeed = player.LevelChangeSpeed;
            //Calling the next Path now
            PathInst();
            //Vibrations to show that the player will change the play
            Vibrations.Vibrate(250);
        }

        // Every third "PathInst" trigger spawns a LevelChangePath instead of a normal path; the
        // counter runs 0, 1, 2 and then resets.
        if (other.gameObject.tag == "PathInst")
        {

            //Checks for the counter to reach 2
            if (PathCounter == 2)
            {
                //Once we reach two the script will reset and call the Leveled change path
                PathCounter = 0;

                //Lecel Change Path here
                Instantiate(LevelChangePath, PathPos, Quaternion.identity);

                //change the position of the path to come in the front
                pathPosZ = pathPosZ + 100;
            }
            else if (PathCounter < 2)
            {
                //keep counting till you reach two
                PathCounter = PathCounter + 1;

                // Spawns a normal path at the current PathPos, then moves pathPosZ 100 ahead.
                PathInst();
            }
            else
            {

            }

        }


        //This is used for the start path and the tutorial
        if (other.gameObject.tag == "StPathInst")
        {

            // The tutorial runs while "tutorials" is not 1 and is then stored as 1, so it shows
            // only until the first time it has run.
            print("Yes");
            //Tutorial Script call via the TutorialManager
            if (PlayerPrefs.GetInt("tutorials") != 1)
            {
                PlayerPrefs.SetInt("tutorials", 0);
                tm.tutorial = true;
            }
            else
            {

            }

            if (tm.tutorial == true)
            {
                PlayerPrefs.SetInt("tutorials", 1);
            }

            tm.Tutor();

            

            PathInst();
            LevelMeterPath.transform.position = other.gameObject.transform.position;
        }
    }

    //Refrenced via invoke so it can have a delay and make the level change more accurate
    void LevelChange()
    {
        if (levelChanged == true)
        {
            // Called every frame while levelChanged is true, so several Invokes are queued; the
            // first one to run clears the flag about 1.5 s later.
            Invoke("LevelChangedBool", 1.5f);
        }

    }

    //Path inst function to keep the path coming as the ball moves forward
    void PathInst()
    {
        //Select a randomm path from the array in the unity game manager
        randompath = Random.Range(1, Paths.Length);
        // Starts at index 1, so Paths[0] is never spawned and Paths needs at least two entries.
        Instantiate(Paths[randompath], PathPos, Quaternion.identity);
        //change the position of the path to come in the front
        pathPosZ = pathPosZ + 100;
    }
    
    //Refrence for the level change bool changed using invoke
    void LevelChangedBool()
    {
        levelChanged = false;
    }
}
