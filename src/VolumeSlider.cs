/*
 * Binds a slider to one stored volume setting, using the enum's name as the key in DB.D_Volume.
 * OnEnable loads the stored value into the slider. Update polls the slider; when its value leaves
 * the last rounded level, it rounds the value, applies it to SE, BGM or Voice, and plays a sample
 * sound. OnDisable writes the last level back, so the setting is stored only when the panel
 * closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class VolumeSlider : MonoBehaviour
{

    [SerializeField]
    private Slider slider;

    [SerializeField]
    private enum VolumeType
    {
        SE,
        BGM,
        Voice,
        Vibration
    }
    [SerializeField]
    private VolumeType volumeType;


    private string sType;
    private int iVol;
    private float xTime;

    [SerializeField]
    private AudioClip acSE;

    void Awake()
    {

        // The key is fixed in Awake, before OnEnable reads D_Volume.
        sType = TypeGet();
    }

    void OnEnable()
    {
        slider.value = D_Volume;
        iVol = (int)slider.value;
    }

    void Start()
    {

    }

    void Update()
    {
        // The int is compared with the float, so slider 3.0 with iVol 3 returns early.
        if (iVol == slider.value) return;

        iVol = Mathf.RoundToInt(slider.value);

        switch (volumeType)
        {
            case VolumeType.SE:
                SE.Volume(iVol);
                break;
            case VolumeType.BGM:
                BGM.Volume(iVol);
                break;
            case VolumeType.Voice:
                Voice.Volume(iVol);
                break;
            // Vibration changes no audio; its level is only saved on disable.
            case VolumeType.Vibration:
                break;
        }

        // Played after the new level is applied, so for the SE type the sample plays at the new
        // volume.
        if (acSE) SE.Play(acSE);

    }

    void OnDisable()
    {
        D_Volume = iVol;
    }


    string TypeGet()
    {
        switch (volumeType)
        {
            case VolumeType.SE:
                return "SE";
            case VolumeType.BGM:
                return "BGM";
            case VolumeType.Voice:
                return "Voice";
            case VolumeType.Vibration:
                return "Vibration";
            // Reached only for a value outside the four declared members.
            default:
                return "";
        }
    }

    int D_Volume
    {
        get { return DB.Val(DB.D_Volume, sType); }
        set { DB.D_Volume = DB.Val(DB.D_Volume, sType, value); }
    }


}
