using UnityEngine;

public class Todo_Check : MonoBehaviour
{
    // mission
    [SerializeField] Todo_Batch scTodo_Batch;

	void Awake(){}
	void OnEnable(){}
	void Start(){}
	void Update() { }
	/// <summary>
	/// Rechecks the mission badge whenever this object is hidden.
	/// </summary>
	void OnDisable()
    {
        // todoのメガネチェック呼び出し
        scTodo_Batch.Click();
    }
}
