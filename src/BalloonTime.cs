using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// While the object is active, it shows a countdown of "BalloonTime" seconds and sets the customer
/// speed-up flag for that whole period.
/// </summary>
public class BalloonTime : MonoBehaviour {

	[SerializeField] GameObject txtTimer;
	[SerializeField] GameObject gMaster;
    [SerializeField] AudioClip acType1;
    [SerializeField] AudioClip acType2;

    private void Awake()
	{

	}

	private void OnEnable () {
		txtTimer.SetActive(true);
		StartCoroutine(CountDownTimer());
	}

	private void Start () {
		
	}
	
	private void Update () {
		
	}

	private void OnDisable () {
		// A countdown cut short ends its speed-up with it; enabling the object again starts a new one.
		DB.D_CustomerSpeedUp = false;
	}

    private IEnumerator CountDownTimer()
    {
		// The flag stays set until the loop finishes, or until disabling the object early stops the
		// coroutine and OnDisable clears it.
		DB.D_CustomerSpeedUp = true;
        txtTimer.SetActive(true);
        Text _txt = txtTimer.GetComponent<Text>();
		gMaster.GetComponent<Animator>().Play("call_megaphone", 0, 0);

        int _iTimer = J_Data.iValue("BalloonTime","value");

        while (true)
		{
			if (_iTimer < 1) break;

			_txt.text = _iTimer.ToString();

			_iTimer--;

            // On each tick there is a one-in-three chance of a jump, then an even choice between
            // the two sounds.
            if (Random.Range(0, 3) == 0)
            {
				gMaster.GetComponent<CharacterAnimation>().Jump();

				var num = Random.Range(0, 2);

				if(num == 1)
                {
                    SE.Play(acType2);

                }
                else
                {
                    SE.Play(acType1);
                }
            }

			yield return new WaitForSeconds(1);
        }

		gMaster.GetComponent<Animator>().Play("give_out", 0, 0);
		txtTimer.SetActive(false);
		
		DB.D_CustomerSpeedUp = false;
		// Deactivating the object ends the effect; enabling it again restarts the countdown.
		gameObject.SetActive(false);
	}
}
