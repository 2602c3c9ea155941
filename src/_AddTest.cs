/*
 * A public hook that passes the inspector-set coin amount to Count.CoinFX whenever AddCoin is
 * invoked.
 */
using DG.Tweening;
using UnityEngine;

public class _AddTest : MonoBehaviour
{
    [SerializeField] int coin;

    void Awake()
    {

    }

    void OnEnable()
    {

    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDisable()
    {

    }

    public void AddCoin()
    {
        Count.CoinFX(coin);
    }

}
