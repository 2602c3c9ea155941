using UnityEngine;

public class AdBannerShow : MonoBehaviour
{
    void Awake()
    {
    }

    void OnEnable()
    {
    }

    // Start is called before the first frame update
    void Start()
    {
        // Requests the banner when this object starts; nothing here hides it.
        Ad_Manager.instance.Banner_Show(true);
    }

    // Update is called once per frame
    void Update()
    {
    }

	void OnDisable()
	{
	}
}
