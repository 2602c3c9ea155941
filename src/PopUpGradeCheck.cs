/*
 * Confirmation popup for an upgrade. SendCheck stores the action to run and shows the cost and a
 * message; TapUpGrade runs that action, ignoring further taps until a delayed reset clears the Tap
 * flag.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PopUpGradeCheck : MonoBehaviour
{
    #region MEMBER VARIABLES
    [SerializeField]
    private Text txtCost;
    [SerializeField]
    private FlowText scFlowText;

    #endregion

    #region PROPERTIES
    private Action aAction;
    private bool Tap;
    #endregion

    #region MONOBEHAVIOUR METHODS

    private void Awake()
    {

    }

    private void OnEnable()
    {
        Tap = false;
    }

    private void Start()
    {

    }

    private void Update()
    {

    }

    private void OnDisable()
    {
        Tap = false;
    }
    #endregion

    #region METHODS
    public void SendCheck(Action _action, string _sText, int _cost)
    {
        aAction = _action;
        txtCost.text = _cost.ToString();
        scFlowText.Send(_sText);
    }

    public void TapUpGrade()
    {
        // Every tap, even an ignored one, schedules ButtonON 0.4 s later. SendCheck must run
        // first, or aAction is null.
        Invoke("ButtonON", 0.4f);
        if (Tap == true)
        {
            return;
        }
        Tap = true;
        aAction();
    }

    private void ButtonON()
    {
        Tap = false;
    }
    #endregion
}
