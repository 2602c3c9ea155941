/*
 * Hides this board on enable once the stored level under the "eatRank" key is nonzero, so it stays
 * visible only at level zero.
 */
using UnityEngine;

public class EatIn_EnterBoard : MonoBehaviour
{
    void Awake() { }
    void OnEnable()
    {
        EnterBoard();
    }
    void Start() { }
    void Update() { }
    void OnDisable() { }

    void EnterBoard()
    {
        if(0 != R_Level("eatRank"))
        {
            gameObject.SetActive(false);
        }
    }
    int R_Level(string s)
    {
        return DB.Val(DB.D_Level, s);
    }
}
