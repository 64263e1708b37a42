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
        // LevelInt counts from zero, so LevelInt 0 is shown as "Level 1".
        int levelint = ply.LevelInt + 1;
        string levelintstring = levelint.ToString();
        textm.text = "Level " + levelintstring + "";
    }
}
