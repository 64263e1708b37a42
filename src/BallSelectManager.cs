/*
 * Moves this panel between two inspector-set local positions: it starts off screen,
 * BallSelectButton brings it on screen and hides the menu UI, and ExitButton undoes both.
 */
using UnityEngine;

public class BallSelectManager : MonoBehaviour
{
    [SerializeField] private Vector3 OffScreenPos;
    [SerializeField] private Vector3 OnScreenPOs;
    public bool OnScreen;

    [SerializeField] private GameObject MenuUi;

    void Start()
    {
        transform.localPosition = OffScreenPos;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void BallSelectButton()
    {
        transform.localPosition = OnScreenPOs;
        MenuUi.SetActive(false);
    }

    public void ExitButton()
    {
        transform.localPosition = OffScreenPos;
        MenuUi.SetActive(true);

    }

}
