/*
 * Drives one recipe tile, using the GameObject's own name as the bread key into the saved
 * DB.D_Bread state. When the tile is enabled, state 0 hides it, states 1 and 2 show a dark
 * translucent silhouette with a question mark, and state 3 or higher shows the full-colour sprite.
 * Only state 1 also shows the NEW text. A tap records the recipe in CD.C_SelectRecipe and moves
 * state 1 to 2.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// レシピリスト
/// </summary>
public class RecipeList : MonoBehaviour
{
    [SerializeField] private UnityEngine.U2D.SpriteAtlas sa_Bread;  // bakeryBreadsdを参照
    [SerializeField] private Image img_Bread;                       // 黒シルエット化のために登録
    [SerializeField] private GameObject txt_Question;               // クエスチョンマークテキスト

    private string BreadName = ""; // パン名(オブジェクト名を代入)

    /// <summary>
    /// 初期化
    /// </summary>
    void Awake()
    {
        // The name is taken once in Awake, so renaming the object later does not change the key.
        BreadName = this.name;
        // The tap listener is attached only when a Button sits on this same object.
        if(transform.GetComponent<Button>() != null)
        {
            transform.GetComponent<Button>().onClick.AddListener(TapButton);
        }
    }

    void OnEnable()
    {
        RecipeCheck();
    }

    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// レシピボタンのタップイベント
    /// </summary>
    private void TapButton()
    {
        // レシピを送る
        CD.C_SelectRecipe = BreadName;

        // NEWだったら既出に上げる
        if(D_Bread == 1)
        {
            // Only state 1 moves to 2, so the recipe count is logged once per recipe; state 2
            // still shows the silhouette.
            D_Bread = 2;
            LogClass.Set("RecipeCount");
            NewLavalCheck();
        }
    }

    /// <summary>
    /// レシピの表示を監視
    /// </summary>
    private void RecipeCheck()
    {
        // 未確認状態じゃなければ表示
        if(D_Bread != 0)
        {
            // Runs before the sprite refresh, so the NEW text matches the state just read.
            NewLavalCheck();
        	ReloadSprite(BreadName);
        }
        else
        {
            // A tile in state 0 deactivates itself, so its OnEnable does not run again until
            // something reactivates it.
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// NEW表記を切り分け
    /// </summary>
    private void NewLavalCheck()
    {
        bool bActive = D_Bread == 1;
        transform.Find("Text").gameObject.SetActive(bActive);
    }

    /// <summary>
    /// レシピのスプライトの表示
    /// </summary>
    private void ReloadSprite(string str)
    {
        // 画像切り替え
        img_Bread.sprite = sa_Bread.GetSprite("bread_" + str);

        // 既出＆未確認のときはスプライトを黒くする
        if(D_Bread <= 2)
        {
            // はてな表示
            txt_Question.SetActive(true);
            // 黒色
            img_Bread.color = new Color(0f, 0f, 0f, 0.3f);
        }
        else
        {
            // はてな非表示
            txt_Question.SetActive(false);
            // 元に戻す
            img_Bread.color = new Color(1f, 1f, 1f, 1f);
        }
    }

    /// <summary>
    /// パンのデータ保存場所
    /// </summary>
    /// <value></value>
    private int D_Bread
    {
        get { return DB.Val(DB.D_Bread, BreadName); }
        set { DB.D_Bread = DB.Val(DB.D_Bread, BreadName, value); }
    }
}
