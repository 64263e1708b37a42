using UnityEngine;

public class RateMe : MonoBehaviour {
    public string url;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Button handler that opens whatever url is assigned in the inspector.
    /// </summary>
    public void onRateButton()
    {
        Application.OpenURL(url);
    }
}
