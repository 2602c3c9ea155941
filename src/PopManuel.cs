/*
 * Pages through a seven-page manual, showing one of gManuelA to gManuelG at a time and playing a
 * sound on each turn. iPage holds the current page and gOpen the object shown, so Page can hide
 * the previous page before showing the next. Opening the popup resets it to page 1.
 */
using UnityEngine;

public class PopManuel : MonoBehaviour
{
    [SerializeField]
    private AudioClip acSE;

    [SerializeField]
    private GameObject gArrowL;
    [SerializeField]
    private GameObject gArrowR;

    [SerializeField]
    private GameObject gManuelA;
    [SerializeField]
    private GameObject gManuelB;
    [SerializeField]
    private GameObject gManuelC;
    [SerializeField]
    private GameObject gManuelD;
    [SerializeField]
    private GameObject gManuelE;
    [SerializeField]
    private GameObject gManuelF;
    [SerializeField]
    private GameObject gManuelG;

    GameObject gOpen;

    int iPage = 1;

    void Awake()
    {

    }

    void OnEnable()
    {
        if (gOpen != null) gOpen.SetActive(false);

        iPage = 1;
        Page(iPage);

        // Page(1) only hides the left arrow, so the right arrow is turned on here explicitly.
        gArrowR.SetActive(true);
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

    public void NextPage()
    {
        // Pages stop at 7: from page 7 the call returns without turning or playing a sound.
        if (iPage > 6)
        {
            return;
        }

        iPage++;
        Page(iPage);
        SE.Play(acSE);
    }

    public void BackPage()
    {
        // Pages stop at 1 in the same way.
        if (iPage < 2)
        {
            return;
        }

        iPage--;
        Page(iPage);
        SE.Play(acSE);
    }

    void Page(int _iPage)
    {
        if (gOpen != null) gOpen.SetActive(false);

        switch (_iPage)
        {
            case 7:
                gOpen = gManuelG;
                break;
            case 6:
                gOpen = gManuelF;
                break;
            case 5:
                gOpen = gManuelE;
                break;
            case 4:
                gOpen = gManuelD;
                break;
            case 3:
                gOpen = gManuelC;
                break;
            case 2:
                gOpen = gManuelB;
                break;
            case 1:
                gOpen = gManuelA;
                break;
        }

        gOpen.SetActive(true);

        // Edge pages only hide one arrow, and the other keeps the state the previous page left.
        // For example, moving from 6 to 7 leaves the left arrow on from page 6.
        if (_iPage == 1)
        {
            gArrowL.SetActive(false);
        }
        else if(_iPage == 7)
        {
            gArrowR.SetActive(false);
        }
        else
        {
            gArrowL.SetActive(true);
            gArrowR.SetActive(true);
        }
    }
}
