using UnityEngine;

//Main game manager, the Player sends it TutorialOver when the ball reaches the end of the tutorial
public class GameManager : MonoBehaviour
{
    [SerializeField] private TutorialMAnager tm;

    void TutorialOver()
    {
        tm.CloseTutorial();
    }
}
