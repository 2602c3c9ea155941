/*
 * Empty MonoBehaviour: each lifecycle method is present but does nothing.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour
{
    void Awake()
    {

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
}
