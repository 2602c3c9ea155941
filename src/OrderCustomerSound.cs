/*
 * Plays one of six assigned clips, chosen at random, each time the object is enabled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OrderCustomerSound : MonoBehaviour
{
    [SerializeField] private AudioClip ac0;
    [SerializeField] private AudioClip ac1;
    [SerializeField] private AudioClip ac2;
    [SerializeField] private AudioClip ac3;
    [SerializeField] private AudioClip ac4;
    [SerializeField] private AudioClip ac5;
    void Awake(){
    }

    void OnEnable() {
        SE.Play( RandomSE() );
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnDisable() {
    }

    AudioClip RandomSE() {
        // Range(0, 6) returns 0 to 5 with equal odds, one value for each clip field.
        switch( UnityEngine.Random.Range( 0, 6 ) ){
        case 5: return ac5;
        case 4: return ac4;
        case 3: return ac3;
        case 2: return ac2;
        case 1: return ac1;
        default: return ac0;
        }
    }
}
