/*
 * Saved list of bought product id strings, loaded on first use through FileManager under the shop
 * key. SaveGot ignores ids already present; otherwise it appends the id, saves, and, when an
 * IkuseiControl exists, tells it to UpdateArea.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Ralsafen.Ikusei;

namespace Ralsafen.Data.Model.User
{
	[Serializable]
	public class Shop
	{
		private const string key_shop = "shop";
		public List<string> Got = new List<string>();
		
		private static Shop _shop = null;
		public static Shop Instance {
			get {
				if (_shop == null) {
					_shop = Shop.Load();
					if (_shop == null) {
						_shop = new Shop ();
					}
				}
				return _shop;
			}
		}

		static Shop Load ()
		{
			return FileManager.Load<Shop>(key_shop);
		}

		static void Save(){
			FileManager.Save(key_shop, Instance);
		}

		public bool IsGot(string id){
			var items =  Got.Where (o => o == id);
			return items.Any();
		}
		public void SaveGot(string id){
			var items =  Got.Where (o => o == id);
			if (items.Any()) return;
			Got.Add (id);
			Save ();
			if (SingletonMonoBehaviour<IkuseiControl>.Instance == null) return;
			SingletonMonoBehaviour<IkuseiControl>.Instance.UpdateArea ();
		}
	}
}
