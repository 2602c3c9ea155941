using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Game state shared between scenes. Static fields last as long as the process and are not reset
/// here when a scene loads.
/// </summary>
public static class CD
{
    // 選択中の居住区
    public static GameObject C_SelectInterior;

    /// <summary>CC新規作成の共有項目</summary>
    public static Texture2D C_Screenshot = null;
    /// <summary>CC新規作成の共有項目</summary>
    public static string C_ScreenName = "";

    /// <summary> 試食モードか </summary>
    public static bool C_EatMode = false;

    /// <summary> 編集モードか </summary>
    public static bool C_EditMode = false;
    /// <summary> コールモード </summary>
    public static bool C_CallMode = false;

    /// <summary> フィーバー状態か </summary>
    public static bool C_Fever = false;
    /// <summary> 現在選択中のバッグ </summary>
    public static Dictionary<string, int> C_ShopBag = new Dictionary<string, int>();
    /// <summary> 選択レシピ </summary>
    public static string C_SelectRecipe = "";

    /// <summary> SabScene / FastOrderShop | 試合時の店名を表示する用 </summary>
    public static string C_FastScreenName = "";

    /// <summary> SabScene / SabMenu </summary>
    public static Dictionary<string, bool> C_EatTable = new Dictionary<string, bool>();

    /// <summary> SabScene / MissionFood </summary>
    public static int C_CustomerCount = 0;

    /// <summary> Action集合 </summary>
    public static Action C_Action = null;

    /// <summary> 管理店舗限定　表示時は編集のみできる状態 </summary>
    public static bool C_DeleteOnly = false;

    public static bool C_AdShowEvent = false;

    /// <summary> ショップの場所 </summary>
    public static string C_ShopPosition = "";
}
