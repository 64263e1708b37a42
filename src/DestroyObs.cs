using UnityEngine;

/// <summary>
/// Destroys anything without the "Player" tag that enters this trigger, so the player survives and
/// everything else is removed.
/// </summary>
public class DestroyObs : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
      
    }

    //This is the hole destroying code
    private void OnTriggerEnter(Collider collision)
    {


        //If it is not a player then it will be destoryed
        if (collision.gameObject.tag != "Player")
        {
            // Destroys the whole GameObject that owns the collider, not just the collider.
            Destroy(collision.gameObject);
        }
     
    }
}
