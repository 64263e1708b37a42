using UnityEngine;

/// <summary>
/// Spawns side cubes in a chain: each spawn first moves this spawner Nextposz further along z, then
/// drops one random prefab there.
/// </summary>
public class SideBlockInst : MonoBehaviour {

    [SerializeField] private GameObject[] SideCubes;//Cube prefabs to choose from when instantiating
    [SerializeField] private GameObject InstSideCubesParent;//This will be the parent of the instantiated cubes
    [SerializeField] private GameObject Ply;//Player
    [SerializeField] private float Nextposz;
    public bool InstcubeBool;
    [SerializeField] private float pdis;
    // Use this for initialization
    void Start () {
        InstcubeBool = false;
        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + Nextposz);//instantiate notion after the last one
        startCubes();

    }
	
	// Update is called once per frame
	void Update () {
		// Fires only while the player is 149 to 150 units away. A frame that jumps across that
		// one-unit band skips a spawn.
		if (pdis <= 150 && pdis >= 149)//if player is at distance it will call for instantiate cubes
        {
            InstcubeBool = true;
        }
      if(InstcubeBool == true)//instantiate cubes
        {
            NextPos();
            InstCubes();
            InstcubeBool = false;

        }
      // Measured after spawning, so the check above uses last frame's distance. After NextPos the
      // distance grows by about Nextposz, which leaves the band when Nextposz is above 1.
      pdis = Vector3.Distance(transform.position, Ply.transform.position);
    }
    public void InstCubes()
    {
        // The integer Random.Range excludes its max, so every prefab index can be picked. An empty
        // array fails at the index.
        int x = Random.Range(0, SideCubes.Length);
        Instantiate(SideCubes[x], transform.position, Quaternion.identity,InstSideCubesParent.transform);
    }

    public void startCubes()
    {
        int x = Random.Range(0, SideCubes.Length);
        Instantiate(SideCubes[x], transform.position, Quaternion.identity, InstSideCubesParent.transform);

    }
    void NextPos()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + Nextposz);
    }
}
