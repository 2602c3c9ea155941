/*
 * Toggles vibration on and off, stored under the key "Vibration" in DB.D_Volume. OnEnable treats
 * any stored non-zero value as on and picks the matching sprite. Tap_Switch flips the state, sets
 * Taptic.tapticOn, stores 1 or 0, swaps the sprite and fires a light haptic.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SwitchSlider : MonoBehaviour
{
    [SerializeField]
    private Button btn_Switch;
    [SerializeField]
    private enum Volume_Type
    {
        Vibrator
    }



    private Volume_Type Type;
    /// <summary>
    /// This is the same key VolumeSlider derives for its Vibration type, so both read and write the
    /// same stored entry.
    /// </summary>
    private string sType = "Vibration";
    [SerializeField]
    private Image img_Button;
    [SerializeField]
    private Sprite st_ON;
    [SerializeField]
    private Sprite st_OFF;

    [SerializeField]
    private AudioClip acSE;

    private bool bSwitch;

    void Awake()
    {   
    }

    void OnEnable()
    {
        bSwitch = D_Volume == 0 ? false : true;
        img_Button.sprite = bSwitch ? st_ON : st_OFF;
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



    public void Tap_Switch()
    {
        if(acSE) SE.Play(acSE);

        bSwitch = !bSwitch;
        Taptic.tapticOn = bSwitch;
        // Stored right away on each tap, unlike VolumeSlider, which writes only on disable.
        D_Volume = bSwitch ? 1 : 0;
        img_Button.sprite = bSwitch ? st_ON : st_OFF;
        Taptic.Light();
    }

    int D_Volume
    {
        get { return DB.Val(DB.D_Volume, sType); }
        set { DB.D_Volume = DB.Val(DB.D_Volume, sType, value); }
    }
}
