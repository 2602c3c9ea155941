using UnityEngine;
using DG.Tweening;
using System;

public class CC_Move : MonoBehaviour
{

    [SerializeField] private GameObject g_Character; // 캐릭터

    [SerializeField] private GameObject g_Balloon;   // 말풍선

    private CC_Manager sc_CC_Manager;

    private CC_Motion sc_CC_Motion;  // 모션

    private Action aCallback;      // callback

    private Sequence xAni;         // 애니메이션

    private string sDirection;     // 방향

    private bool bMoving;          // 이동중 여부






    private void Awake()
    {
        sc_CC_Manager     = GetComponent<CC_Manager>();

        sc_CC_Motion      = g_Character.GetComponent<CC_Motion>();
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


    private void OnDisable()
    {
        
    }











    // 다음 이동
    public void NextMove(Action _action, GameObject _gNextPoint)
    {

        // CC_Manager에서 실행시킨 CallBack 함수 받아오기
        MoveAction(_action, _gNextPoint);

        bMoving = true;  // 이동중 여부

        // ▶▶▶▶▶ 다음 목표에 따라 캐릭터 모습 바꾸기
        float _fDegree = MoveAngle(_gNextPoint);

        // Angles from Atan2 run from -180 to 180: within 30 degrees of 0 faces right, 30–150 is
        // back, -30 to -150 is front. Exactly ±30 or ±150 fall through to left.
        if(_fDegree < 30 && _fDegree > -30)  // 오 
        {
            sDirection = "R";

            sc_CC_Motion.Reload("R_Walk");
        }
        else if(_fDegree < 150 && _fDegree > 30)  // 상
        {
            sDirection = "B";

            sc_CC_Motion.Reload("B_Walk");
        }
        else if(_fDegree < -30 && _fDegree > -150)  // 하
        {
            sDirection = "F";

            sc_CC_Motion.Reload("F_Walk");
        }
        else  // 왼
        {
            sDirection = "L";

            sc_CC_Motion.Reload("L_Walk");
        }


    }



    // 애니메이션 속도 변경
    public void TimeScale(float fSpeed)
    {
        xAni.timeScale = fSpeed;
    }




    // ▶ 목표지점 이동
    private void MoveAction(Action _action, GameObject _gNextPoint)
    {

        // Killing the previous sequence stops an unfinished move from firing its callback and
        // fighting the new tween.
        xAni.Kill();  // 이전 Dotween을 제거한다.


			Vector3 StartValue    = transform.localPosition;  // 시작 위치

            Vector3 DestValue     = MovePosition(_gNextPoint);  // 랜덤 값이 포함된 상세 목표 지점

            float _fRange         = Vector2.Distance(StartValue, DestValue); // 거리

			// Duration grows with distance: 150 units take 10 s at normal speed (/15) and 6 s with
			// speed-up (/25).
			float _fTime          = DB.D_CustomerSpeedUp ? _fRange/25 : _fRange/15;  // 고속 이동 여부에 따른 이동 속도 차이


            xAni = DOTween.Sequence()
					
                    .Append(transform.DOLocalMove(DestValue,_fTime))    // DOTween 이동 적용

					.OnComplete(()=>{     // 이동 완료 후

                        // bMoving must be cleared before AutoStopAnimation, which only swaps to
                        // the stop pose when not moving.
                        bMoving         = false;

                        AutoStopAnimation();  // 자동 멈춤 애니메이션

						// The callback runs after the stop pose is set, so it may destroy the
						// object last.
						_action();             // callback
						
					});
    }



    // 자동 멈춤 애니메이션
    void AutoStopAnimation()
    {
        if(bMoving == false)
        {
            sc_CC_Motion.Reload(sDirection + "_Stop");
        }
    }



    // ▶ 목표지점 이동 - 상세정보 목표지점
    private Vector3 MovePosition(GameObject _gNextPoint)
    {

        Vector3    aPosition = _gNextPoint.transform.localPosition;  // 다음 목표지점의 좌표


        // 다음 목표지점의 칸 사이즈/2
        float     _fRange_X = _gNextPoint.GetComponent<RectTransform>().sizeDelta.x/2;
        // Half the target's rect size bounds the offset, keeping the random point inside the area;
        // a 100×40 rect allows ±50 x and ±20 y.
        float     _fRange_Y = _gNextPoint.GetComponent<RectTransform>().sizeDelta.y/2;

        // 다음 목표지점의 좌표에 랜덤 적용
        aPosition.x         = aPosition.x + UnityEngine.Random.Range(-_fRange_X, _fRange_X);
        aPosition.y         = aPosition.y + UnityEngine.Random.Range(-_fRange_Y, _fRange_Y);
        // Copying y into z makes customers lower on screen sit nearer the camera so they draw in
        // front.
        aPosition.z         = aPosition.y; // 포깅 적용을 위해 고정값 추가

        return             aPosition;
    }





    // ▶ 목표지점 이동 - 다음 이동과의 각도 구하기
    private float MoveAngle(GameObject _gNextPoint)
    {
        Vector3 _vCenter = transform.localPosition;
        
        // The angle uses the target's centre, not the randomized destination, so the facing can
        // differ slightly from the actual path.
        Vector3 _vTarget = _gNextPoint.transform.localPosition - _vCenter;

        float _fAngle    = Mathf.Atan2(_vTarget.y,_vTarget.x) * Mathf.Rad2Deg;

        return _fAngle;
    }



    
}
