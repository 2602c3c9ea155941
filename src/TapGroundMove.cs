/*
 * Hall button handlers that pan the ground map through GroundMoveSystem and switch hall UI modes.
 * Start returns the map to the origin when the screen is "Hall".
 */
using UnityEngine;

public class TapGroundMove : MonoBehaviour
{
    [SerializeField] private GroundMoveSystem groundMoveSystem;
    [SerializeField] Vector2 v2_Out;
    [SerializeField] Vector2 v2_Eat;
    [SerializeField] private UI_Manager scUI_Manager;
    [SerializeField] private UI_Hall scUI_Hall;

    private void Awake()
    {
    }

    private void OnEnable()
    {
    }

    private void Start()
    {
        Tap_HallMove();
    }

    private void Update()
    {
    }

    private void OnDisable()
    {
    }
    /// <summary>
    /// ホールに戻る
    /// </summary>
    public void Tap_HallMove()
    {
        if( CD.C_ScreenName != "Hall" ) return;
        groundMoveSystem.Move(Vector3.zero);
    }
    /// <summary>
    /// 外を見る
    /// </summary>
    public void Tap_OutMove()
    {
        // Toggles on CD.C_CallMode: when it is false this enters the outside view, otherwise it
        // returns to the hall. Both branches use the delayed instant jump.
        if( !CD.C_CallMode )
        {
            scUI_Hall.OutSideMode(true);
            scUI_Manager.SwitchModeHall("OutSide");
            groundMoveSystem.MoveNonAnimation( v2_Out );
            return;
        }
        else
        {
            scUI_Hall.OutSideMode( false );
            scUI_Manager.SwitchModeHall( "Hall" );
            groundMoveSystem.MoveNonAnimation( Vector3.zero );
            return;
        }
    }
    /// <summary>
    /// 店内を見る
    /// </summary>
    public void Tap_EatMove()
    {
        // Toggles on CD.C_EatMode, using the animated 0.1-second slide to v2_Eat or back to the
        // origin.
        if( !CD.C_EatMode )
        {
            scUI_Hall.EatInMode( true );        groundMoveSystem.Move( v2_Eat );
            return;
        }
        else
        {
            scUI_Hall.EatInMode( false );       groundMoveSystem.Move( Vector3.zero );
            return;
        }
    }
}
