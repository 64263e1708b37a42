/*
 * Pulses this UI element's x and y scale in step with an Oscillator, reading its public movementF
 * every frame and turning that value into a scale that rises and falls.
 */
using UnityEngine;

public class FingerpointerUIMenu : MonoBehaviour
{
    [SerializeField] private Oscillator FingerPointer;
    [SerializeField] float FingerMfR;
    [SerializeField][Range(1.0f, 0.0f)] float FingerMfL;

    [SerializeField] RectTransform transformRect;

    [SerializeField] Vector3 newScale;

    [SerializeField] float ScaleValue;

    void Start()
    {
        transformRect = GetComponent<RectTransform>();

        // If the oscillator reports zero or less at start, the element begins small, at a scale of
        // 0.2.
        if (FingerPointer.movementF <= 0.0f)
        {

            transformRect.localScale = new Vector3(0.2f, 0.2f, transform.position.z);
        }
    }


    void Update()
    {
        FingerMfR = FingerPointer.movementF;

        FingerMfL = -FingerPointer.movementF;

        // movementF runs from 0 to 1, and values below 0.5 are mirrored. For example, 0.2 gives 1
        // - 0.2 = 0.8, while 0.7 stays 0.7, so the scale never drops below 0.5. At exactly 0.5,
        // both branches give 0.5.
        if (FingerMfR <= 0.5f)
        {
            ScaleValue = FingerMfL + 1.0f;
        }
        if (FingerMfR >= 0.5f)
        {
            ScaleValue = FingerMfR;
        }

        float x = Mathf.Clamp(ScaleValue, 0.0f, 1.0f); float y = Mathf.Clamp(ScaleValue, 0.0f, 1.0f);

        newScale = new Vector3(x, y, transform.localScale.z);

        transform.localScale = newScale;



    }
}
