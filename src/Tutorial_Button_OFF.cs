/*
 * Each time this object is enabled, shows gButton if the "Tutorial" event flag is true and hides
 * it otherwise; a flag change while the object is already enabled shows up only on the next
 * enable.
 */
using UnityEngine;
using UnityEngine.UI;



public class Tutorial_Button_OFF : MonoBehaviour {



    // --------------------------------------------------



    [SerializeField] private GameObject gButton;



    // --------------------------------------------------



    void Awake(){
    
    
    }
    void OnEnable(){

        this.gButton.SetActive(EventClass.GetBool("Tutorial"));

    }
    void Start(){
    
    
    }
    void Update(){
    
    
    }
    void OnDisable(){
    
    
    }
    


    // --------------------------------------------------



}
