/*
 * Lets the player apply one owned fertilizer to the bed in the current area, changing that area's
 * growth figures. Only Eiyo holdings with Qty above zero are listed, ordered by Id.
 * InitScrollItemAtIndex and OnSelect each rebuild the same filtered, sorted list, so a row index
 * maps to the same Id in both. That Id is then used directly as the index into the master Eiyo
 * table. OnSelect stores the Id in idx and opens a confirmation that calls OnUse by name. OnUse
 * checks stock and the bed, applies the effects, tallies the use on the area and decrements stock.
 */
using System.Collections.Generic;
using System.Linq;
using Ralsafen.Ikusei;
using Ralsafen.Data.Model.Master;
using Ralsafen.Data.Model.User;
using UnityEngine;

namespace Ralsafen.Ikusei.Dialog
{
    public class EiyoUse : ViewBase
    {
        protected override string StringTitle
        {
            get
            {
                // With nothing in stock there are no rows, so the title itself carries the
                // empty-holdings message.
                if (NumberOfItems <= 0)
                {
                    return "肥料を使用\n\n\n所持していません。";
                }
                return "肥料を使用";
            }
        }
        protected override int NumberOfItems
        {
            // Counts only holdings still in stock, so the count drops as each fertilizer runs out.
            get { return Haves.Where(o => o.Qty > 0).Count(); }
        }
        protected override string AtlasPath
        {
            get { return "Ikusei/Thumb/UI_Ikusei"; }
        }
        protected override string SpritePrefix
        {
            get { return "eiyou_"; }
        }

        protected override List<global::Ralsafen.Data.Model.User.Have> Haves
        {
            get { return Data.Model.User.Ikusei.Instance.Eiyo; }
        }
        
        protected override void InitScrollItemAtIndex(Transform t, int i)
        {
            // The filter and sort here must match OnSelect exactly. For example, holdings Id 3
            // (Qty 1), Id 0 (Qty 0) and Id 1 (Qty 2) give rows [1, 3], so row 1 is Id 3.
            var l = Haves.Where(o => o.Qty > 0).ToList();
            l.Sort((a, b) => a.Id - b.Id);
            var id = l[i].Id;
            
            Icon(t.gameObject, id);

            var g = Data.Model.Master.Eiyo.Data[id];

            t.FindChild("LabelHave").GetComponent<UILabel>().text = GetQty(id).ToString() + "個所持";
            t.FindChild("LabelTitle").GetComponent<UILabel>().text = g.name;
            t.FindChild("LabelDescription").GetComponent<UILabel>().text = g.description;

            // Hides the price element, because nothing is bought in this dialog.
            t.FindChild("Toggle").GetChild(0).gameObject.SetActive(false);
        }
        
        protected override void OnSelect(Transform t)
        {
            var i = t.GetComponent<ItemObject>().index;
            var l = Haves.Where(o => o.Qty > 0).ToList();
            l.Sort((a, b) => a.Id - b.Id);
            // Here idx holds a holding Id rather than a row index, unlike the purchase dialogs.
            this.idx = l[i].Id;

            var name = Data.Model.Master.Eiyo.Data[idx].name;
            
            DialogControl.CreateWindow(
                name + "を使用して\nよろしいですか?",
                ButtonType.いいえ | ButtonType.はい, this, "OnUse",
                -1);
        }

        private void OnUse()
        {
            var b = UIButton.current;
            if (b == null)
            {
                return;
            }

            var bo = b.GetComponent<ButtonObject>();

            if (bo.type == ButtonType.はい)
            {
                // 使用
                var remaining = GetQty(idx) - 1;
                // remaining is the stock left after this use. A negative value means none is
                // owned, and the player is only told so; nothing changes.
                if(remaining < 0)
                {
                    DialogControl.CreateWindow(
                        "所持数が足りない。",
                        ButtonType.OK, this, "OnClose",
                        -1);

                    return;
                }

                // Effects need a KinshoObject under the current area object. If either is absent,
                // only a notice is shown and stock is untouched.
                var ao = Area.AreaObject;
                if (ao == null)
                {
                    DialogControl.CreateWindow(
                        "菌床がありません。",
                        ButtonType.OK, this, "OnClose",
                        -1);
                    
                    return;
                }

                var ko = ao.GetComponentInChildren<KinshoObject>();
                if (ko == null)
                {
                    DialogControl.CreateWindow(
                        "菌床がありません。",
                        ButtonType.OK, this, "OnClose",
                        -1);
                    
                    return;
                }

                var eiyo = Data.Model.Master.Eiyo.Data[idx];
                var area = ko.Area;

                MonoSingleton<SEManager>.instance.Play(SEType.magic_cure4);
                
                // The use is tallied on the area's UsedEiyo first, and then the bed rebuilds its
                // used-fertilizer table.
                EiyoUse.AddUsedEiyo(area, eiyo.id);
                ko.CreateUsedEiyoTable();
                // Every effect is scaled by DebugScript.HiryoDebug. The change rate is added
                // unconditionally, while the other two effects apply only when their scaled value
                // is positive.
                area.ChangeRate3 += eiyo.change_increase_rate * DebugScript.HiryoDebug;

                var shorteningPercent = eiyo.shortening_growth_seconds * DebugScript.HiryoDebug;
                if(shorteningPercent > 0)
                {
                    var originalSec = KinshoObject.OriginalSeconds(area.KinshoId);
                    // shortening_growth_seconds is applied as a percentage of the bed kind's
                    // original duration. For example, an original of 3600 s at 10 gives 3600 ×
                    // 0.01 × 10 = 360 s removed, truncated to int.
                    area.CompletionSeconds -= (int)(originalSec * 0.01 * shorteningPercent);
                }

                var occurrenceIncrease = eiyo.occurrence_increase_number * DebugScript.HiryoDebug;
                if(occurrenceIncrease > 0)
                {
                    // The saved area's occurrence count is raised, and the same amount is passed
                    // to the live bed object's AddHalf.
                    area.OccurrenceQty += occurrenceIncrease;
                    ko.AddHalf(occurrenceIncrease);
                }
                
                // Stock is written last, so every early return above leaves it unchanged.
                SetQty(idx, remaining);
                return;
            }
        }

        /// <summary>
        /// Keeps one Have per fertilizer Id on the area. A repeat use increments Qty, and a first
        /// use inserts a new entry with Qty 1. The list is re-sorted by Id only on insertion.
        /// </summary>
        private static void AddUsedEiyo(global::Ralsafen.Data.Model.User.Area area, int id)
        {
            global::Ralsafen.Data.Model.User.Have o;
            var x = area.UsedEiyo.Where(a => a.Id == id);
            if(x.Any())
            {
                o = x.First();
                o.Qty++;
            }
            else
            {
                o = new global::Ralsafen.Data.Model.User.Have();
                o.Id = id;
                o.Qty = 1;
                area.UsedEiyo.Add(o);
                area.UsedEiyo.Sort((a, b) => a.Id - b.Id);
            }
        }
    }
}
