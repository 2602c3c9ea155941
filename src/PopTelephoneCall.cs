/*
 * Runs the ringing phone popup. Enabling it resets the phone graphics and starts a loop that plays
 * the ring sound, shakes the phone and flashes three wave graphics. When the shake finishes, its
 * completion calls StartAnimation, which kills the old sequences and builds new ones, so the loop
 * repeats until OnDisable or AnswerThePhone kills it. Answering swaps to the on graphic, waits one
 * second, closes this popup and shows the order creation object.
 */
using UnityEngine;
using DG.Tweening;//DOTween

public class PopTelephoneCall : MonoBehaviour
{
    [SerializeField] private AudioClip acCall;
    [SerializeField] private AudioClip acAnswer;
    [SerializeField] private GameObject gr_Telephone;
    [SerializeField] private GameObject btnButton;
    [SerializeField] private GameObject popOrderCreate;
    [SerializeField] private GameObject gWave_S;
    [SerializeField] private GameObject gWave_M;
    [SerializeField] private GameObject gWave_L;
    [SerializeField] private GameObject gOFF;
    [SerializeField] private GameObject gON;
    /// <summary>
    /// Shake sequence; its OnComplete restarts the ring cycle, so it must be killed to stop
    /// ringing.
    /// </summary>
    Sequence xAni;
    /// <summary>
    /// Wave flash sequence, rebuilt with each ring cycle.
    /// </summary>
    Sequence aWave;

        /// <summary>
        /// オブジェクトが初期化される際に呼ばれます
        /// </summary>
    private void Awake()
    {
    }


    /// <summary>
    /// オブジェクトが有効になった際に呼ばれます
    /// </summary>
    private void OnEnable()
    {
        //--------------------------------
        gOFF.SetActive( true );
        gON.SetActive( false );
        //--------------------------------
        btnButton.SetActive( true );
        gWave_S.SetActive( false );
        gWave_M.SetActive( false );
        gWave_L.SetActive( false );
        StartAnimation();
    }
    private void Start()
    {
    }
    private void Update()
    {
    }



    /// <summary>
    /// オブジェクトが無効になった際に呼ばれます
    /// </summary>
    private void OnDisable()
    {
        // Killing both stops the OnComplete restart, so a hidden popup does not keep ringing.
        xAni.Kill();
        aWave.Kill();
    }



    private void StartAnimation()
    {
        SE.Play( acCall );
        // Kills the old sequences before rebuilding, so only one shake and one wave sequence run
        // at a time.
        xAni.Kill();
        aWave.Kill();
        Animation();
    }


    
    public void AnswerThePhone()
    {
        // Stop cuts the ring sound before the answer sound plays.
        SE.Stop();
        btnButton.SetActive( false );
        SE.Play( acAnswer );

        gWave_S.SetActive( false );
        gWave_M.SetActive( false );
        gWave_L.SetActive( false );
        // Without these kills, the shake's OnComplete would start ringing again after answering.
        xAni.Kill();
        aWave.Kill();

        gOFF.SetActive( false );
        gON.SetActive( true );

        DOTween.Sequence()
                    .Append( gr_Telephone.transform.DOLocalMoveX( 0, 0 ) )
                    .AppendInterval( 1f )
                    .OnComplete( ()=>
                        {
                            gameObject.GetComponent<PopContents>().PopClose();
                            popOrderCreate.SetActive( true );
                        }
                    )
                    ;

    }

    /// <summary>
    /// ゆらゆらアニメーション用です
    /// </summary>
    private void Animation()
    {
        var fTime = 0.05f;

        // Twelve 0.05-second steps swing X to 2, 0, -2, 0 three times, taking 0.6 seconds; a
        // 1-second pause follows, giving one ring cycle every 1.6 seconds.
        xAni = DOTween.Sequence()
                    .Append( gr_Telephone.transform.DOLocalMoveX( 2, fTime ) )
                    .Append( gr_Telephone.transform.DOLocalMoveX( 0, fTime ) )
                    .Append( gr_Telephone.transform.DOLocalMoveX( -2, fTime ) )
                    .Append( gr_Telephone.transform.DOLocalMoveX( 0, fTime ) )

                    .Append( gr_Telephone.transform.DOLocalMoveX( 2, fTime ) )
                    .Append( gr_Telephone.transform.DOLocalMoveX( 0, fTime ) )
                    .Append( gr_Telephone.transform.DOLocalMoveX( -2, fTime ) )
                    .Append( gr_Telephone.transform.DOLocalMoveX( 0, fTime ) )

                    .Append( gr_Telephone.transform.DOLocalMoveX( 2, fTime ) )
                    .Append( gr_Telephone.transform.DOLocalMoveX( 0, fTime ) )
                    .Append( gr_Telephone.transform.DOLocalMoveX( -2, fTime ) )
                    .Append( gr_Telephone.transform.DOLocalMoveX( 0, fTime ) )
                    .AppendInterval( 1f )
                    .OnComplete( ()=>
                        {
                            StartAnimation();
                        }
                    )
                    ;

        //----------------------------
        var tTime = 0.1f;
        // Shows small, medium and large 0.1 seconds apart, then hides them in the same order; the
        // five intervals take 0.5 seconds, inside the shake's 0.6.
        aWave = DOTween.Sequence()
            .AppendCallback(()=>{ gWave_S.SetActive( true ); } )
                .AppendInterval( tTime )
            .AppendCallback(()=>{ gWave_M.SetActive( true ); } )
                .AppendInterval( tTime )
            .AppendCallback(()=>{ gWave_L.SetActive( true ); } )
                .AppendInterval( tTime )

            .AppendCallback(()=>{ gWave_S.SetActive( false ); } )
                .AppendInterval( tTime )
            .AppendCallback(()=>{ gWave_M.SetActive( false ); } )
                .AppendInterval( tTime )
            .AppendCallback(()=>{ gWave_L.SetActive( false ); } )
                ;

    }












}
