/*
 * Shows the field objects according to plot level. Ground1 and Ground2 appear only when the levels
 * stored under "Ground_1" and "Ground_2" are nonzero, while Ground0 is always shown. Each Reload
 * first deactivates its target, so showing it again re-runs its enable handlers.
 */
using UnityEngine;

public class World_Field_Event : MonoBehaviour
{
    [SerializeField] private GameObject Ground0;
    [SerializeField] private GameObject Ground1;
    [SerializeField] private GameObject Ground2;

    void Awake()
    {
    }

    void OnEnable()
    {
        // Reload(3) matches no case and changes nothing, and Reload(0) is not called here, so
        // Ground0 keeps its scene state on enable.
        Reload(1);
        Reload(2);
        Reload(3);
    }

    void Start()
    {
    }

    void Update()
    {
    }

    private void OnDisable()
    {
    }

    public void Reload(int i)
    {
        switch (i)
        {
            case 2:
                if(Ground2.activeSelf)
                    Ground2.SetActive(false);
                if (D_Level("Ground_2") != 0)
                {
                    Ground2.SetActive(true);
                }
                break;

            case 1:
                if (Ground1.activeSelf)
                    Ground1.SetActive(false);
                if (D_Level("Ground_1") != 0)
                {
                    Ground1.SetActive(true);
                }
                break;
            case 0:
                if (Ground0.activeSelf)
                    Ground0.SetActive(false);
                // Ground0 is reactivated unconditionally; the off-and-on toggle only re-runs its
                // enable handlers.
                Ground0.SetActive(true);
                break;
        }
    }

    int D_Level(string s)
    {
        return DB.Val(DB.D_Level, s);
    }
}
