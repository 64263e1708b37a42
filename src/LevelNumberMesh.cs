using UnityEngine;

public class LevelNumberMesh : MonoBehaviour
{
    [SerializeField] private TextMesh textm;
    [SerializeField] private Player ply;


    // Start is called before the first frame update
    void Start()
    {
        textm = GetComponent<TextMesh>();

        ply = FindObjectOfType<Player>();
    }

    // Update is called once per frame
    void Update()
    {
        // The gate shows the level that passing it leads to, one above LevelInt, as the HUD's next level does.
        int levelint = ply.LevelInt + 1;
        textm.text = "Level " + levelint.ToString() + "";
    }
}
