using UnityEngine;

//This is the Follower script for the Camera in side the gameplay
public class Follower : MonoBehaviour
{

    /// <summary>
    /// Follows only z so the camera keeps its x and y offset while the ball moves forward.
    /// </summary>
    [SerializeField] GameObject PlayerBall;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    //This is used since i m looking for possible movement from the player and its only used for the z value
    void LateUpdate()
    {
        // Once the ball is destroyed the camera stays where it is.
        if (PlayerBall)
        {
            //camera updated in the in the z axis to the players position and the vector same as befoore
            transform.position = new Vector3(transform.position.x, transform.position.y, PlayerBall.transform.position.z);
 
         }
        else 
        {
            transform.position = transform.position;
        }
    }
}
