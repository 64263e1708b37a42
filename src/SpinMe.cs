/*
 * Spins the object about its own right, up and forward axes at rates given in rotations per
 * minute. Spinning starts on the first frame the player's StartTranslate is true, and since rotate
 * is never cleared here, it keeps going after that.
 */
using UnityEngine;

public class SpinMe : MonoBehaviour {

    [SerializeField] private float xRotationsPerMinute;
    [SerializeField] private float yRotationsPerMinute;
    [SerializeField] private float zRotationsPerMinute;
    [SerializeField] private Player ply;
    [SerializeField] bool rotate;
    // Use this for initialization
    void Start () {
        ply = FindObjectOfType<Player>();
    }
    private void Update()
    {

        if (ply.StartTranslate == true)
        {
            rotate = true;   
        }

        if (rotate == true)
        {
            // Degrees per frame are seconds / 60 × 360 × rpm: at 30 rpm and a 0.02 s frame, 0.02 /
            // 60 × 360 × 30 = 3.6 degrees.
            float xPerframe = Time.deltaTime / 60 * 360 * xRotationsPerMinute;
            transform.RotateAround(transform.position, transform.right, xPerframe);
            float yPerframe = Time.deltaTime / 60 * 360 * yRotationsPerMinute;
            transform.RotateAround(transform.position, transform.up, yPerframe);
            float zPerframe = Time.deltaTime / 60 * 360 * zRotationsPerMinute;
            transform.RotateAround(transform.position, transform.forward, zPerframe);
        }
    }
}
