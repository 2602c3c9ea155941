/*
 * Opens the "popEditFashion" main popup when the attached Button is clicked, passing this
 * GameObject's name as the popup's argument.
 */
using UnityEngine;
using UnityEngine.UI;

public class FashionEditButton : MonoBehaviour {

    private void Awake()
    {
        if (gameObject.GetComponent<Button>() != null)
        {
            // Registered in Awake, which runs once, so re-enabling the object does not add a
            // second listener.
            gameObject.GetComponent<Button>().onClick.AddListener(Action);
        }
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

    private void Action()
    {
        PopMain.Open("popEditFashion", this.name);
    }

}
