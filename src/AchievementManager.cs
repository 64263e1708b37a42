using UnityEngine;

//Holds the state of the challenge on this object and shows its completed marker
public class AchievementManager : MonoBehaviour
{
    public bool ChallengeActive;
    public bool ChallengeCompletedBool;
    [SerializeField] private GameObject CompletedMarker;

    void Update()
    {
        CompletedMarker.SetActive(ChallengeActive && ChallengeCompletedBool);
    }
}
