using UnityEngine;

// TodoのやりたいことをToggleButtonで切り替える
public class Todo_CategorySwitcher : MonoBehaviour
{
    [SerializeField] GameObject ttl_Todo;
    [SerializeField] GameObject ttl_Easy;
    [SerializeField] GameObject ttl_Daily;
    [SerializeField] GameObject scroll_Todo;
    [SerializeField] GameObject scroll_Easy;
    [SerializeField] GameObject scroll_Daily;



    void Awake(){}
    void OnEnable(){ButtonTab("Todo"); }
    void Start(){}
    void Update(){}
    void OnDisable(){}

    // タブをクリックした時、対象以外の非表示、対象を表示
    // Todo_HeaderTab
    public void ButtonTab(string _tab)
    {
        ttl_Todo.SetActive(_tab == "Todo");
        ttl_Easy.SetActive(_tab == "Easy");
        ttl_Daily.SetActive(_tab == "Daily");
        scroll_Todo.SetActive(_tab == "Todo");
        scroll_Easy.SetActive(_tab == "Easy");
        scroll_Daily.SetActive(_tab == "Daily");
    }
}
