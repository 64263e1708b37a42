using UnityEngine;
//This is used to make objects move in certain direction and can be set by vector 3 value by its period and factors
[DisallowMultipleComponent]
public class Oscillator : MonoBehaviour
{
  

    //3d vector
        [SerializeField]  Vector3 movementVector = new Vector3(10f, 10f, 10f);
    //period of time 
        [SerializeField]  float period = 2f;

    //move till this factor
        [SerializeField]  [Range(0, 1)] float movementFactor;
    /// <summary>
    /// Oscillates around the position taken at Start; the offset runs from zero to the full
    /// movementVector.
    /// </summary>
    Vector3 startingPos;

    public float movementF;

    void Start()
    {
        startingPos = transform.position;
    }

    void Update()
    {
        // Copied before the update below, so readers see last frame's factor.
        movementF = movementFactor;

        // Guards against dividing by a zero period.
        if (period <= Mathf.Epsilon) { return; }
        //Time movement
        float cycles = Time.time / period;

        const float tau = Mathf.PI * 2; // about 6.28
        float rawSinWave = Mathf.Sin(cycles * tau); // goes from -1 to 1

        // Maps the sine range -1..1 to 0..1, e.g. a sine of 0 gives 0.5.
        movementFactor = rawSinWave / 2f + 0.5f;
        Vector3 offset = movementVector * movementFactor;
        transform.position = startingPos + offset;

       
    }
}
