/*
 * Runs a timed fever event each time this object is enabled. It plays disco music and lowers a
 * ball into view, then turns the lights and the CD.C_Fever flag on for 18 seconds. Afterwards it
 * reverses all of that, tells the UI the fever has ended and deactivates the object.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class Fever_Event : MonoBehaviour
{
    [SerializeField] private UI_Manager scUI_Manager;

    [SerializeField] private GameObject grBall;
    [SerializeField] private GameObject gSpotLight0, gSpotLight1, gSpotLight2, gSpotLight3, gMirrorBallLight;
    [SerializeField] private Stage sc_Stage;
    [SerializeField] private Animator aniBall;

    //---------------------------------------------------------
    void Awake() { }
    void OnEnable() 
    {
        LightGroup(false);
        StartCoroutine(EventAnimation());
    }
    void Start() { }
    void Update() { }

    //---------------------------------------------------------
    IEnumerator EventAnimation()
    {
        BGM.Change("Disco");

        yield return new WaitForSeconds(1);

        grBall.GetComponent<RectTransform>().DOAnchorPosY(0, 3);

        aniBall.Play("Play", 0, 0);
        aniBall.speed = 0;

        // The ball's three-second drop began at 1s, so this wait resumes the frozen ball animation
        // and raises the fever flag at 4.3s, just after the ball arrives.
        yield return new WaitForSeconds(3.3f);

        CD.C_Fever = true;

        aniBall.speed = 1;
        LightGroup(true);

        yield return new WaitForSeconds(18);

        aniBall.speed = 0;

        LightGroup(false);

        CD.C_Fever = false;

        grBall.GetComponent<RectTransform>().DOAnchorPosY(90, 3);

        // The music goes back to the stored choice in DB.D_BGM rather than to a fixed track.
        BGM.Change(DB.D_BGM);

        yield return new WaitForSeconds(2);

        scUI_Manager.Fever(false);

        gameObject.SetActive(false);
    }
    void LightGroup(bool b)
    {
        gSpotLight0.SetActive(b);
        gSpotLight1.SetActive(b);
        gSpotLight2.SetActive(b);
        gSpotLight3.SetActive(b);
        gMirrorBallLight.SetActive(b);
    }
}
