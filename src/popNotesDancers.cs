/*
 * Starts fever mode in two ways: ClickNotes spends one "m_notes" item from D_Inventory, while
 * StartFever is called directly, for example by AdNotesDancers after an ad reward. StartFever
 * tells UI_Manager to enter fever and shows SafeArea_Fever.
 */
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;

public class popNotesDancers : MonoBehaviour
{
    int D_Inventory { get { return DB.Val(DB.D_Inventory , "m_notes"); } set { DB.D_Inventory = DB.Val(DB.D_Inventory , "m_notes" , value); } }

    [SerializeField] private GameObject UI_Manager;
    [SerializeField] private GameObject SafeArea_Fever;
    [SerializeField] private AudioClip acNotes;

    void Awake ()
    {
    }

    void OnEnable ()
    {
    }

    void Start ()
    {
    }

    void Update ()
    {

    }

    private void OnDisable()
    {
    }

    public void ClickNotes ()
    {
        SwitchModeFever();
    }
    
    public void StartFever()
    {
        UI_Manager.GetComponent<UI_Manager>().Fever(true);
        SafeArea_Fever.SetActive(true);
    }

    void SwitchModeFever()
    {
        // With no notes left nothing is spent, and a dialog keyed "NotBall" appears instead.
        if (D_Inventory >= 1)
        {
            SE.Play(acNotes);
            D_Inventory--;
            StartFever();
        }
        else
        {
            PopClass.PopCheck(L10N.Key("NotBall") , L10N.Key("Close"));
        }
    }
}
