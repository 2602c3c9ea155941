/*
 * Passes the support product keys to the List_Generate on the same object on each enable, and has
 * it destroy the generated entries on disable.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ListController_Support : MonoBehaviour {

    void Awake()
    {
    }

	void OnEnable()
    {
        GetComponent<List_Generate>().Generate(list);
    }

    void Start () {
		
	}

	void Update () {
		
	}

    void OnDisable()
	{
		GetComponent<List_Generate>().Destroy();
	}

	/// <summary>
	/// Keys go to Generate in this order.
	/// </summary>
	List<string> list = new List<string>
	{
        "support_xs",
        "support_s",
        "support_m",
        "support_l",
        "support_xl",
	};
}
