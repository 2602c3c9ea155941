/*
 * Runs a one-time scripted tutorial the first time Start finds the "Tutorial" event flag false.
 * FirstTutorial shows gFirstOwner, hides the main buttons and starts the EventAction coroutine.
 * The coroutine then moves through fixed stages. At each stage it waits until ActionTutorial sets
 * bStep, clears the flag, and then opens or closes named pops through the PopManager on this
 * GameObject or calls Tutorial_FirstEvent.EventAction with the next number from 1 to 9. The last
 * stage restores the buttons, records the flag, sends an analytics event and swaps gFirstOwner for
 * gInSideOwner.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UniRx;



public class Event_Tutorial : MonoBehaviour {



    // --------------------------------------------------



    [SerializeField] private GameObject gFirstOwner;
    [SerializeField] private GameObject gInSideOwner;
    [SerializeField] private GameObject gAreaCharacter;

    [SerializeField] private GameObject gPopFirstEvent;
    /// <summary>
    /// Cached in Awake from gPopFirstEvent, so that object must carry a Tutorial_FirstEvent
    /// component; every numbered EventAction call in the coroutine goes through this reference.
    /// </summary>
    private Tutorial_FirstEvent scTutorial_FirstEvent;

    [SerializeField] private GameObject gTodo;
    [SerializeField] private GameObject gSub;
    [SerializeField] private GameObject gHall;
    [SerializeField] private GameObject gBtnCamera;



    // --------------------------------------------------



    private bool bStep = false;



    private string sEventName;



    // --------------------------------------------------



    void Awake(){


        // Awake runs before Start, so this reference is ready before FirstTutorial can start the
        // coroutine that uses it.
        this.scTutorial_FirstEvent = gPopFirstEvent.GetComponent<Tutorial_FirstEvent>();
        
    }
    void OnEnable(){
    
    
    }
    void Start(){

        
        FirstTutorial();
        
        
        
    }
    void Update(){


    }
    void OnDisable(){
    
    
    }



    private void FirstTutorial()
    {
        // When the flag is already true, the method leaves the scene as it is, including the
        // buttons that Buttons(false) would otherwise hide.
        if (EventClass.GetBool("Tutorial") == true)
            return;

        // Because of the early return above, this argument is always true, so gFirstOwner is shown
        // whenever the sequence runs.
        gFirstOwner.SetActive(!EventClass.GetBool("Tutorial"));

        this.Buttons(false);

        // The coroutine belongs to this MonoBehaviour, so deactivating its GameObject stops it.
        // The flag is set only in the last stage, so an interrupted tutorial is not recorded as
        // done.
        StartCoroutine(this.EventAction());
    }
    public void ActionTutorial()
    {
        // Sets the one flag that every WaitUntil in EventAction polls. The coroutine clears it
        // right after waking, so one call releases one wait. Calls made while the flag is still
        // true merge into one, and a call made during a WaitForSeconds releases the next wait at
        // once.
        bStep = true;
    }
    private void Buttons(bool b)
    {
        this.gTodo.SetActive(b);
        this.gSub.SetActive(b);
        this.gBtnCamera.SetActive(b);

        // Only the CanvasGroup alpha changes, so gHall is hidden or shown without being
        // deactivated; gHall needs a CanvasGroup component for this to work.
        if (b == false) this.gHall.GetComponent<CanvasGroup>().alpha = 0;
        if (b == true) this.gHall.GetComponent<CanvasGroup>().alpha = 1;
    }



    private IEnumerator EventAction()
    {
        // gInSideOwner stays hidden for the whole sequence and is shown again only in the last
        // stage.
        gInSideOwner.SetActive(false);


        // Every stage follows this pattern: wait for ActionTutorial, clear the flag, then act on a
        // pop.
        yield return new WaitUntil(() => this.bStep);
        this.bStep = false;

        // popTouchBlock opens here and stays open through the scripted dialogue. Later stages
        // close it only for the steps that open popButtonFarmGet, popButtonCooking, popManuel and
        // popBasket, then open it again.
        this.GetComponent<PopManager>().Open("popTouchBlock");

        // --------------------------------------------------

        yield return new WaitUntil(() => this.bStep);
        this.bStep = false;

        this.GetComponent<PopManager>().Open("popFirstEvent");
        // Each EventAction number from 1 to 9 follows an Open of popFirstEvent, one number per
        // stage.
        this.scTutorial_FirstEvent.EventAction(1);



        // --------------------------------------------------

        yield return new WaitUntil(() => this.bStep);
        this.bStep = false;
        this.GetComponent<PopManager>().Open("popButtonKitchen");

        yield return new WaitUntil(() => this.bStep);
        this.bStep = false;

        // Pauses 2 s between the player's step and the next dialogue.
        yield return new WaitForSeconds(2f);

        this.GetComponent<PopManager>().Open("popFirstEvent");
        this.scTutorial_FirstEvent.EventAction(2);



        // --------------------------------------------------

        yield return new WaitUntil(() => this.bStep);
        this.bStep = false;
        this.GetComponent<PopManager>().Open("popButtonFarm");

        yield return new WaitUntil(() => this.bStep);
        this.bStep = false;

        yield return new WaitForSeconds(2f);

        this.GetComponent<PopManager>().Open("popFirstEvent");
        this.scTutorial_FirstEvent.EventAction(3);

        // --------------------------------------------------
        
        yield return new WaitUntil(() => this.bStep);
        this.bStep = false;
        
        // Closed just before popButtonFarmGet opens and reopened one step later, once
        // popButtonFarmGet is closed.
        this.GetComponent<PopManager>().Close("popTouchBlock");
        this.GetComponent<PopManager>().Open("popButtonFarmGet");

        yield return new WaitUntil(() => this.bStep);
        this.bStep = false;

        this.GetComponent<PopManager>().Close("popButtonFarmGet");
        this.GetComponent<PopManager>().Open("popTouchBlock");

        yield return new WaitForSeconds(2f);

        this.GetComponent<PopManager>().Open("popFirstEvent");
        this.scTutorial_FirstEvent.EventAction(4);



        // --------------------------------------------------

        yield return new WaitUntil(() => this.bStep);
        this.bStep = false;
        this.GetComponent<PopManager>().Open("popButtonKitchen");

        yield return new WaitUntil(() => this.bStep);
        this.bStep = false;

        yield return new WaitForSeconds(2f);

        this.GetComponent<PopManager>().Open("popFirstEvent");
        this.scTutorial_FirstEvent.EventAction(5);

        yield return new WaitUntil(() => this.bStep);
        this.bStep = false;

        this.GetComponent<PopManager>().Close("popTouchBlock");
        this.GetComponent<PopManager>().Open("popButtonCooking");



        // --------------------------------------------------

        yield return new WaitUntil(() => this.bStep);
        this.bStep = false;

        // This stage needs two ActionTutorial calls with no pop opened between them: the first
        // closes popButtonCooking and the second reopens popTouchBlock.
        this.GetComponent<PopManager>().Close("popButtonCooking");

        yield return new WaitUntil(() => this.bStep);
        this.bStep = false;
        this.GetComponent<PopManager>().Open("popTouchBlock");

        yield return new WaitForSeconds(2f);
        this.GetComponent<PopManager>().Open("popFirstEvent");
        this.scTutorial_FirstEvent.EventAction(6);

        yield return new WaitUntil(() => this.bStep);
        this.bStep = false;

        this.GetComponent<PopManager>().Close("popTouchBlock");
        // popManuel is opened through PopSub rather than the PopManager component, and this
        // coroutine never closes it.
        PopSub.Open("popManuel");



        // --------------------------------------------------

        yield return new WaitUntil(() => this.bStep);
        this.bStep = false;
        // popOven is opened by one step and closed by the next; a third step is needed before the
        // next dialogue.
        this.GetComponent<PopManager>().Open("popOven");

        yield return new WaitUntil(() => this.bStep);
        this.bStep = false;
        this.GetComponent<PopManager>().Close("popOven");

        yield return new WaitUntil(() => this.bStep);
        this.bStep = false;
        this.GetComponent<PopManager>().Open("popTouchBlock");

        yield return new WaitForSeconds(1f);

        this.GetComponent<PopManager>().Open("popFirstEvent");
        this.scTutorial_FirstEvent.EventAction(7);



        // --------------------------------------------------

        yield return new WaitUntil(() => this.bStep);
        this.bStep = false;
        this.GetComponent<PopManager>().Open("popButtonHall");

        yield return new WaitUntil(() => this.bStep);
        this.bStep = false;
        
        // Only 1 s here and before dialogue 7, against 2 s in the other stages.
        yield return new WaitForSeconds(1f);

        this.GetComponent<PopManager>().Close("popTouchBlock");
        this.GetComponent<PopManager>().Open("popBasket");

        yield return new WaitUntil(() => this.bStep);
        this.bStep = false;

        this.GetComponent<PopManager>().Close("popBasket");

        yield return new WaitUntil(() => this.bStep);
        this.bStep = false;
        this.GetComponent<PopManager>().Open("popFirstEvent");
        this.scTutorial_FirstEvent.EventAction(8);

        yield return new WaitUntil(() => this.bStep);
        this.bStep = false;
        this.GetComponent<PopManager>().Open("popButtonTodo");

        yield return new WaitUntil(() => this.bStep);
        this.bStep = false;
        this.GetComponent<PopManager>().Open("popTouchBlock");

        this.GetComponent<PopManager>().Close("popButtonTodo");

        yield return new WaitForSeconds(2f);

        this.GetComponent<PopManager>().Open("popFirstEvent");
        this.scTutorial_FirstEvent.EventAction(9);



        // --------------------------------------------------

        yield return new WaitUntil(() => this.bStep);
        this.bStep = false;

        this.GetComponent<PopManager>().Close("popTouchBlock");

        Buttons(true);


        // Records the "Tutorial" key, the same key that FirstTutorial and Tutorial_Button_OFF read
        // with GetBool.
        EventClass.Set("Tutorial");
        M_Analytics.instance.SendStoryUnlock("Tutorial_End");
        gFirstOwner.SetActive(false);
        gInSideOwner.SetActive(true);
        // Turning gAreaCharacter off and straight back on makes Unity run OnDisable and then
        // OnEnable on its enabled components, provided its parents are active.
        gAreaCharacter.SetActive(false);
        gAreaCharacter.SetActive(true);

        
    }
}
