/*
 * Scales the tutorial finger pointer the same way as the menu pointer, but only while the
 * TutorialMAnager's tutorial flag is true. When the flag is false, the last scale is kept.
 */
using UnityEngine;

public class FingerpointerUIScale : MonoBehaviour
{
    [SerializeField] GameManager gm;
    [SerializeField] private Oscillator FingerPointer;
    [SerializeField] float FingerMfR;
    [SerializeField] [Range(1.0f,0.0f)] float FingerMfL;

    [SerializeField] RectTransform transformRect;

    [SerializeField] Vector3 newScale;

    [SerializeField] float ScaleValue;

    [SerializeField] TutorialMAnager tm;

    void Start()
    {
        transformRect = GetComponent<RectTransform>();

        // When the oscillator reports zero or less at start, the pointer begins at a scale of 0.2.
        if (FingerPointer.movementF <= 0.0f)
        {
            
            transformRect.localScale = new Vector3(0.2f, 0.2f, transform.position.z);
        }
    }

  
    void Update()
    {
        // The tutorial flag is set when the start path is entered and the tutorials preference is
        // not 1. Until then, the pointer stays frozen.
        if (tm.tutorial == true)
        {
            FingerMfR = FingerPointer.movementF;

            FingerMfL = -FingerPointer.movementF;

            // This folds the 0–1 factor so the scale stays between 0.5 and 1. For example, 0.3
            // gives 0.7 and 0.9 stays 0.9.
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
}
