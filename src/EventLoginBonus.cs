/*
 * Three seconds after start, this opens the login bonus popup if the tutorial flag is true,
 * today's date number is above the stored one, and DB.F_TimeTraveler is false.
 */
using UnityEngine;

public class EventLoginBonus : MonoBehaviour
{
    private void Awake()
    {
    }

    private void OnEnable()
    {
    }

    private void Start()
    {
        Invoke("ShowLoginBonus",3f);
    }

    private void Update()
    {
    }

    private void OnDisable()
    {
    }

    //-------------------- 
    private void ShowLoginBonus()
    {
        if( EventClass.GetBool("Tutorial") != true ) return;
        if(!LoginBonusCheckTime()) return;
        if( DB.F_TimeTraveler ) return;
        //-------------------- ログインボーナス

        PopMain.Open("popLoginBonus");
    }

    private bool LoginBonusCheckTime()
    {
        System.DateTime d = System.DateTime.Now;
        // Packs the date as year*10000 + month*100 + day, so any later calendar day gives a larger
        // number.
        int iNumber = d.Year * 10000 + d.Month * 100 + d.Day;
        return ( iNumber - DB.D_LoginBonusGetTime  > 0 );
    }
}
