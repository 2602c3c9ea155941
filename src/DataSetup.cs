/*
 * Prepares the save data on startup and applies the stored sound and vibration settings. While the
 * Tutorial event count is not above zero, FirstSetup fills the starting dictionaries: levels,
 * bread, placed and owned interior items, ovens, login bonuses, crop timers, volumes, seats,
 * drinks, fashion, ad timers, empty basket and storage tables, and the easy request list. The
 * volume lines run after that call, so a first launch applies the defaults FirstSetup has just
 * written.
 */
using System.Collections.Generic;
using UnityEngine;
using System;


public class DataSetup : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // FirstSetup sets the PlayFirst event, not Tutorial, so this branch runs on each Start
        // until Tutorial has a count above zero.
        if(!EventClass.GetBool("Tutorial"))
        {
            //プレイ開始（初めての起動）
            FirstSetup();
        }
        // A stored Vibration value of 0 turns Taptic off; any other value, including the default
        // 1, turns it on.
        Taptic.tapticOn = DB.Val(DB.D_Volume, "Vibration") == 0 ? false : true;
        BGM.Volume(DB.Val(DB.D_Volume, "BGM"));
        SE.Volume(DB.Val(DB.D_Volume, "SE"));
        Voice.Volume(DB.Val(DB.D_Volume, "Voice"));
    }
	#region プレイ開始時データ
	private void FirstSetup()
	{
		// Each assignment below replaces the whole stored dictionary, so any earlier entries in
		// these tables are gone once this runs.
		EventClass.Set("PlayFirst");
		DB.D_OvenDough = "";
		DB.D_Machine = 20; //パワー

		Dictionary<string, int> pLevel = new Dictionary<string, int>();
		// Two baskets start at level 1 and six at 0. Storage, Oven_0 and Ground_0 start at 1 and
		// the other ovens and grounds at 0. DataRevision later caps the Ground, Oven and Storage
		// levels at 4.
		pLevel.Add("Basket_0", 1);
		pLevel.Add("Basket_1", 1);
		pLevel.Add("Basket_2", 0);
		pLevel.Add("Basket_3", 0);
		pLevel.Add("Basket_4", 0);
		pLevel.Add("Basket_5", 0);
		pLevel.Add("Basket_6", 0);
		pLevel.Add("Basket_7", 0);
		pLevel.Add("Storage", 1);
		pLevel.Add("Oven_0", 1);
		pLevel.Add("Oven_1", 0);
		pLevel.Add("Oven_2", 0);
		pLevel.Add("Ground_0", 1);
		pLevel.Add("Ground_1", 0);
		pLevel.Add("Ground_2", 0);
		pLevel.Add("shopRank", 0);
		pLevel.Add("eatRank", 0);
		pLevel.Add("Coffee", 0);
		pLevel.Add("Water", 0);
		pLevel.Add("Premium", 0);
		DB.D_Level = pLevel;

		Dictionary<string, int> pBread = new Dictionary<string, int>();
		pBread.Add("Mini", 1);
		DB.D_Bread = pBread;

        Dictionary<string, string> pInt = new Dictionary<string, string>();
		

		// Values use the same other@kind@variant strings that key D_InteriorHave below.
		pInt.Add("Wall", "other@wall@default");
		pInt.Add("e_Wall", "other@wall@default");

		pInt.Add("Floor", "other@floor@default");
		pInt.Add("e_Floor", "other@floor@default");

		pInt.Add("Mat", "other@mat@default");
		pInt.Add("e_Mat", "other@mat@default");

		pInt.Add("LesCounter", "other@les_counter@default");

		pInt.Add("e_Counter", "other@eat_counter@default");
		pInt.Add("e_Screen", "other@eat_screen@default");
		pInt.Add("e_Coffee", "other@drink_coffee@default");
		pInt.Add("e_Water", "other@drink_water@default");
		pInt.Add("e_DrinkCounter", "other@drink_counter@default");
		pInt.Add("e_AudioPlayer", "other@player@default");

		pInt.Add("Bread_Table_L", "other@bread_table@default");
		pInt.Add("Bread_Table_C", "other@bread_table@default");
		pInt.Add("Bread_Table_R", "other@bread_table@default");

		pInt.Add("Basket_0", "other@basket@default");
		pInt.Add("Basket_1", "other@basket@default");

		pInt.Add("CeilingLight_L", "other@ceiling_light@default");
		pInt.Add("CeilingLight_C", "other@ceiling_light@default");
		pInt.Add("CeilingLight_R", "other@ceiling_light@default");
		pInt.Add("e_CeilingLight_L", "other@ceiling_light@default");
		pInt.Add("e_CeilingLight_C", "other@ceiling_light@default");
		pInt.Add("e_CeilingLight_R", "other@ceiling_light@default");
		pInt.Add("e_CeilingLight_c0", "other@ceiling_light@default");
		pInt.Add("e_CeilingLight_c1", "other@ceiling_light@default");
		pInt.Add("e_CeilingLight_c2", "other@ceiling_light@default");

		pInt.Add("Decoration_Wall_L", "other@decoration@default");
		pInt.Add("Decoration_Wall_R", "other@decoration@default");
		pInt.Add("e_Decoration_Wall", "other@decoration@default");
		pInt.Add("e_Decoration_Wall_L", "other@decoration@default");
		pInt.Add("e_Decoration_Wall_R", "other@decoration@default");

		pInt.Add("Object_Up_L", "other@premium@default");
		pInt.Add("Counter_Object_L", "other@small@default");
		pInt.Add("Counter_Object_R", "other@small@default");

		pInt.Add("Object_Down_L1", "other@plant@default");
		pInt.Add("Object_Down_L2", "other@stand_light@default");
		pInt.Add("Object_Down_R1", "other@plant@default");
		pInt.Add("Object_Down_R2", "other@stand_light@default");
		pInt.Add("e_Object_Down_L1", "other@plant@default");
		pInt.Add("e_Object_Down_L2", "other@stand_light@default");
		pInt.Add("e_Object_Down_L3", "other@plant@default");

		DB.D_InteriorSet = pInt;

		Dictionary<string, int> pHave = new Dictionary<string, int>();
		// Several counts equal the number of slots given that item above: 2 walls, floors and
		// mats, 3 bread tables, 2 baskets, 2 small objects, 5 decorations and 9 ceiling lights.
		// Plants and stand lights start at 7 with fewer slots in use. Every key starts with
		// other@, which DataRevision's prefix filter keeps.
		pHave.Add("other@wall@default", 2);
		pHave.Add("other@floor@default", 2);
		pHave.Add("other@mat@default", 2);
		pHave.Add("other@les_counter@default", 1);
		pHave.Add("other@drink_coffee@default", 1);
		pHave.Add("other@drink_water@default", 1);
		pHave.Add("other@drink_counter@default", 1);
		pHave.Add("other@eat_counter@default", 1);
		pHave.Add("other@eat_screen@default", 1);
		pHave.Add("other@ceiling_light@default", 9);
		pHave.Add("other@basket@default", 2);
		pHave.Add("other@bread_table@default", 3);
		pHave.Add("other@small@default", 2);
		pHave.Add("other@decoration@default", 5);
		pHave.Add("other@premium@default", 1);
		pHave.Add("other@plant@default", 7);
		pHave.Add("other@stand_light@default", 7);
		pHave.Add("other@player@default", 1);
		pHave.Add("other@music@FairyBakery", 1);
		DB.D_InteriorHave = pHave;
		Dictionary<string, string> pOven = new Dictionary<string, string>();
		pOven.Add("Oven_0", "");
		pOven.Add("Oven_1", "");
		pOven.Add("Oven_2", "");
		DB.D_OvenBread = pOven;
		Dictionary<string, string> pLoginName = new Dictionary<string, string>();
		// Keys run from 1Day to 3Day. The third reward is an item key with a shop@ prefix rather
		// than a plain name.
		pLoginName.Add("1Day", "Note");
		pLoginName.Add("2Day", "Ticket");
		pLoginName.Add("3Day", "shop@mat@herringbone_light_green@4");
		DB.D_LoginBonusName = pLoginName;
		Dictionary<string, float> pGrows = new Dictionary<string, float>();
		// Ten Wheat entries, indices 0 to 9, each set to 1f.
		pGrows.Add("Wheat_0_0", 1f);
		pGrows.Add("Wheat_1_0", 1f);
		pGrows.Add("Wheat_2_0", 1f);
		pGrows.Add("Wheat_3_0", 1f);
		pGrows.Add("Wheat_4_0", 1f);
		pGrows.Add("Wheat_5_0", 1f);
		pGrows.Add("Wheat_6_0", 1f);
		pGrows.Add("Wheat_7_0", 1f);
		pGrows.Add("Wheat_8_0", 1f);
		pGrows.Add("Wheat_9_0", 1f);
		DB.D_GrowsSecondsMax = pGrows;
		Dictionary<string, int> pVolume = new Dictionary<string, int>();
		// Volumes start at 7 and Vibration at 1. Start reads these same keys right after
		// FirstSetup returns.
		pVolume.Add("BGM", 7);
		pVolume.Add("SE", 7);
        pVolume.Add("Voice", 7);
		pVolume.Add("Vibration", 1);
		DB.D_Volume = pVolume;
		Dictionary<string, bool> pChair = new Dictionary<string, bool>();
		// Nine seats: tables 0 to 2, each with positions C, L and R, all false. This table goes to
		// CD.C_EatTable, not to a DB field.
		pChair.Add("Chair_0_C", false);
		pChair.Add("Chair_0_L", false);
		pChair.Add("Chair_0_R", false);
		pChair.Add("Chair_1_C", false);
		pChair.Add("Chair_1_L", false);
		pChair.Add("Chair_1_R", false);
		pChair.Add("Chair_2_C", false);
		pChair.Add("Chair_2_L", false);
		pChair.Add("Chair_2_R", false);
		CD.C_EatTable = pChair;
		Dictionary<string, int> pDrinkCount = new Dictionary<string, int>();
		pDrinkCount.Add("i_coffee", 0);
		pDrinkCount.Add("i_fruit", 0);
		DB.D_DrinkServerCount = pDrinkCount;
		Dictionary<string, bool> pFashion = new Dictionary<string, bool>();
		// Only the default hat starts as true; DataRevision may later add other@hat@cock_gold as
		// false.
		pFashion.Add("other@hat@default", true);
		DB.D_FashionHave = pFashion;
		Dictionary<string, DateTime> pCfTime = new Dictionary<string, DateTime>();
		// The AllBake time is set five minutes after setup.
		pCfTime.Add("AllBake", DateTime.Now.AddMinutes(5f));
		DB.D_AdTime = pCfTime;
        // The basket and storage tables start empty, so DataRevision's repair loops find nothing
        // to remove on a fresh save.
        DB.D_StorageBreadCount = new Dictionary<string, int>();
        DB.D_OvenBread = new Dictionary<string, string>();
        DB.D_OvenTime = new Dictionary<string, DateTime>();
		DB.D_BasketBreadCount = new Dictionary<string, int>();
        DB.D_BasketBreadName = new Dictionary<string, string>();
        DB.D_BasketBreadBad = new Dictionary<string, bool>();
        DB.D_BasketBreadTime = new Dictionary<string, DateTime>();

		//イージーリストの初期値設定
		Dictionary<string, string> pEName = new Dictionary<string, string>();
		// The three easy requests use the names, in the same order, that DataRevision copies into
		// the daily list. Their targets are 5, 50 and 20, each has status 1, and the list
		// refreshes 12 hours after setup.
		pEName.Add("ListItem_0", "CountFlour");
		pEName.Add("ListItem_1", "BakeBread");
		pEName.Add("ListItem_2", "SellGoodBread");
		DB.D_TodoEasyName = pEName;
		Dictionary<string, int> pEnCount = new Dictionary<string, int>();
		pEnCount.Add("ListItem_0", 5);
		pEnCount.Add("ListItem_1", 50);
		pEnCount.Add("ListItem_2", 20);
		DB.D_TodoEasyCount = pEnCount;
		Dictionary<string, int> pEnStatus = new Dictionary<string, int>();
		pEnStatus.Add("ListItem_0", 1);
		pEnStatus.Add("ListItem_1", 1);
		pEnStatus.Add("ListItem_2", 1);
		DB.D_TodoEasyStatus = pEnStatus;
		DB.D_TodoEasyRefresh = DateTime.Now.AddHours(12f);
	}
    #endregion
}
