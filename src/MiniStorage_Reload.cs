/*
 * When this object is disabled, calls Reload on the Storage component of every active object
 * tagged MiniStorage, so those storage views redraw after this one closes.
 */
using UnityEngine;

public class MiniStorage_Reload : MonoBehaviour
{
    
    void Awake()
    {
        
    }

    void OnEnable()
    {
        
    }

    void Start()
    {

    }

    void Update()
    {

    }

    void OnDisable()
    {
        Reload();
    }

    private void Reload()
    {
        GameObject[] _miniStorages = GameObject.FindGameObjectsWithTag("MiniStorage");

        foreach (GameObject _go in _miniStorages)
        {
            _go.GetComponent<Storage>().Reload();
        }
    }

    
}
