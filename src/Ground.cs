/*
 * Shows or hides one ground plot according to its stored level. The plot number is taken from the
 * GameObject name.
 */
using UnityEngine;

public class Ground : MonoBehaviour
{
    [SerializeField] private GameObject g_board;
    [SerializeField] private GameObject g_Ground;

    void Awake ()
    {
    }

    void OnEnable ()
    {
        ReloadGround();
    }

    void Start ()
    {
    }

    void Update ()
    {
    }

    private void OnDisable ()
    {
    }

    void ReloadGround ()
    {
        string key = "Ground_" + GetNumber();
        int _level = D_Level(key);

        // At level 0, g_board is left as it is and only g_Ground is hidden.
        if (_level != 0)
        {
            g_board.SetActive(false);
            g_Ground.SetActive(true);
        }
        else
        {
            g_Ground.SetActive(false);
        }
    }

    int GetNumber ()
    {
        string Name = gameObject.name;
        // The number is the text after the last "@", so "Field@2" gives 2. A name without "@"
        // yields index -1, so the whole name is parsed and must then be numeric.
        int i = Name.LastIndexOf("@");
        i = int.Parse(Name.Remove(0 , i + 1)); // 文字列を切り出して数値へ変換
        return i;
    }

    int D_Level (string s)
    {
        return DB.Val(DB.D_Level , s);
    }
}
