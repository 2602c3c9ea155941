/*
 * Shows one item entry, where Send fills its name label, body label and icon image all at once
 * from a caller-supplied sprite, title and text.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopItemView : MonoBehaviour
{
    [SerializeField] Text txt_Name;
    [SerializeField] Text txt_Text;
    [SerializeField] Image img_Icon;

    void Awake()
    {

    }

    void OnEnable()
    {

    }

    // Use this for initialization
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

    public void Send(Sprite sprite, string _title, string _text)
    {
        txt_Name.text = _title;
        txt_Text.text = _text;
        img_Icon.sprite = sprite;
    }


}
