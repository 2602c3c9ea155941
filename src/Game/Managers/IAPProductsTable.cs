/*
 * Holds the in-game catalogue of real-money products and looks entries up by game type or by store
 * purchase ID. Data is a static list seeded with USD prices that UpdatePrice later overwrites in
 * place. Every lookup scans that shared list in order and returns the first match or null.
 * Currency tags are handed off to GameworkPaymentMgr.
 */
using System.Collections.Generic;
using com.norriria.gameworks;
namespace Game.Managers {
	public class IAPProductstTable {
		/// <summary>
		/// Shared, mutable catalogue; each seeded entry uses its enum name as IconPath, PurchaseID,
		/// ItemName and ItemDesc, and all are consumable. The seeded Price and LocalizedPrice
		/// strings stay in effect until UpdatePrice overwrites them.
		/// </summary>
		public static List<IAPProdcutItem> Data = new List<IAPProdcutItem> {

			/////////////////////////Real Money IAP Products////////////////////////
			new IAPProdcutItem { GameIAPType = E_ITEMIAPType.coin_s, IconPath = "coin_s", PurchaseID = "coin_s",
				IsConsumable = true, ItemName = "coin_s", ItemDesc = "coin_s", Price = "1.99", LocalizedPrice = "1.99", CurrencyType = "USD", },
			new IAPProdcutItem { GameIAPType = E_ITEMIAPType.coin_m, IconPath = "coin_m", PurchaseID = "coin_m",
				IsConsumable = true, ItemName = "coin_m", ItemDesc = "coin_m", Price = "6.99", LocalizedPrice = "6.99", CurrencyType = "USD", },
			new IAPProdcutItem { GameIAPType = E_ITEMIAPType.coin_l, IconPath = "coin_l", PurchaseID = "coin_l",
				IsConsumable = true, ItemName = "coin_l", ItemDesc = "coin_l", Price = "14.99", LocalizedPrice = "14.99", CurrencyType = "USD", },

			new IAPProdcutItem { GameIAPType = E_ITEMIAPType.heart_s, IconPath = "heart_s", PurchaseID = "heart_s",
				IsConsumable = true, ItemName = "heart_s", ItemDesc = "heart_s", Price = "1.99", LocalizedPrice = "1.99", CurrencyType = "USD", },
			new IAPProdcutItem { GameIAPType = E_ITEMIAPType.heart_m, IconPath = "heart_m", PurchaseID = "heart_m",
				IsConsumable = true, ItemName = "heart_m", ItemDesc = "heart_m", Price = "6.99", LocalizedPrice = "6.99", CurrencyType = "USD", },
			new IAPProdcutItem { GameIAPType = E_ITEMIAPType.heart_l, IconPath = "heart_l", PurchaseID = "heart_l",
				IsConsumable = true, ItemName = "heart_l", ItemDesc = "heart_l", Price = "14.99", LocalizedPrice = "14.99", CurrencyType = "USD", },

			new IAPProdcutItem { GameIAPType = E_ITEMIAPType.ticket_s, IconPath = "ticket_s", PurchaseID = "ticket_s",
				IsConsumable = true, ItemName = "ticket_s", ItemDesc = "ticket_s", Price = "1.99", LocalizedPrice = "1.99", CurrencyType = "USD", },
			new IAPProdcutItem { GameIAPType = E_ITEMIAPType.ticket_m, IconPath = "ticket_m", PurchaseID = "ticket_m",
				IsConsumable = true, ItemName = "ticket_m", ItemDesc = "ticket_m", Price = "6.99", LocalizedPrice = "6.99", CurrencyType = "USD", },
			new IAPProdcutItem { GameIAPType = E_ITEMIAPType.ticket_l, IconPath = "ticket_l", PurchaseID = "ticket_l",
				IsConsumable = true, ItemName = "ticket_l", ItemDesc = "ticket_l", Price = "14.99", LocalizedPrice = "14.99", CurrencyType = "USD", },

			new IAPProdcutItem { GameIAPType = E_ITEMIAPType.stamp_s, IconPath = "stamp_s", PurchaseID = "stamp_s",
				IsConsumable = true, ItemName = "stamp_s", ItemDesc = "stamp_s", Price = "1.99", LocalizedPrice = "1.99", CurrencyType = "USD", },
			new IAPProdcutItem { GameIAPType = E_ITEMIAPType.stamp_m, IconPath = "stamp_m", PurchaseID = "stamp_m",
				IsConsumable = true, ItemName = "stamp_m", ItemDesc = "stamp_m", Price = "6.99", LocalizedPrice = "6.99", CurrencyType = "USD", },
			new IAPProdcutItem { GameIAPType = E_ITEMIAPType.stamp_l, IconPath = "stamp_l", PurchaseID = "stamp_l",
				IsConsumable = true, ItemName = "stamp_l", ItemDesc = "stamp_l", Price = "14.99", LocalizedPrice = "14.99", CurrencyType = "USD", },
			new IAPProdcutItem { GameIAPType = E_ITEMIAPType.stamp_xl, IconPath = "stamp_xl", PurchaseID = "stamp_xl",
				IsConsumable = true, ItemName = "stamp_xl", ItemDesc = "stamp_xl", Price = "32.99", LocalizedPrice = "32.99", CurrencyType = "USD", },

			new IAPProdcutItem { GameIAPType = E_ITEMIAPType.support_xs, IconPath = "support_xs", PurchaseID = "support_xs",
				IsConsumable = true, ItemName = "support_xs", ItemDesc = "support_xs", Price = "0.99", LocalizedPrice = "0.99", CurrencyType = "USD", },
			new IAPProdcutItem { GameIAPType = E_ITEMIAPType.support_s, IconPath = "support_s", PurchaseID = "support_s",
				IsConsumable = true, ItemName = "support_s", ItemDesc = "support_s", Price = "2.99", LocalizedPrice = "2.99", CurrencyType = "USD", },
			new IAPProdcutItem { GameIAPType = E_ITEMIAPType.support_m, IconPath = "support_m", PurchaseID = "support_m",
				IsConsumable = true, ItemName = "support_m", ItemDesc = "support_m", Price = "4.99", LocalizedPrice = "4.99", CurrencyType = "USD", },
			new IAPProdcutItem { GameIAPType = E_ITEMIAPType.support_l, IconPath = "support_l", PurchaseID = "support_l",
				IsConsumable = true, ItemName = "support_l", ItemDesc = "support_l", Price = "9.99", LocalizedPrice = "9.99", CurrencyType = "USD", },
			new IAPProdcutItem { GameIAPType = E_ITEMIAPType.support_xl, IconPath = "support_xl", PurchaseID = "support_xl",
				IsConsumable = true, ItemName = "support_xl", ItemDesc = "support_xl", Price = "19.99", LocalizedPrice = "19.99", CurrencyType = "USD", },

		};

