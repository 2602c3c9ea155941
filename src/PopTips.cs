/*
 * Holds the title and description Text fields of a tips popup. Callers fill both at once through
 * Send, which overwrites their text; the lifecycle methods do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopTips : MonoBehaviour {

	#region MEMBER VARIABLES
	[SerializeField]
	private Text txt_Title;

	[SerializeField]
	private Text txt_Description;
	#endregion
	#region METHODS
	public void Send( string _title, string _description )
	{
		txt_Title.text = _title;
		txt_Description.text = _description;
	}

	#endregion
	#region MONOBEHAVIIOUR
	#region Awake
	void Awake ()
	{
		
	}
	#endregion

	#region OnEnable
	void OnEnable()
	{

	}

	#endregion

	#region Start
	void Start ()
	{
		
	}
	#endregion

	#region Update
	void Update ()
	{

	}
	#endregion

	#region OnDisable
	void OnDisable()
	{

	}
	#endregion

	#endregion
	#region EVENT HANDLERS

	#endregion
}
