using UnityEngine;

/// <summary>
/// The gem pickup; Coin destroys this object when collected.
/// </summary>
public class Gems : MonoBehaviour
{
    //Array of Gameobjects because im storing them in the array
    [SerializeField] GameObject[] Uncoins;
    [SerializeField] GameObject Gem;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    //This is used to disable the gems at start up
    public void UnCoin()
    {
        // Indices 0 to 5 are fixed, so any non-empty array needs at least six entries.
        if (Uncoins.Length != 0)
        {
            //DEstory CAll
            Destroy(Uncoins[0]);
            Destroy(Uncoins[1]);
            Destroy(Uncoins[2]);
            Destroy(Uncoins[3]);
            Destroy(Uncoins[4]);
            Destroy(Uncoins[5]);
        }
    }
    
    //This is used to pick up the gems for the UI
    public void Coin()
    {
        Destroy(gameObject);
    }
}
