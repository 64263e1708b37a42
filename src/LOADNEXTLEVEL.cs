using UnityEngine;

/// <summary>
/// Starts loading scene index 1 as soon as this object starts.
/// </summary>
public class LOADNEXTLEVEL : MonoBehaviour
{
    void Start()
    {
        //Load the secound level
        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(1);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
