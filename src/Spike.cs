/*
 * Slides the object toward NewPos once the player's ball is within MaxDistance.
 */
using UnityEngine;
public class Spike : MonoBehaviour {

    [SerializeField] private GameObject NewPos;
    [SerializeField] private float Distance;
    [SerializeField] private GameObject PlayerBall;
    [SerializeField] private float MaxDistance;
    [SerializeField] private float moveSpeed;
    // Use this for initialization
    void Start()
    {
        // This overrides any inspector value, so every spike moves at the same rate.
        moveSpeed = 0.2f;
        if (PlayerBall == null)
        {
            PlayerBall = FindObjectOfType<Player>().gameObject;
        }
    }

    // Update is called once per frame
    void Update () {
        Distance = Vector3.Distance(transform.position, PlayerBall.transform.position);
        if (Distance < MaxDistance)
        {
            // A fixed factor of 0.2 covers a fifth of the remaining gap each frame: a 10-unit gap
            // becomes 8, then 6.4, so the motion eases out and runs faster at higher frame rates.
            transform.position = Vector3.Lerp(transform.position, NewPos.transform.position, moveSpeed);
        }
    }
}