		/// <summary>
		/// 透過商品表的E_ITEMIAPType取得商品
		/// </summary>
		public static IAPProdcutItem GetItem(E_ITEMIAPType iaptype) {
			IAPProdcutItem item = null;

			// Linear scan in list order; if two entries shared a type, the earlier one would win.
			for (int i = 0; i < Data.Count; i++) {
				if (Data[i].GameIAPType.Equals(iaptype)) {
					item = Data[i];
					break;
				}
			}
			// Null when no entry has the given type, so callers must check before using the
			// result.
			return item;
		}

		/// <summary>
		/// Matches PurchaseID ignoring case by lower-casing both sides, so "COIN_S" finds the
		/// coin_s entry; returns null when nothing matches.
		/// </summary>
		public static IAPProdcutItem GetItem(string key) {
			IAPProdcutItem item = null;

			for (int i = 0; i < Data.Count; i++) {
				// key must not be null, since ToLower is called on it for each entry compared.
				if (Data[i].PurchaseID.ToLower().Equals(key.ToLower())) {
					item = Data[i];
					break;
				}
			}
			return item;
		}

		/// <summary>
		/// 更新列表價格
		/// </summary>
		public static void UpdatePrice(Dictionary<string, GProductPrice> priceTable) {
			// Entries whose PurchaseID is absent from priceTable keep their current price fields,
			// so a partial table updates only the listed products.
			for (int i = 0; i < Data.Count; i++) {
				IAPProdcutItem temp = Data[i];
				// The lookup uses the dictionary's own key comparison, unlike GetItem(string),
				// which ignores case; a key "COIN_S" in a default dictionary would not update
				// coin_s.
				if (priceTable.ContainsKey(temp.PurchaseID)) {
					// All three price fields come from the same GProductPrice, so a price and its
					// currency never mix sources; e.g. an entry {Price "1.99", LocalizedPrice
					// "€2,29", CurrencyType "EUR"} replaces coin_s's USD values.
					temp.Price = priceTable[temp.PurchaseID].Price;
					temp.LocalizedPrice = priceTable[temp.PurchaseID].LocalizedPrice;
					temp.CurrencyType = priceTable[temp.PurchaseID].CurrencyType;
					// temp refers to the same object held in the list, so the field writes above
					// already changed that entry; this stores the same reference back.
					Data[i] = temp;
				}
			}
		}

		public static string GetCurrencyTag(string c) {
			// Passes the currency code straight to GameworkPaymentMgr, which supplies the tag.
			return GameworkPaymentMgr.GetCurrencyTag(c);
		}
	}
	/// <summary>
	/// One catalogue row; a plain mutable class, so every holder of a reference sees UpdatePrice's
	/// changes.
	/// </summary>
	public class IAPProdcutItem {
		public E_ITEMIAPType GameIAPType;
		public string IconPath;
		public string PurchaseID;
		public bool IsConsumable;
		public string ItemName;
		public string ItemDesc;
		/// <summary>
		/// Prices are kept as strings and never parsed here.
		/// </summary>
		public string Price;
		public string LocalizedPrice;
		/// <summary>
		/// Defaults to "USD" when an initializer omits it; the other string fields default to null.
		/// </summary>
		public string CurrencyType = "USD";
	}

}
