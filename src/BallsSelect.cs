using UnityEngine;

/// <summary>
/// Button handler of the ball panel; PlayerMeshManager shows and saves the ball it is given.
/// </summary>
public class BallsSelect : MonoBehaviour
{
    public void SelectBall(int ballNo)
    {
        FindObjectOfType<PlayerMeshManager>().BallNo = ballNo;
    }
}
