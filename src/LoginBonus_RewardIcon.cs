/*
 * Picks the icon for a login-bonus day by reading the reward name stored for DayName and mapping
 * it to one of the Inspector sprites, refreshed on each enable.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoginBonus_RewardIcon : MonoBehaviour
{
    [SerializeField] private string DayName;
    
    [SerializeField] private Sprite Coin;
    [SerializeField] private Sprite Ticket;
    [SerializeField] private Sprite Heart;
    [SerializeField] private Sprite Note;
    [SerializeField] private Sprite Powder;
    [SerializeField] private Sprite Box;
 
    void Awake()
    {
        
    }

    void OnEnable()
    {
        ImageReload();
    }

    void Start()
    {

    }

    void Update()
    {

    }

    void OnDisable()
    {

    }

    public void ImageReload()
    {
        string _name =  D_LoginBonusName(DayName);
        Debug.Log("_rewardName ：" + _name);

        Sprite _sp;
        switch (_name)
        {
            case "Powder" : _sp = Powder; break;
            case "Note" : _sp = Note; break;
            case "Heart" : _sp = Heart; break;
            case "Ticket" : _sp = Ticket; break;
            case "Coin" : _sp = Coin; break;
            // Any name other than the five listed, including the interior rewards that
            // popLoginBonusResult counts as furniture, shows the Box sprite.
            default : _sp = Box; break;
        }

        GetComponent<Image>().sprite = _sp;     
    }

    string D_LoginBonusName(string s){
		return DB.Val(DB.D_LoginBonusName,s);
	}

	void D_LoginBonusName(string s,string value){
		DB.D_LoginBonusName = DB.Val(DB.D_LoginBonusName,s,value); 
	}
}
