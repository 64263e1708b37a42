/*
 * Drives the menu and in-game buttons from a few flags. Awake sets MainMenu, so Start shows the
 * menu, logo and start button; StartButton, or the S key, clears MainMenu and raises GameStart.
 * While MainMenu is false, each Update calls StartVariables, which hides the logo and the start,
 * pause and play buttons, then turns the pause or play button back on according to PauseUI, so
 * that flag, not the direct SetActive calls, decides what stays visible. The pause and play
 * buttons toggle PauseUI and freeze or resume time through Time.timeScale.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIManager : MonoBehaviour
{
    Player player;
    Ads ads;
    [SerializeField] GameObject GamelogoUI;
    [SerializeField] GameObject StartButtonUI;
    [SerializeField] GameObject MenuUI;
    [SerializeField] GameObject GameMenuUI;
    [SerializeField] GameObject PauseButtonUI;
    [SerializeField] GameObject PlayButtonUI;

    /// <summary>
    /// Set by StartButton and cleared by StartVariables after one use.
    /// </summary>
    public bool GameStart = false;
    [SerializeField] bool MainMenu = false;
    bool Gamesstaart = false;
    bool PauseUI = false;
    private void Awake()
    {
        MainMenu = true;
    }
    void Start()
    {
        ads = FindObjectOfType<Ads>();
        player = FindObjectOfType<Player>();
        GameMenuUI.SetActive(false);
        if (MainMenu)
        {
            MenuUI.SetActive(true);
            GamelogoUI.SetActive(true);
            StartButtonUI.SetActive(true);
            if (PauseButtonUI != null)
            {
                PauseButtonUI.SetActive(false);
            }
            
        }
        else if (MainMenu == false)
        {
            MenuUI.SetActive(false);
            MainMenu = true;
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            PauseButton();
        }
        StartVariables();
        if (MainMenu)
        {
            GameMenuUI.SetActive(false);
        }
        else
        {
            MenuUI.SetActive(false);
            GameMenuUI.SetActive(true);
        }

        if (Input.GetKeyDown(KeyCode.S))
        {
            StartButton();
        }
    }
    void StartVariables()
    {
        if ( MainMenu == false)
        {
            GamelogoUI.SetActive(false);
            StartButtonUI.SetActive(false);
            PauseButtonUI.SetActive(false);
            PlayButtonUI.SetActive(false);
            // One-shot signal: on the first frame after StartButton, MainMenu is false, so
            // StartTranslate becomes true and the pause button is shown; GameStart is then
            // cleared.
            if (GameStart)
            {
                player.StartTranslate = !MainMenu;
                PauseUI = true;
                GameStart = false;
            }
            if (PauseUI)
            {
                PauseButtonUI.SetActive(true);
            }
            else if(GameStart == false)
            {
                PlayButtonUI.SetActive(true);
            }
        }
       

    }
    public void StartButton()
    {
        MainMenu = false;
        GameStart = true;
        Time.timeScale = 1;

    }

    public void PauseButton()
    {
        PlayButtonUI.SetActive(true);
        PauseUI = false;
        PauseButtonUI.SetActive(false);
        // A timeScale of zero halts physics and scaled deltaTime while Update keeps running, so
        // Space and S still respond.
        Time.timeScale = 0;
        print("ASASas");

    }

    public void PlayButton()
    {
        PauseUI = true;
        PlayButtonUI.SetActive(false);

        PauseButtonUI.SetActive(true);
        Time.timeScale = 1;

    }
    public void MenuButton()
    {
        // Loads build index 1; Time.timeScale is global and keeps its value across the load, so it is set back.
        Time.timeScale = 1;
        SceneManager.LoadScene(1);
    }
}
