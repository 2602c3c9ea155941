/*
 * Passes a fixed list of charge product keys to the List_Generate on the same object on each
 * enable, and has it destroy the generated entries on disable, so the list is rebuilt every time
 * it is shown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ListController_Charge : MonoBehaviour {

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
	/// Keys go to Generate in this order: coin, heart, ticket, then stamp sizes.
	/// </summary>
	List<string> list = new List<string>
	{
        // 코인
        "coin_s",
        "coin_m",
        "coin_l",
        // 하트
        "heart_s",
        "heart_m",
        "heart_l",
        // 티켓
        "ticket_s",
        "ticket_m",
        "ticket_l",
        // 스탬프
        "stamp_s",
        "stamp_m",
        "stamp_l",
        "stamp_xl",
	};
}
