using UnityEngine;
using UnityEngine.UI;

//This Class Handles the compliments on the player based if the player hit a hole or missed
public class Compliments : MonoBehaviour
{
    /// <summary>
    /// Shows a random compliment or "Missed!" and hides it once timer reaches 2, which is about one
    /// second since it grows at twice real time.
    /// </summary>
    [SerializeField] UnityEngine.UI.Text ComplimentUI;
    [SerializeField] string[] ComplimentsList;
    [SerializeField] Player ply;
    [SerializeField] int StartSize;
    [SerializeField] int MaxSize;
    [SerializeField] int SetSize;
    [SerializeField] int speed;
    [SerializeField] bool Compliment;
    [SerializeField] float timer;

    // Start is called before the first frame update
    void Start()
    {
        //Starts Timer
        timer = 0;

        //Sets the size to be something we want
        SetSize = 70;

        //The speed that the comlliment will be scaling
        speed = 5;

        //If compliment
        Compliment = false;

        //Sets the font Size at start up
        ComplimentUI.fontSize = StartSize;
        // MaxSize starts equal to StartSize, so stopCompliment always hides the text.
        MaxSize = StartSize;

        //Disables the Objects at start up
        ComplimentUI.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        //Timer so that the compliments doesnt just keep on appearing
        if (Compliment == true)
        {
            // Doubled rate: with the threshold of 2 below, the text stays about one second.
            timer += 2 * Time.deltaTime;
        }
        else
        {
            timer = 0;
        }

        //Timer Implementation of disabling the compliment
        if (timer >= 2)
        {
            DisableCompliment();
        }
    }



    /// <summary>
    /// Restarts the one-second display with a random entry from ComplimentsList, which must not be
    /// empty or the index throws.
    /// </summary>
    public void StartCompliment()
    {
        timer = 0;
        Compliment = true;
        if (Compliment == false)
        {
            
        }
        else if (Compliment == true)
        {
            //Stops all compliments from coming on
            Compliment = false;
            Compliment = true;
            if (Compliment == false)
            {
              
                
            }
            else if (Compliment == true)
            {
                //Selects a random compliment from the array and changes the text to it
                int RandCompliment = Random.Range(0, ComplimentsList.Length);
                ComplimentUI.text = ComplimentsList[RandCompliment];

                //Turns on the compliment Text for it to scoop out to the player
                ComplimentUI.gameObject.SetActive(true);

                //Counter for the font size to get larger 
                MaxSize = MaxSize + speed;

                // Overwrites the line above; the size is SetSize (70) clamped into StartSize..61,
                // so it is 61 when StartSize is 61 or less.
                MaxSize = Mathf.Clamp(SetSize, StartSize, 61);
                ComplimentUI.fontSize = MaxSize;
            }
        }
    }

    //This is the same code as of the start compliment but when he mishits the ball

    public void MissedCompliment()
    {
        // Same display path as StartCompliment but with fixed "Missed!" text.
        timer = 0;
        Compliment = true;
        if (Compliment == false)
        {
            
        }
        else if (Compliment == true)
        {
            Compliment = false;
            Compliment = true;
            if (Compliment == false)
            {
              
                
            }
            else if (Compliment == true)
            {
                ComplimentUI.text = "Missed!";

                ComplimentUI.gameObject.SetActive(true);


                MaxSize = MaxSize * speed;

                // As in StartCompliment, the size comes from SetSize and not from the product
                // above.
                MaxSize = Mathf.Clamp(SetSize, StartSize, 61);
                ComplimentUI.fontSize = MaxSize;
            }
        }
    }

    //This Stops the compliment from appearing
    void stopCompliment()
    {
        // MaxSize is reset to StartSize, so the check below always passes and the text is hidden.
        MaxSize = Mathf.Clamp(MaxSize, StartSize, SetSize);
        MaxSize = StartSize;

        if (MaxSize <= StartSize)
        {
            ComplimentUI.gameObject.SetActive(false);
        }
    }

    //Used to disable the compliment
    void DisableCompliment()
    {
        Compliment = false;
        stopCompliment();
    }

    //Used to enable the compliment
    void enableCompliment()
    {
        Compliment = true;

        
    }
}
