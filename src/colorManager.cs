/*
 * Holds one palette index and repaints the fog, the path and obstacle materials, the ball
 * materials and trail, the UI text and images, and the camera background from it every frame.
 * ChangeColor only picks a new index. It runs at start, on the C key, and by name from
 * ObsctaclesInstantiate on a level change, and the next ChangingColors pass shows the result.
 */
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;


//This is the color manager script which will be attached to the GameManger which will have functions and code line to change the colors
public class colorManager : MonoBehaviour
{
    /// <summary>
    /// This index is used in every color array. It is drawn from ObsColor's length, so PathColor,
    /// BallColor and BackgroundColor need at least that many entries.
    /// </summary>
    [SerializeField] private int colorR;
    [SerializeField] private Material[] playerBall;
    [SerializeField] private Material PathMaterial;
    [SerializeField] private Material ObsMaterial;
    [SerializeField] private Camera Cam;
    [SerializeField] private Color[] ObsColor;
    [SerializeField] private Color[] PathColor;
    [SerializeField] private Color[] BallColor;
    [SerializeField] private Color[] BackgroundColor;
    /// <summary>
    /// ChangingColors writes indices 0 through 17 directly, so this array needs at least eighteen
    /// entries.
    /// </summary>
    [SerializeField] private UnityEngine.UI.Image[] UiImages;
    [SerializeField] private UnityEngine.UI.Text[] UiText;
    [SerializeField] private TrailRenderer playerTrail;

    void Start()
    {
        StartColor();
    }

    void Update()
    {

        //randomly Selects A certain color 
        if (Input.GetKeyDown(KeyCode.C))
        {
            ChangeColor();
        }
        // Runs every frame, not just after a change, so any color set on these targets elsewhere
        // is overwritten.
        ChangingColors();
    }

    private void StartColor()
    {
        ChangeColor();
    }


    //This Changes the color of the player
    private void BallColorChange()
    {
        for (int i = 0; i < playerBall.Length; i++)
        {
            // Assigning a color to a shared Material changes every renderer that uses that
            // material.
            playerBall[i].color = BallColor[colorR];
        }

    }
        public void ChangeColor()
    {
        // The integer Random.Range excludes its maximum. With four obstacle colors it returns 0 to
        // 3, and it can return the current index, so the palette may stay the same.
        colorR = Random.Range(0, ObsColor.Length);
    }

    //This is the colors changing
    private void ChangingColors()
    {
        // The fog uses the obstacle color with red lowered by 0.5 and alpha forced to 1. For
        // example, (0.8, 0.3, 0.2) becomes (0.3, 0.3, 0.2).
        RenderSettings.fogColor = new Color(ObsColor[colorR].r - 0.5f, ObsColor[colorR].g, ObsColor[colorR].b, 1);
        PathMaterial.color = PathColor[colorR];
        ObsMaterial.color = ObsColor[colorR];
        BallColorChange();       

        // Only the trail's start color follows the ball color. Its end color is left unchanged.
        playerTrail.startColor = BallColor[colorR];

        for (int i = 0; i < UiText.Length; i++)
        {
            UiText[i].color = new Color(ObsColor[colorR].r , ObsColor[colorR].g, ObsColor[colorR].b, 1);
        }
        // Alpha is forced to 1, so the palette's alpha never affects the background.
        Cam.backgroundColor = new Color(BackgroundColor[colorR].r, BackgroundColor[colorR].g, BackgroundColor[colorR].b, 1);
       
        //Makes the UI change its colors
        UiImages[0].color = new Color(ObsColor[colorR].r, ObsColor[colorR].g, ObsColor[colorR].b, 1);
        UiImages[1].color = new Color(ObsColor[colorR].r, ObsColor[colorR].g, ObsColor[colorR].b, 1);
        UiImages[2].color = new Color(ObsColor[colorR].r, ObsColor[colorR].g, ObsColor[colorR].b, 1);
        UiImages[3].color = new Color(ObsColor[colorR].r, ObsColor[colorR].g, ObsColor[colorR].b, 1);
        UiImages[4].color = new Color(ObsColor[colorR].r, ObsColor[colorR].g, ObsColor[colorR].b, 1);
        UiImages[5].color = new Color(ObsColor[colorR].r, ObsColor[colorR].g, ObsColor[colorR].b, 1);
        UiImages[6].color = new Color(ObsColor[colorR].r, ObsColor[colorR].g, ObsColor[colorR].b, 1);
        UiImages[7].color = new Color(ObsColor[colorR].r, ObsColor[colorR].g, ObsColor[colorR].b, 1);
        UiImages[8].color = new Color(ObsColor[colorR].r, ObsColor[colorR].g, ObsColor[colorR].b, 1);
        UiImages[9].color = new Color(ObsColor[colorR].r, ObsColor[colorR].g, ObsColor[colorR].b, 1);
        UiImages[10].color = new Color(ObsColor[colorR].r, ObsColor[colorR].g, ObsColor[colorR].b, 1);
        UiImages[11].color = new Color(ObsColor[colorR].r, ObsColor[colorR].g, ObsColor[colorR].b, 1);
        UiImages[12].color = new Color(ObsColor[colorR].r, ObsColor[colorR].g, ObsColor[colorR].b, 1);
        UiImages[13].color = new Color(ObsColor[colorR].r, ObsColor[colorR].g, ObsColor[colorR].b, 1);
        UiImages[14].color = new Color(ObsColor[colorR].r, ObsColor[colorR].g, ObsColor[colorR].b, 1);
        UiImages[15].color = new Color(ObsColor[colorR].r, ObsColor[colorR].g, ObsColor[colorR].b, 1);
        UiImages[16].color = new Color(ObsColor[colorR].r, ObsColor[colorR].g, ObsColor[colorR].b, 1);
        UiImages[17].color = new Color(ObsColor[colorR].r, ObsColor[colorR].g, ObsColor[colorR].b, 1);
    }
}
