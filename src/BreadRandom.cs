/*
 * Shows a random bread sprite each time the object is enabled. RandomSelect gathers the keys of
 * DB.D_Bread whose value is 2 or less and picks one uniformly. SpriteLoad then takes "bread_" plus
 * that key from the atlas and puts it on the Image, or on the SpriteRenderer when there is no
 * Image.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;

public class BreadRandom : MonoBehaviour
{
    [SerializeField] private SpriteAtlas saBread;

    void Awake()
    {
    }

    void OnEnable()
    {
        RandomSelect();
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





    private void RandomSelect()
    {
        List<string> list = new List<string>();
        foreach (KeyValuePair<string, int> Q in DB.D_Bread)
        {
            if (Q.Value <= 2)
            {
                list.Add(Q.Key);
            }
        }
        // With no matching entries it falls back to "Mini". This also keeps the list from being
        // indexed while it is empty.
        if (list.Count == 0)
        {
            SpriteLoad(saBread, "Mini");
            return;
        }

        string S = list[Random.Range(0, list.Count)];
        SpriteLoad(saBread, S);
    }

    private void SpriteLoad(SpriteAtlas _saBread, string _sBread)
    {
        Sprite xSprite = _saBread.GetSprite("bread_" + _sBread);
        if (this.GetComponent<Image>() != null)
        {
            this.GetComponent<Image>().sprite = xSprite;
            // SetNativeSize resizes the Image to the new sprite's pixel size, so breads of
            // different sizes keep their proportions.
            this.GetComponent<Image>().SetNativeSize();
        }
        else
        {
            this.GetComponent<SpriteRenderer>().sprite = xSprite;
        }
    }

}
