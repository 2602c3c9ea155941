/*
 * All lifecycle methods of this component have empty bodies, so attaching it changes nothing.
 */
using UnityEngine;
using UnityEngine.UI.Extensions;

public class MaskEffect : MonoBehaviour {

    private void Awake()
    {

    }

    private void OnEnable() {

    }

    private void Start() {
		
	}

	private void Update() {
		
	}

    private void OnDisable()
    {

    }
}
