/*
 * Slides the hall HUD panels on and off screen with 0.2-second DOTween anchor moves. Position 0
 * means shown, and the move fields hold the hidden offsets.
 */
using UnityEngine;
using DG.Tweening;//DOTween

public class UI_Com : MonoBehaviour
{
    [SerializeField] private GameObject ui_StatusBar;
    [SerializeField] private GameObject ui_Camera;
    [SerializeField] private GameObject ui_TodoList;
    [SerializeField] private GameObject ui_SubButtons;
    [SerializeField] private GameObject ui_MainButtons;
    private GameObject gFooter;

    private float fSpeed = 0.2f;        //  移動にかかる時間

    private float moveU =  60f;   //  上に移動させる量
    private float moveR =  50f;   //  右
    private float moveD = -90f;   //  下
    private float moveL = -50f;   //  左


    private void Awake()
    {
        // Awake needs a child named "Footer"; otherwise Find returns null and .gameObject throws.
        gFooter = transform.Find("Footer").gameObject;
    }

    private void OnEnable()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
    }



    public void Show( bool b )
    {
        DefaultMode( b );
    }

    public void CameraMode( bool b )
    {
        CameraOnlyMode( b );
    }

    void DefaultMode( bool b )
    {
        float up,right,down,left;
        if( b ) { up = 0f; right = 0f; down = 0f; left = 0f; }
        else { up = moveU; right = moveR; down = moveD; left = moveL; }

        ui_StatusBar.GetComponent<RectTransform>().DOAnchorPosY(up, fSpeed);
        ui_Camera.GetComponent<RectTransform>().DOAnchorPosX(left, fSpeed);
        ui_TodoList.GetComponent<RectTransform>().DOAnchorPosX(left, fSpeed);
        ui_SubButtons.GetComponent<RectTransform>().DOAnchorPosX(right, fSpeed);
        ui_MainButtons.GetComponent<RectTransform>().DOAnchorPosY(down, fSpeed);
    }
    /// <summary>
    /// The flag is inverted here: true hides the panels. ui_Camera is not moved, so it stays where
    /// DefaultMode last put it.
    /// </summary>
    void CameraOnlyMode(bool b)
    {
        float up,right,down,left;
        if( !b ) { up = 0f; right = 0f; down = 0f; left = 0f; }
        else { up = moveU; right = moveR; down = moveD; left = moveL; }

        ui_StatusBar.GetComponent<RectTransform>().DOAnchorPosY(up, fSpeed);
        ui_TodoList.GetComponent<RectTransform>().DOAnchorPosX(left, fSpeed);
        ui_SubButtons.GetComponent<RectTransform>().DOAnchorPosX(right, fSpeed);
        ui_MainButtons.GetComponent<RectTransform>().DOAnchorPosY(down, fSpeed);
    }


}
