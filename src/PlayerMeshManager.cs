/*
 * Shows one child of this object as the player's ball, picking it by an index stored in
 * PlayerPrefs under "BallSelectNo" so the choice carries over between sessions.
 */
using UnityEngine;

public class PlayerMeshManager : MonoBehaviour {


    [SerializeField] private GameObject[] Meshes;
    public int BallNo=0;
	// Use this for initialization
	void Start () {

        if (PlayerPrefs.GetInt("BallSelectNo") == 0)
        {
             BallNo = 0;
        }
        else
        {
            BallNo = PlayerPrefs.GetInt("BallSelectNo");
        }

        Meshes = new GameObject[transform.childCount];
		for(int i = 0; i < transform.childCount; i++)
        {
            Meshes[i] = transform.GetChild(i).gameObject;
        }
	}
	
	// Update is called once per frame
	void Update () {

        PlayerPrefs.SetInt("BallSelectNo", BallNo);
        BallNo = PlayerPrefs.GetInt("BallSelectNo");

        // Only the child whose index equals BallNo stays active; with 4 children and BallNo 2,
        // child 2 shows and 0, 1 and 3 hide, while an index beyond the last child hides them all.
        for(int i = 0; i < Meshes.Length; i++)
        {
            if (i == BallNo)
            {
                Meshes[i].SetActive(true);
            }
            else
            {
                Meshes[i].SetActive(false);
            }
        }
	}
}
