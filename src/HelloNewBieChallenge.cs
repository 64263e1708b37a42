using UnityEngine;

/// <summary>
/// Marks the achievement completed once the player's StartTranslate becomes true; needs an
/// AchievementManager on the same object.
/// </summary>
public class HelloNewBieChallenge : MonoBehaviour
{
    //Achievement 1 HelloNewbie

    //Achievement manager refrence
    [SerializeField] private AchievementManager Achive;

    //Player Script Refrence
    [SerializeField] private Player ply;
    void Start()
    {
        //Gets the AchievementManger Component that I attached to this object
        Achive = GetComponent<AchievementManager>();

        //Sets the bool to be true
        Achive.ChallengeActive = true;

        //checks if its true or false
        print(Achive.ChallengeActive);
    }

    // Update is called once per frame
    void Update()
    {
        //Finds the player script
        ply = FindObjectOfType<Player>();

        //If the bool is false and the StartTranslate bool is true
        if (Achive.ChallengeCompletedBool == false && ply.StartTranslate == true)
        {
            //Set the bool to be true
            Achive.ChallengeCompletedBool = true;
        }
    }
}
