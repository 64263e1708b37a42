using UnityEngine;
public class Player : MonoBehaviour
{
    [SerializeField] private Ads ads;
    [SerializeField] private bool test;
    [SerializeField] private GameManager gm;
    [SerializeField] private Compliments compli;//Script for funny comments 


    [Header("UI")]
    [SerializeField] UnityEngine.UI.Text lifeUI;
    [SerializeField] GameObject RewardUI;
    [SerializeField] GameObject OutofLifesUI;
    [SerializeField] UnityEngine.UI.Text ScoreFx;
    [SerializeField] UnityEngine.UI.Text LevelNumber;
    [SerializeField] UnityEngine.UI.Text NextLevelNumber;


    [SerializeField] private GameObject CheckPoint;//Checkpoint for Player to return after the stage ends
    [SerializeField] private bool Killed;
    [SerializeField] private GameObject PathDestroy;
    [SerializeField] private bool Rewarded;
    [SerializeField] private GemsUI gemui;//Spinning Gem script in UI for coin animation
    [SerializeField] private Gems gem;//Single gem in the level
    public int Coins;
    [SerializeField] private bool Coined;
    public float LevelChangeSpeed;
    public int LevelInt;//Level the player is on 
    [SerializeField] private float Levelspeed;//Level speed of the stage

    [Header("game Objects")]
    [SerializeField] private GameManager gameManager;//Main game Manager
    [SerializeField] private BallParticles bParticle;//Ball Particles to turn on or Off/ Also important between player script
    [SerializeField] private Audiomanager audioM;// Audio manager

    public float Score;

    [Header("Speed OF Ball")]

    [SerializeField] public bool GameSytart;
    public float ForwardSpeed;
    public bool StartTranslate;
    [SerializeField] private float moveSpeed;//Main Lerp movement speed for player left or right

    [SerializeField] private float BallSpeed;

    private float posX;
    private float maxXpos;
    private Vector3 pos;
    [SerializeField] GameObject PlayerMeshes;
    public int Life = 1;
    public Collider cl;
    public bool Scoring = true;


