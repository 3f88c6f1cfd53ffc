/*
 * Saved player state for growing: owned item lists, collected Shimeji, Slugs and per-area records,
 * all saved and loaded through FileManager under one key. Instance loads the saved copy on first
 * use. When no saved copy exists, it builds a fresh one that owns environment 0. KankyoId,
 * SaveTweeted, SetArea and RemoveArea each write the whole object back right after their change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsafen.Ikusei;
using UnityEngine;

namespace Ralsafen.Data.Model.User
{

	[Serializable]
	public class Ikusei
	{
		private const string key_ikusei = "ikusei";

        /// <summary>
        /// Held XORed with a constant; only KankyoId reads or writes it, and applying the same XOR
        /// again restores the value.
        /// </summary>
        private int _kankyo_id;
		public List<int> Shimeji = new List<int>();
		public List<Shimeji> Zukan = new List<Shimeji>();
		public List<Slugs> Slugs = new List<Slugs>();
		public List<Have> Kinsho = new List<Have>();
		public List<Have> Kankyo = new List<Have>();
		public List<Have> Eiyo = new List<Have>();

		/// <summary>
		/// Maps an id to the short date string of its last SaveTweeted call.
		/// </summary>
		private Dictionary<int, string> RareTweeted = new Dictionary<int, string>();

		public List<Area> _area = new List<Area> ();

		private static Ikusei _ikusei = null;
		public static Ikusei Instance {
			get {
				if (_ikusei == null) {
					_ikusei = Ikusei.Load();
                    if (_ikusei == null) {
                        _ikusei = new Ikusei ();

                        var kankyo_id = 0;
                        // Stores 0 in the XOR form KankyoId expects, so KankyoId returns 0 and
                        // matches the Kankyo entry added below.
                        _ikusei._kankyo_id = kankyo_id ^ 1043915;

                        var have = new Have ();
                        have.Id = kankyo_id;
                        have.Qty = 1;
                        _ikusei.Kankyo.Add (have);
                    }
				}
				return _ikusei;
			}
		}

		static Ikusei Load ()
		{
			// Instance treats a null result as having no saved data.
			return FileManager.Load<Ikusei>(key_ikusei);
		}
		public static void Save(){
			// Writes the static _ikusei, which is the object that Instance returns.
			FileManager.Save(key_ikusei, _ikusei);
		}


        public int KankyoId{
            get{
                return _kankyo_id ^ 1043915;
            }
            set{
                _kankyo_id = value ^ 1043915;
                Save();
                // Each assignment saves immediately and asks a live IkuseiControl to reload its
                // background.
                if (IkuseiControl.Instance != null) IkuseiControl.Instance.LoadBG();
            }
        }

        /// <summary>
        /// Compares calendar days. With no record the fallback is a month ago, giving false; after
        /// SaveTweeted today it gives true until the date changes. Dates round-trip through the
        /// current culture's short date format.
        /// </summary>
        public bool IsTweeted(int id){
            var prev = DateTime.Now.AddMonths(-1).ToShortDateString();
            var now = DateTime.Now.ToShortDateString();
            if (RareTweeted.ContainsKey(id)){
                prev = RareTweeted[id];    
            }
            var prev_date = DateTime.Parse(prev);
            var now_date = DateTime.Parse(now);

            return (prev_date >= now_date);
        }
        public void SaveTweeted(int id){
            var now = DateTime.Now.ToShortDateString();
            if (RareTweeted.ContainsKey(id)){
                RareTweeted[id] = now;    
            } else {
                RareTweeted.Add(id,now);
            }
            Ikusei.Save();
        }


		/// <summary>
		/// Returns the first Area with this id, or null.
		/// </summary>
		public Area GetAreaObj(int id){
			var items =  _area.Where (o => o.Id == id);
			if (items.Any ()) {
				return items.First ();
			} else {
				return null;
			}
		}
		// 命令書
		public Area SetArea(int id,int kinsho_id){
			// An existing Area for the id only gets new KinshoId and StartTime values.
			// OccurrenceQty, CompletionSeconds and ChangeRate3 come from KinshoObject only when
			// the Area is created, so a new kinsho_id on an existing area keeps the old values.
			Area _a = null;
			var items =  _area.Where (a => a.Id == id);
			if (items.Any()) {
                _a = items.First();
				_a.KinshoId = kinsho_id;
                _a.StartTime = DateTime.Now;
			} else {
                _a = new Area();
                _a.Id = id;
				_a.KinshoId = kinsho_id;
				_a.StartTime = DateTime.Now;
                _a.OccurrenceQty = KinshoObject.ShimejiNumber(kinsho_id);
                _a.CompletionSeconds = KinshoObject.CompletionSeconds(kinsho_id);
				_a.ChangeRate3 = KinshoObject.ChangeRate3 (kinsho_id);
				
				_area.Add (_a);
			}
			Save ();
			return _a;
		}
		/// <summary>
		/// Removes by reference, then saves.
		/// </summary>
		public void RemoveArea( Area _a){
			_area.Remove (_a);
			Save ();
		}
	}
}
