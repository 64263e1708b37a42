using UnityEngine;

/// <summary>
/// Empty component; it calls nothing.
/// </summary>
public class FacebookSdkManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

}
