using UnityEngine;
using UnityEngine.Rendering;

public class RotateBox : MonoBehaviour {

    private GameObject PlayerBall;//Plyer ball for rotating boxes
    [SerializeField] private float MaxDistance;//If that distance is less than the player distance then start rotation
    private float Distance;//Distance between box and player
    [SerializeField] private float RotateAngle;
    [SerializeField] private float RotateSpeed;
	// Use this for initialization
	void Start () {
        // A Player must exist at Start, or FindObjectOfType gives null and .gameObject throws.
        if (PlayerBall == null)
        {
            PlayerBall = FindObjectOfType<Player>().gameObject;//searching gameobject by script public get method 

        }
	}
	
	// Update is called once per frame
	void Update () {
        Distance = Vector3.Distance(PlayerBall.transform.position, transform.position);//Distance between player and box
        if (Distance < MaxDistance)//if it is less than MaxDistance then start rotation
        {
            // These are raw quaternion components, not degrees. Quaternion.Lerp normalizes the
            // result, so RotateAngle sets a proportion of z, not an angle.
            Quaternion newPos = new Quaternion(transform.rotation.x, transform.rotation.y, RotateAngle, 90);//new rotation position
            // RotateSpeed is a fixed fraction per frame, so the turn is faster at higher frame
            // rates. A value of 1 snaps at once.
            transform.rotation = Quaternion.Lerp(transform.rotation, newPos, RotateSpeed);//lerp method to rotate in smooth way
        }
    }
}
