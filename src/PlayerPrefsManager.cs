/*
 * Keeps the best score and highest level reached in PlayerPrefs and shows them in two UI texts.
 * Each frame Update copies Score and LevelInt from the assigned Player, and each record is
 * rewritten only when the current value beats the stored one, so the records only rise until
 * ResetScore zeroes them.
 */
using UnityEngine;

public class PlayerPrefsManager : MonoBehaviour {

    [SerializeField]
    private Player ply;
    [SerializeField]
    private float PlayerScore;
    [SerializeField]
    private int PlayerLevel;
    [SerializeField]
    private UnityEngine.UI.Text HighScoreUI;
    [SerializeField]
    private UnityEngine.UI.Text BestLevelUI;

	// Use this for initialization
	void Start () {
        
        // A missing key reads as 0, so a first run shows 0 for both records.
        HighScoreUI.text = PlayerPrefs.GetFloat("HighScore", 0).ToString("0");
        BestLevelUI.text = PlayerPrefs.GetInt("BestLevel", 0).ToString("0");
        
	}
	
	// Update is called once per frame
	void Update () {

        if (HighScoreUI != null && BestLevelUI != null)
        {
            HighScoreUI.text = PlayerPrefs.GetFloat("HighScore", 0).ToString("0");
            BestLevelUI.text = PlayerPrefs.GetInt("BestLevel", 0).ToString("0");
        }

            PlayerScore = ply.Score;
            PlayerLevel = ply.LevelInt;
            ScorePrefs();
            LevelPrefs();

            // ResetScore runs after this frame's checks, so on the next frame any current score
            // above 0 and the current level (at least 1) are written back as the new records.
            if (Input.GetKeyDown(KeyCode.R))
            {
                ResetScore();
            }
       
	}
    void ScorePrefs()
    {
        // Strict greater-than: an equal score leaves the stored value and text untouched.
        if (PlayerScore > PlayerPrefs.GetFloat("HighScore",0))
        {
            PlayerPrefs.SetFloat("HighScore", PlayerScore);
            HighScoreUI.text = PlayerScore.ToString("0");
        }
    }
    void LevelPrefs()
    {
        if (PlayerLevel > PlayerPrefs.GetInt("BestLevel",0))
        {
            PlayerPrefs.SetInt("BestLevel", PlayerLevel);
            BestLevelUI.text = PlayerLevel.ToString("0");
        }
    }
    public void ResetScore()
    {
        PlayerPrefs.SetFloat("HighScore", 0);
        PlayerPrefs.SetInt("BestLevel", 0);
    }
}
