using UnityEngine;
using UnityEngine.UI;

public class GemsUI : MonoBehaviour
{
    //This is the code for the Gem UI

    [SerializeField] Player ply;

    //How many gems the player has total
    public int TotalGems;

    //How many gems the player collected here
    [SerializeField] UnityEngine.UI.Text GemsUIText;

    /// <summary>
    /// GetInt returns 0 when the key is absent, so a first run starts with zero gems.
    /// </summary>
    void Start()
    {
        //Finds the text in the game
        GemsUIText = GetComponent<UnityEngine.UI.Text>();
        //Gets the total number of gems from the unity file
        TotalGems = PlayerPrefs.GetInt("TotalGems");
    }


    /// <summary>
    /// Writes and reads the "TotalGems" key every frame, so any change to TotalGems from another
    /// script is saved and shown on the next frame.
    /// </summary>
    void Update()
    {

            //Set the Gems to a nicer int value for the player
            PlayerPrefs.SetInt("TotalGems", TotalGems);
            //Gets the value from the unity file
            TotalGems = PlayerPrefs.GetInt("TotalGems");
           //Changes the Text to be appropiate if the player picked up the gems
            GemsUIText.text = TotalGems.ToString() + "";

        
    }
}
