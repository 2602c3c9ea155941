/*
 * Loops a sliding arrow while the object is enabled. Each cycle snaps it to local x -50 at full
 * opacity, slides it to x 50 over 2.5 s, fades it out over 0.3 s and waits 0.5 s, 3.3 s in all.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;



public class Tutorial_Field_Arrow : MonoBehaviour {



    // --------------------------------------------------



    private Sequence xAni;



    // --------------------------------------------------



    void Awake(){
    
    
    }
    void OnEnable(){

        this.Animation();

    }
    void Start(){
    
    
    }
    void Update(){
    
    
    }
    void OnDisable(){

        // Killing the endless sequence here lets the next OnEnable build a fresh one instead of
        // running two loops at once.
        this.xAni.Kill();
    
    }



    // --------------------------------------------------



    private void Animation()
    {
        // The zero-duration first step resets position and alpha, so every loop starts from the
        // same state; this needs a CanvasGroup on the object, and SetLoops(-1) repeats the cycle
        // without end.
        this.xAni = DOTween.Sequence()
            .Append(
                DOTween.Sequence()
                .Join(this.transform.DOLocalMoveX(-50,  0f))
                .Join(this.GetComponent<CanvasGroup>().DOFade(1, 0f))
            )
            .Append(this.transform.DOLocalMoveX(50,   2.5f))
            .Append(this.GetComponent<CanvasGroup>().DOFade(0, 0.3f))
            .AppendInterval(0.5f)
            .SetLoops(-1);
    }

}
