/*
 * Runs the settings panel: it slides the panel between offpos and onpos, and keeps the music,
 * sound-effect and vibration switches in PlayerPrefs, where 0 means on and 1 means off. Start
 * reads the stored values into the flags, the buttons flip a flag and store it, and Update redraws
 * the matching on/off icons each frame from the flags. The tutorial switch lives on the
 * TutorialMAnager and is only shown and flipped here, and the panel images take their colour from
 * the Obs material.
 */
using UnityEngine;
using UnityEngine.Rendering;
public class SettingsUI : MonoBehaviour {
    [SerializeField] private GameObject MenuUI;
    [SerializeField] private GameObject settingsUI;

    [SerializeField] private Vector3 offpos;
    [SerializeField] private Vector3 onpos;

    [SerializeField] private bool MusicOn = true;
    [SerializeField] private bool Sfxon = true;
    [SerializeField] private bool VibrateOn = true;

    [SerializeField] private GameObject VibrationOn;
    [SerializeField] private GameObject VibrationOff;

    [SerializeField] private GameObject MusicOnUI;
    [SerializeField] private GameObject MusicOffUI;

    [SerializeField] private GameObject SfxOnUI;
    [SerializeField] private GameObject SfxOffUI;

    [SerializeField] private GameObject TutorialOnUI;
    [SerializeField] private GameObject TutorialOffUI;
    [SerializeField] GameObject ThemeSound;
    [SerializeField] Material Obs;

    [SerializeField] UnityEngine.UI.Image[] UIImages;

    [SerializeField] TutorialMAnager tm;
	// Use this for initialization
	void Start () {
        // The panel begins at offpos, the hidden position that ExitButton also returns it to.
        transform.localPosition = offpos;

        // A missing key reads as 0, so on a first run music, effects and vibration all start on.
        if (PlayerPrefs.GetInt("Musicon") == 0)
        {
            MusicOn = true;
            ThemeSound.SetActive(true);
        }
        else
        {
            MusicOn = false;
        }
        if (PlayerPrefs.GetInt("Sfxon", 0) == 0)
        {
            Sfxon = true;
        }
        else
        {
            Sfxon = false;
        }

        if (PlayerPrefs.GetInt("Vibrateon") == 0)
        {
            VibrateOn = true;
        }
        else
        {
            VibrateOn = false;
        }
        
	}
	
	// Update is called once per frame
	void Update () {
        // Besides redrawing the icons, each enabled switch writes 0 again every frame; the value 1
        // for off is written only by the buttons.
        if (Sfxon == true)
        {
            SfxOnUI.SetActive(true);
            SfxOffUI.SetActive(false);
            PlayerPrefs.SetInt("Sfxon", 0);
        }
        else if (Sfxon == false)
        {
            SfxOffUI.SetActive(true);
            SfxOnUI.SetActive(false);
        }
        //Vibration
        if (VibrateOn == true)
        {
            VibrationOff.SetActive(false);
            VibrationOn.SetActive(true);
            PlayerPrefs.SetInt("Vibrateon", 0);
        }
        else
        {
            VibrationOff.SetActive(true);
            VibrationOn.SetActive(false);
        }

        //MusicOn

        if (MusicOn == true)
        {
            MusicOnUI.SetActive(true);
            MusicOffUI.SetActive(false);
            // Music on or off is applied by turning the ThemeSound object itself on or off.
            ThemeSound.SetActive(true);
            PlayerPrefs.SetInt("Musicon", 0);
        }
        else
        {
            ThemeSound.SetActive(false);
            MusicOnUI.SetActive(false);
            MusicOffUI.SetActive(true);
        }

        //Tutorial

        if (tm.tutorial == true)
        {
            // The tutorial flag belongs to TutorialMAnager, which stores it; this block only
            // mirrors it in the icons.
            TutorialOnUI.SetActive(true);
            TutorialOffUI.SetActive(false);
        }
        else
        {
            TutorialOnUI.SetActive(false);
            TutorialOffUI.SetActive(true);
        }

        //ColorManagement


        for (int i = 0; i < UIImages.Length; i++)
        {
            // Copies the material's RGB into each image with alpha forced to 1, so a colour of
            // (0.2, 0.5, 0.8, 0.3) gives images (0.2, 0.5, 0.8, 1).
            UIImages[i].color = new Vector4(Obs.color.r,Obs.color.g,Obs.color.b,1);
        }
    }

    public void SettingsButton()
    {
        MenuUI.SetActive(false);
        // Hides the menu and moves the panel into view; ExitButton reverses both steps.
        settingsUI.GetComponent<RectTransform>().localPosition = onpos;

    }
    public void ExitButton()
    {
        settingsUI.transform.localPosition = offpos;
        MenuUI.SetActive(true);

    }
    /// <summary>
    /// Each toggle flips its flag and stores it right away; the next Update then swaps the icons to
    /// match.
    /// </summary>
    public void MusicButton()
    {
        if (MusicOn == true)
        {
            MusicOn = false;
            PlayerPrefs.SetInt("Musicon", 1);
        }
        else if (MusicOn == false)
         {
            MusicOn = true;
            PlayerPrefs.SetInt("Musicon", 0);
        }
    }
    public void SfxButton()
    {
        if(Sfxon==true)
        {
            Sfxon = false;
            PlayerPrefs.SetInt("Sfxon", 1);
        }
        else if(Sfxon == false)
        {
            Sfxon = true;
            PlayerPrefs.SetInt("Sfxon", 0);
        }

    }
    public void VibrationButton()
    {
        if (VibrateOn == true)
        {
            VibrateOn = false;
            PlayerPrefs.SetInt("Vibrateon", 1);
        }
        else
        {
            VibrateOn = true;
            PlayerPrefs.SetInt("Vibrateon", 0);
        }
    }
    /// <summary>
    /// TutorialMAnager writes the new value to PlayerPrefs in its own Update.
    /// </summary>
    public void TutorialButton()
    {
        if (tm.tutorial == true)
        {
            tm.tutorial = false;
        }
        else
        {
            tm.tutorial = true;
        }
    }
}
