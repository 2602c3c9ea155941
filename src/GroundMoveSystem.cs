/*
 * Moves the RectTransform this script is on to a local position, either with a 0.1-second DOTween
 * slide or by an instant jump after a 0.3-second wait.
 */
using UnityEngine;
using DG.Tweening;//DOTween

public class GroundMoveSystem : MonoBehaviour
{
    private Vector3 v3_Map;
    private RectTransform r_Map;
    private bool bDoor;

    private void Awake()
    {
        r_Map = gameObject.GetComponent<RectTransform>();
    }
    private void Start()
    {
    }

    public void Move( Vector2 v3 )
    {
        MapMove( v3 );
    }
    public void MoveNonAnimation( Vector2 v3 )
    {
        // The zero-duration tween still runs inside the sequence, so the jump lands after the
        // interval.
        DOTween.Sequence()
                        .AppendInterval( 0.3f )
                        .Append( r_Map.DOLocalMove( v3, 0f ) );
    }
    /// <summary>
    /// マップの移動関数です
    /// </summary>
    /// <param name="v3"></param>
    private void MapMove( Vector2 v3 )
    {
        r_Map.DOLocalMove( v3, 0.1f );
    }


}
