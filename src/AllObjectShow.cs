/*
 * Each time this component is enabled, it sets every direct child's active state to the serialized
 * bShow. Reload restarts the children by switching them off and on again. Only immediate children
 * are visited, so grandchildren keep their own state.
 */
using UnityEngine;

public class AllObjectShow : MonoBehaviour {

    [SerializeField] bool bShow = true;

	void Awake () {	}

    void OnEnable () {
        AllShow(bShow);
    }

    void Start () {
    }

	void Update () {
	}

    void OnDisable () {
    }

    public void AllShow(bool b)
    {
        foreach (Transform ctObject in gameObject.transform)
        {
            if(ctObject.gameObject.activeSelf!=bShow)
            {
                ctObject.gameObject.SetActive(bShow);
            } 
        }
    }

    /// <summary>
    /// Every direct child ends up active. A child that is already active is switched off first, so
    /// its OnDisable and then OnEnable run again.
    /// </summary>
    public void Reload()
    {
        foreach (Transform ctObject in gameObject.transform)
        {
            if (ctObject.gameObject.activeSelf)
            {
                ctObject.gameObject.SetActive(false);
            } 
            ctObject.gameObject.SetActive(true);
        }
    }

}
