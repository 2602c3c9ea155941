/*
 * Counts wheat fed into the machine and turns every iMax wheat, the "FlourCost" value, into one
 * flour. Two counters run separately. AddWheatSystem advances iMachine and the i_flour inventory
 * as soon as a sheaf spawns. AddWheat advances viewMachine, the slider, the label, the bounce and
 * the flour popup only when the sheaf's animation ends. OnDisable writes iMachine back to
 * D_Machine, and OnEnable starts both counters from that value.
 */
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;

public class FlourMachine : MonoBehaviour
{
    int D_Machine { get { return DB.D_Machine; } set { DB.D_Machine = value; } }
	int D_Inventory { get { return DB.Val(DB.D_Inventory , "i_flour"); } set { DB.D_Inventory = DB.Val(DB.D_Inventory , "i_flour" , value); } }
    [SerializeField] private Slider slider;

	[SerializeField] private GameObject g_Flour;
	[SerializeField] private GameObject g_machine;
	[SerializeField] private GameObject gTxtCount;
	[SerializeField] private AudioClip acIn;
	[SerializeField] private AudioClip acOut;

	private Text txtCount;
	private int iMax;
	private int iMachine;
	private int viewMachine;
	private int iFlour;
	private bool setFlour;

	void Awake ()
    {
		txtCount = gTxtCount.GetComponent<Text>();
		iMax = J_Data.iValue("FlourCost" , "value");
	}

	private void OnEnable ()
    {
        iMachine = D_Machine;
        viewMachine = D_Machine;
        slider.value = (float)viewMachine / iMax;
		txtCount.text = viewMachine + "/" + iMax;
	}

	void Start ()
    {
    }

	void Update ()
    {
    }

	private void OnDisable ()
    {
		// Only the logic counter is saved, and the display reloads from it, so sheaves still
		// animating at disable time are already included.
		D_Machine = iMachine;
	}

	public void AddWheatSystem ()
    {
		iMachine++;
		// With iMax 10, the tenth call adds one flour and wraps iMachine back to 0.
		if (iMachine >= iMax)
        {
			D_Inventory++;
			iMachine = 0;
		}
	}

    public void AddWheat()
    {
        MachineAnimation();

        viewMachine++;
        slider.value = (float)viewMachine / iMax;
        // A full bar shows "0/..." as if already emptied.
        int num = viewMachine == iMax ? 0 : viewMachine;
        txtCount.text = num + "/" + iMax;
        if (viewMachine >= iMax)
        {
            slider.value = 0;
            viewMachine = 0;
            CrateFlour();

            iFlour++;
            // Flours made within two seconds are batched: the first one schedules AddCountFlour,
            // later ones only raise iFlour, and that call logs the total and resets it.
            if (!setFlour)
                Invoke("AddCountFlour" , 2);
            setFlour = true;
            // While the "Tutorial" flag is false, a GameObject named "PopTutorial" must exist in
            // the scene for this lookup to succeed.
            if (!EventClass.GetBool("Tutorial"))
                GameObject.Find("PopTutorial").GetComponent<Event_Tutorial>().ActionTutorial();
        }
    }

	void AddCountFlour()
	{
		LogClass.Set("CountFlour" , iFlour);
		iFlour = 0;
		setFlour = false;
	}

	void CrateFlour ()
    {
		SE.Play(acOut);
		GameObject flour = Instantiate(g_Flour , Vector3.zero , Quaternion.identity);//ベースとなるProfabを生きているゲームの中に出現させる親はなし
		flour.transform.SetParent(transform);//アイテムの親を変更
		// The position is set after parenting, so the flour appears at the machine's world
		// position whatever the parent's transform is.
		flour.transform.position = transform.position;
		flour.transform.localScale = Vector3.one;
		flour.name = "pf_Wheat_Sheaf";
		flour.SetActive(true);
	}

	void MachineAnimation ()
    {
		SE.Play(acIn);
		// Squash and stretch: three 0.05-second scale steps, first wide, then tall, then back to
		// 1.
		DOTween.Sequence().Append(
			g_machine.transform.DOScale(new Vector3(1.08f , 0.92f , 1f) , 0.05f)
		).Append(
			g_machine.transform.DOScale(new Vector3(0.92f , 1.08f , 1f) , 0.05f)
		).Append(
			g_machine.transform.DOScale(Vector3.one , 0.05f)
		);
	}
}
