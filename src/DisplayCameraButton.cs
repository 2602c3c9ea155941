/*
 * Hides gBtnCamera for as long as this component is enabled and shows it again when this component
 * is disabled, so its visibility runs opposite to this object's.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayCameraButton : MonoBehaviour
{
	[SerializeField]
	private		GameObject		gBtnCamera;
	#region MEMBER VARIABLES


	
	#endregion

	#region PROPERTIES
	
	#endregion
	#region MONOBEHAVIIOUR
	#region Awake
	private void Awake()
	{
		
	}
	#endregion
	#region OnEnable
	private void OnEnable()
	{
		gBtnCamera.SetActive(false);
	}
	#endregion

	#region Start
	private void Start()
	{
		
	}
	#endregion

	#region Update
	private void Update()
	{
		
	}
	#endregion

	#region OnDisable
	private void OnDisable()
	{
		gBtnCamera.SetActive(true);
	}
	#endregion

	#region 追加予約
	#endregion
	#endregion
	#region METHODS
	#endregion
}
