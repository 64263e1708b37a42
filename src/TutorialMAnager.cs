/*
 * Runs a two-step tutorial overlay, touch first and then gem, and keeps its on/off choice in
 * PlayerPrefs under "tutorial" as 1 or 0. Each frame Update stores the tutorial flag, derives
 * ShowTutorial from it and, once Tutor has been called, holds the player still and shows the
 * overlay for the current step. GemTutorialLoad moves on to the gem step, and CloseTutorial ends
 * the tutorial, frees the player and turns the flag off.
 */
using UnityEngine;

public class TutorialMAnager : MonoBehaviour {

    [SerializeField] private GameManager gm;
    [SerializeField] private GameObject TouchTutorial;
    [SerializeField] private GameObject GemTutorial;
    public bool ShowTutorial;
    [SerializeField ]private Player ply;
    private bool GemTuto = false;
    public bool tutorial;
    private bool touchTuto = true;
    private bool tutorialOver = false;
    private bool PlayerCall = false;
    private bool tuitorialOn = false;
    // Use this for initialization
    void Start () {
        GemTutorial.SetActive(false);
        TouchTutorial.SetActive(false);
        if (PlayerPrefs.HasKey("tutorial"))
        {
            // The inspector value of tutorial is replaced only when a stored key exists.
            tutorial = PlayerPrefs.GetInt("tutorial") == 1;
        }
        PlayerPrefs.HasKey("Checked");
        
       
    }

    // Update is called once per frame
    void Update()
    {
        // R turns the tutorial on, and the flag is stored a few lines below in the same frame.
        if (Input.GetKeyDown(KeyCode.R))
        {
            tutorial = true;
        }
        if(tutorial == true)
        {
            PlayerPrefs.SetInt("tutorial", 1);
        }
        else if(tutorial == false)
        {
            PlayerPrefs.SetInt("tutorial", 0);
        }
        // The key was written just above, so ShowTutorial always matches tutorial within the same
        // frame.
        if (PlayerPrefs.GetInt("tutorial") == 1)
        {
            ShowTutorial = true;
            tutorialOver = false;
        }
        if (PlayerPrefs.GetInt("tutorial") == 0)
        {
            ShowTutorial = false;
        tutorialOver = true;
        }
        if (PlayerCall == true)
        {
            if (ShowTutorial == true)
            {
                // Until GemTutorialLoad has run, the touch step is forced.
                if (GemTuto == false)
                {
                    touchTuto = true;
                }
                // Movement is stopped on every frame the tutorial shows, so it stays stopped until
                // CloseTutorial sets StartTranslate back to true.
                ply.StartTranslate = false;
                if (touchTuto == true)
                {
                    TouchTutorial.SetActive(true);
                    GemTutorial.SetActive(false);

                }
                else if (touchTuto == false)
                {
                    TouchTutorial.SetActive(false);
                    if (GemTuto == true && tutorialOver == false && ShowTutorial == true && PlayerCall == true)
                    {
                        GemTutorial.SetActive(true);
                    }

                }


            }
            else if (ShowTutorial == false)
            {

                TouchTutorial.SetActive(false);
                GemTutorial.SetActive(false);
            }
        }

        else
        {

        }

    }
    public void GemTutorialLoad()
    {
        GemTuto = true;
        touchTuto = false;
    }
    public void Tutor()
    {
        PlayerCall = true;

    }
    public void CloseTutorial()
    {
        GemTutorial.SetActive(false);
        PlayerCall = false;
        GemTuto = false;
        touchTuto = true;
        // Turning tutorial off makes the next Update store 0, so later runs skip the overlays.
        ply.StartTranslate = true;
        tutorial = false;
    }
}
