/*
 * Fills this transform with clones of an inactive template child, one per string in a list, each
 * named after its string. Generate stores a new list and Reload reuses the stored one. Both run
 * ItemListCreate, which first destroys every child except the template and then creates one clone
 * per 0.01 s coroutine step. Destroy removes the clones without rebuilding.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class List_Generate : MonoBehaviour
{
 
    [SerializeField]
    private GameObject gObjectSource;

    private List<string> xList = new List<string>();



    void Awake()
    {
        // The template stays hidden so it never shows as an item; each clone is activated in
        // Create.
        gObjectSource.SetActive(false);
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


    }

    public void Generate(List<string> _list)
    {
        // The caller's list object is kept, not copied, so later changes to it show up on the next
        // Reload.
        xList = _list;
        StartCoroutine(ItemListCreate());
    }

    public void Reload()
    {
        StartCoroutine(ItemListCreate());

    }

    public void Destroy()
    {
        foreach (Transform child in transform)
        {
            // Children are told apart by name, so any child whose name equals the template's name
            // is kept.
            if (child.name != gObjectSource.name)
            {
                Destroy(child.gameObject);
            }
        }
    }


    IEnumerator ItemListCreate()
    {
        foreach (Transform child in transform)
        {
            if (child.name != gObjectSource.name)
            {
                // Unity destroys objects at the end of the frame, so the old clones are still
                // children while the first new one is added.
                Destroy(child.gameObject);
            }
        }
        foreach (string x in xList)
        {
            Create(x);
            yield return new WaitForSeconds(0.01f);
        }
    }

    void Create(string _name)
    {
        GameObject tInsCopy = Instantiate(gObjectSource, Vector3.zero, Quaternion.identity);
        tInsCopy.transform.SetParent(transform);
        // SetParent keeps world placement by default, so local position and scale are reset after
        // parenting.
        tInsCopy.transform.localPosition = Vector3.zero;
        tInsCopy.transform.localScale = Vector3.one;
        //  コピーの名前を再登録
        tInsCopy.name = _name;
        tInsCopy.SetActive(true);
        
    }
}
