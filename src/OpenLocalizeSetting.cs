/*
 * Clicking the attached Button calls M_Cover.instance.LocalizeSetting(); the listener is added
 * once in Awake and only if a Button component is present.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenLocalizeSetting : MonoBehaviour {

	// Use this for initialization
	private void Awake()
    {
		if(gameObject.GetComponent<Button>() != null)
        {
            gameObject.GetComponent<Button>().onClick.AddListener(Open);
        }
	}

    private void OnEnable()
    {
    }

    private void Start()
    {

    }

    private void Update()
    {

    }

    private void OnDisable()
    {

    }

    private void Open()
    {
        M_Cover.instance.LocalizeSetting();
    }
}
