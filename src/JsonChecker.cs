/*
 * Asks each of eight data tables to reload if its list is still empty, both when the object wakes
 * and each time it is enabled. On first activation Awake and OnEnable both run, so Check runs
 * twice.
 */
using UnityEngine;

public class JsonChecker : MonoBehaviour
{
    void Awake()
    {
        Check();
    }

    void OnEnable()
    {
        Check();
    }
    void Start()
    {
        
    }
    void Update()
    {
        
    }
    void OnDisable()
    {
        
    }

    void Check()
    {
        J_InBread.instance.ReadChecker();
        J_InMission.instance.ReadChecker();
        J_InFashion.instance.ReadChecker();
        J_InChallenge.instance.ReadChecker();
        J_InLottery.instance.ReadChecker();
        J_InInterior.instance.ReadChecker();
        J_InData.instance.ReadChecker();
        J_InLocalize.instance.ReadChecker();
    }
}
