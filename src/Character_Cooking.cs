/*
 * Plays cooking animation states on the Animator found on the same object, choosing the state from
 * an integer code passed to Send_Character.
 */
using UnityEngine;

public class Character_Cooking : MonoBehaviour
{

    Animator _arCharacter;

    void Awake()
    {
        _arCharacter = GetComponent<Animator>();
    }

    void OnEnable()
    {

    }

    void Start()
    {

    }

    void Update()
    {

    }

    void OnDisable()
    {

    }

    /// <summary>
    /// Each call restarts the chosen state from its beginning on layer 0. Codes 12, 11 and 10 pick
    /// Perfect, Good and Miss, and 0 to 2 pick Cooking_1 to Cooking_3. Any other value, such as 5
    /// or -1, falls to Cooking_0.
    /// </summary>
    public void Send_Character(int _iCount)
    {
        switch (_iCount)
        {
            case 12:
                _arCharacter.Play("Cooking_Perfect", 0, 0f);
                break;
            case 11:
                _arCharacter.Play("Cooking_Good", 0, 0f);
                break;
            case 10:
                _arCharacter.Play("Cooking_Miss", 0, 0f);
                break;
            case 2:
                _arCharacter.Play("Cooking_3", 0, 0f);
                break;
            case 1:
                _arCharacter.Play("Cooking_2", 0, 0f);
                break;
            case 0:
                _arCharacter.Play("Cooking_1", 0, 0f);
                break;
            default:
                _arCharacter.Play("Cooking_0", 0, 0f);
                break;
        }
    }
}
