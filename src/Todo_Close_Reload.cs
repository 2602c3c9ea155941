/*
 * When disabled, reveals seating step by step according to the "eatRank" level. A level below 1
 * changes nothing. Level 1 hides NoEnter and shows Chair_0_C, level 2 adds two more center chairs,
 * and levels 3, 4 and 5 each add one table with its left and right chairs. The code only activates
 * objects and never hides the ones it turned on.
 */
using UnityEngine;
using UnityEngine.UI;

public class Todo_Close_Reload : MonoBehaviour
{
    [SerializeField] GameObject NoEnter;
    [SerializeField] GameObject Chair_0_C;
    [SerializeField] GameObject Chair_1_C;
    [SerializeField] GameObject Chair_2_C;
    [SerializeField] GameObject Chair_0_L;
    [SerializeField] GameObject Chair_0_R;
    [SerializeField] GameObject Table_0;
    [SerializeField] GameObject Chair_1_L;
    [SerializeField] GameObject Chair_1_R;
    [SerializeField] GameObject Table_1;
    [SerializeField] GameObject Chair_2_L;
    [SerializeField] GameObject Chair_2_R;
    [SerializeField] GameObject Table_2;

    void Awake() { }
    void OnEnable() { }
    void Start() { }
    void Update() { }
    void OnDisable() { Reload(); }


	void Reload()
	{
		// Level取得
		var iR = R_Level("eatRank");


		// Each early return stops at the current level, so higher tiers stay as they were.
		if (iR < 1) { return; }
		if (NoEnter.activeSelf) { NoEnter.SetActive(false); }
		if(Chair_0_C.activeSelf == false) { Chair_0_C.SetActive(true); }
		if(iR < 2) { return; }
		if (Chair_1_C.activeSelf == false) { Chair_1_C.SetActive(true); }
		if (Chair_2_C.activeSelf == false) { Chair_2_C.SetActive(true); }
		if (iR < 3) { return; }
		// Each table set is checked only by its left chair. The table and right chair are turned
		// on together with it.
		if (Chair_0_L.activeSelf == false) {
			Chair_0_L.SetActive(true);
			Table_0.SetActive(true);
			Chair_0_R.SetActive(true);
		}
		if (iR < 4) { return; }
		if (Chair_1_L.activeSelf == false) {
			Chair_1_L.SetActive(true);
			Table_1.SetActive(true);
			Chair_1_R.SetActive(true);
		}
		if (iR < 5) { return; }
		if (Chair_2_L.activeSelf == false) {
			Chair_2_L.SetActive(true);
			Table_2.SetActive(true);
			Chair_2_R.SetActive(true);
		}
	}

	int R_Level(string s) { return DB.Val(DB.D_Level, s); }

}
