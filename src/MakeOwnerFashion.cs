/*
 * Shows the owner's hat and glasses only when an owned fashion entry of that kind exists, and
 * redoes this each time the object is enabled.
 */
using System.Collections.Generic;
using UnityEngine;

public class MakeOwnerFashion : MonoBehaviour
{
    [SerializeField] GameObject gGlass;
    [SerializeField] GameObject gHat;

    void Awake()
    {

    }

    void OnEnable()
    {
        Reload();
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

    public void Reload()
    {

        gHat.SetActive(false);
        gGlass.SetActive(false);

        FashionHave();
    }

    void FashionHave() {

        // Keys look like other@hat@name. If several owned keys of one kind exist, the last one
        // enumerated sets the sprite.
        foreach (KeyValuePair<string, bool> pair in DB.D_FashionHave)
            if (pair.Value)
            {
                if (pair.Key.StartsWith("other@hat@"))
                {

                    ReloadSprite(gHat, pair.Key);
                }
                if (pair.Key.StartsWith("other@glass@"))
                {

                    ReloadSprite(gGlass, pair.Key);
                }
            }
    }

    /// <summary>
    /// For other@glass@round the split gives other, glass and round, so sprites load from Resources
    /// at Fashion/glass/round and the second sprite found is used.
    /// </summary>
    void ReloadSprite(GameObject _obj, string _str)
    {
        _obj.SetActive(true);
        string[] sData = _str.Split('@');
        Sprite[] files = Resources.LoadAll<Sprite>("Fashion/" + sData[1] + "/" + sData[2]);

        _obj.GetComponent<SpriteRenderer>().sprite = files[1];
    }
}