    // Use this for initialization
    void Start()
    {

        FindGameObjects();

        StartBooleans();

        StartVariables();

        RewardUI.SetActive(false);
        OutofLifesUI.SetActive(false);
        RequestAds();
    }
    void StartVariables()
    {
        ForwardSpeed = 13;
        posX = transform.position.x;

        BallSpeed = ForwardSpeed;
        CheckPoint.transform.position = transform.position;
    }
    void StartBooleans()
    {
        Life = 1;
        LevelInt = 1;
        StartTranslate = false;
        Killed = false;
        Coined = false;
        Rewarded = false;
    }
    void FindGameObjects()
    {
        gameManager = FindObjectOfType<GameManager>();
        cl = GetComponent<BoxCollider>();

        bParticle = FindObjectOfType<BallParticles>();
        audioM = GetComponent<Audiomanager>();
    }
    private void RequestAds()
    {

        ads.RequestBanner();
        ads.RequestInterstitial();

    }
    private void FixedUpdate()
    {
        ScoreManager();//Managing the score
    }
    // Update is called once per frame
    void Update()
    {
        MoveForward();
        MovingLeftorRight();
        int nextLevel = LevelInt + 1;
        LevelSpeeds();

        LevelNumber.text = LevelInt.ToString();
        NextLevelNumber.text = nextLevel.ToString();

        if (Life <= 0)
        {
            cl.enabled = false;
            PlayerMeshes.SetActive(false);
        }
        else if (Life >= 1)
        {
            cl.enabled = true;
            PlayerMeshes.SetActive(true);
        }

    }
    private void LevelSpeeds()
    {
        if (LevelInt < 2)
        {
            BallSpeed = 15f;
        }
        if (LevelInt >= 2 && LevelInt <= 3)
        {
            BallSpeed = 16f;
        }
        if (LevelInt >= 3 && LevelInt <= 5)
        {
            BallSpeed = 18f;
        }
        if (LevelInt >= 5 && LevelInt <= 8)
        {
            BallSpeed = 19f;
        }
        if (LevelInt >= 10)
        {
            BallSpeed = 21f;
        }
        if (LevelInt >= 12)
        {
            BallSpeed = 23f;
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "EndTutorial")
        {
            gameManager.SendMessage("TutorialOver");
        }

        else if (other.gameObject.tag == "obstacles" || other.gameObject.tag == "Spike Obstacles")
        {
            if (bParticle.CollectedCoins >= 5)
            {
                compli.StartCompliment();
                bParticle.DestroyObs = true;
                Destroy(other.gameObject);
#if UNITY_ANDROID
                Vibrations.Vibrate(200);
#endif
            }


            else if (bParticle.CollectedCoins < 5)
            {
                audioM.DeadMusic();
                HealthManager();

#if UNITY_ANDROID
                Vibrations.Vibrate(150);
#endif
            }
        }
        if (other.gameObject.tag == "Coins")
        {
            gem = other.gameObject.GetComponent<Gems>();
            gem.UnCoin();
            compli.StartCompliment();
            Coined = true;
            if (Coined == true)
            {
                gemui.TotalGems = gemui.TotalGems + 1;
                Destroy(other.gameObject);
                if (bParticle.CollectedCoins >= 5)
                {
                    audioM.fifthCoinMusic();

#if UNITY_ANDROID
                    Vibrations.Vibrate(150);
#endif
                }
#if UNITY_ANDROID
                Vibrations.Vibrate(100);
#endif
                
                audioM.PickupMusic();

                bParticle.CollectedCoins = bParticle.CollectedCoins + 1;

                Coins = Coins + 1;
                Score = Score + 3f;
                Coined = false;
            }
        }
        else if (other.gameObject.tag == "UnCoin")
        {
            gem = other.gameObject.GetComponentInParent<Gems>();
            gem.Coin();
            Destroy(other.gameObject);
            bParticle.CollectedCoins = 0;
            compli.MissedCompliment();

        }
        if (other.gameObject.tag == "CheckPoint")
        {
            CheckPoint.transform.position = other.gameObject.transform.position;
        }
        if (other.gameObject.tag == "LevelPathEnd")
        {
            ForwardSpeed = BallSpeed;
            bParticle.LevelChange = false;
            Scoring = true;
        }
    }
    void HealthManager()
    {
        Killed = true;
        if (Killed == true)
        {
            Life = Life - 1;
            Killed = false;
            bParticle.Dead = true;
        }

        if (Life <= 0)
        {
            
            StartTranslate = false;

            ads.ShowInterstitial();
            if (Rewarded == false)
            {
                if ((Application.internetReachability == NetworkReachability.NotReachable))
                {
                    Invoke("LifeReward", 0.5f);
                }
                else
                {
                    
                    Invoke("LifeReward", 0.5f);

                }
            }
            else
            {
                Invoke("GameOver", 0.5f);
            }
            cl.enabled = false;
        }
    }
    void GameOver()
    {
        OutofLifesUI.SetActive(true);
    }
    void LifeReward()
    {

        RewardUI.SetActive(true);
    }
    void MovingLeftorRight()
    {
        maxXpos = Mathf.Clamp(posX, -1f, 1f);
        pos = new Vector3(maxXpos, transform.position.y, transform.position.z);
        transform.position = Vector3.Lerp(transform.position, pos, Time.deltaTime * moveSpeed);
        if (Input.GetKeyDown(KeyCode.A))
        {
            posX = posX - 1;
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            posX = posX + 1;
        }
    }
    void MoveForward()
    {
        if (StartTranslate == true)
        {
            transform.Translate(Vector3.forward * ForwardSpeed * Time.deltaTime);
        }
    }
    public void ScoreManager()
    {
        if (StartTranslate == true)
        {

            if (Scoring == true)
            {
                Score = Score + 0.3f * Time.deltaTime;

            }
            else
            {
                Score = Score;
            }

            ScoreFx.text = Score.ToString("0");
        }

    }
    public void onRightClick()
    {
        posX = posX + 1;
    }
    public void onLeftClick()
    {
        posX = posX - 1;
    }

    public void RewardButton()
    {
        transform.position = CheckPoint.transform.position;
        if (!cl.enabled)
        {
            cl.enabled = true;
        }

    }
    public void GenerateLife()
    {
        Life = Life + 1;
        
            if (Life > 0)
            {
                RewardUI.SetActive(false);
                StartTranslate = true;
                Rewarded = true;
            }
               

        
    }

    public void FirstLevel()
    {
        Application.LoadLevel(0);
    }

}
