/*
 * Turns a click on this object's Button into a quick popup. After a 0.1 s delay it spawns
 * pf_QuickPopName at the child PopPoint's position, parents it under the scene object named
 * PopQuick, resets its scale and hands it this object's name through QuickPopRecipe.Send.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopQuickController : MonoBehaviour
{
	#region MEMBER VARIABLES
	[SerializeField]
	private GameObject pf_QuickPopName;
	
	// INSTANCE
	private GameObject g_PopPos;
	private GameObject g_PopQuick;
	#endregion
	#region MONOBEHAVIIOUR
	#region Awake
	void Awake ()
	{
		// The field initializer runs before Awake, so this name replaces the empty default.
		BreadName = this.name;
		if (GetComponent<Button> () != null)
			GetComponent<Button> ().onClick.AddListener (PopResourcesLoad);
		g_PopQuick = GameObject.Find ("PopQuick").gameObject;
		g_PopPos = transform.Find( "PopPoint" ).gameObject;
	}
	#endregion
	#region Start
	void Start ()
	{
	}
	#endregion
	#region Update
	void Update ()
	{}
	#endregion
	#endregion
	#region METHODS
	void PopResourcesLoad ()
	{
		Invoke("CreateQuickPop",0.1f);
	}

	void CreateQuickPop()
	{
		var instance = Instantiate( pf_QuickPopName, g_PopPos.transform.position, Quaternion.identity );
		instance.name = "QuickPopName";
		instance.transform.SetParent( g_PopQuick.transform ) ;
		instance.transform.localScale = new Vector3(1,1,1);
		instance.GetComponent<QuickPopRecipe>().Send ( BreadName );
	}
	#endregion
	private string BreadName = "";
}
