using UnityEngine;

public class traiFollow : MonoBehaviour
{
    [SerializeField] GameObject PlayerBall;
    // Start is called before the first frame update
    void Start()
    {
      PlayerBall =  GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// LateUpdate runs after the ball has moved this frame; the trail copies x and z but keeps its
    /// own height.
    /// </summary>
    private void LateUpdate()
    {
        if (PlayerBall)
        {
            transform.position = new Vector3(PlayerBall.transform.position.x, transform.position.y, PlayerBall.transform.position.z);
        }
        else
        {
            transform.position = transform.position;
        }
       
    }
}
