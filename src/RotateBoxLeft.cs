/*
 * Snaps the object to a fixed rotation once the player's ball comes within MaxDistance; the
 * rotation is set outright each frame, not blended.
 */
using UnityEngine;

public class RotateBoxLeft : MonoBehaviour
{

    private GameObject PlayerBall;
    [SerializeField] private float MaxDistance;
    private float Distance;
    // Use this for initialization
    void Start()
    {
        if (PlayerBall == null)
        {
            // Takes the first Player found in the scene.
            PlayerBall = FindObjectOfType<Player>().gameObject;

        }
    }

    // Update is called once per frame
    void Update()
    {
        Distance = Vector3.Distance(PlayerBall.transform.position, transform.position);
        if (Distance < MaxDistance)
        {
            transform.rotation = new Quaternion(transform.rotation.x, 90, transform.rotation.z, 90);
        }
           
    }
}
