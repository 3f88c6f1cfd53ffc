/*
 * Lists every fertilizer entry in the master Eiyo table as a purchase row and sells them for
 * coins, one unit per confirmation. The overridden properties supply the row count, atlas, sprite
 * prefix and holdings. OnSelect records the tapped row in idx and opens a confirmation window that
 * calls OnBuy by name. OnBuy reads idx back, so idx must hold the same row between the two calls.
 * Owned counts are kept in the user's Ikusei Eiyo list and are read and changed through GetQty and
 * AddQty.
 */
using System.Collections.Generic;
using Ralsafen.Ikusei;
using Ralsafen.Data.Model.Master;
using Ralsafen.Data.Model.User;
using UnityEngine;

namespace Ralsafen.Ikusei.Dialog
{
    public class Eiyo : ViewBase
    {
        protected override string StringTitle
        {
            get { return "肥料の購入"; }
        }
        protected override int NumberOfItems
        {
            // The row count is the full master table, so the row index i is also the master index
            // and the id passed to Icon and GetQty.
            get { return Data.Model.Master.Eiyo.Data.Count; }
        }
        protected override string AtlasPath
        {
            get { return "Ikusei/Thumb/UI_Ikusei"; }
        }
        protected override string SpritePrefix
        {
            get { return "eiyou_"; }
        }

        /// <summary>
        /// Holdings come from the user's Ikusei Eiyo list. EiyoUse reads and decrements the same
        /// list.
        /// </summary>
        protected override List<global::Ralsafen.Data.Model.User.Have> Haves
        {
            get { return Data.Model.User.Ikusei.Instance.Eiyo; }
        }
        
        protected override void InitScrollItemAtIndex(Transform t, int i)
        {
            Icon(t.gameObject, i);

            var g = Data.Model.Master.Eiyo.Data[i];

            t.FindChild("LabelHave").GetComponent<UILabel>().text = GetQty(i).ToString() + "個所持";
            t.FindChild("LabelTitle").GetComponent<UILabel>().text = g.name;
            t.FindChild("LabelDescription").GetComponent<UILabel>().text = g.description;

            // The price label sits two levels under the Toggle's first child. The prefab must keep
            // that nesting or this lookup fails.
            t.FindChild("Toggle").GetChild(0).GetChild(0).GetComponent<UILabel>().text = g.price.ToString();
        }
        
        protected override void OnSelect(Transform t)
        {
            this.idx = t.GetComponent<ItemObject>().index;

            var name = Data.Model.Master.Eiyo.Data[idx].name;

            // Coins are checked before asking. A player who cannot afford the item gets only an OK
            // notice, and OnBuy is never reached.
            if (Data.Model.User.Header.Instance.Coin < Data.Model.Master.Eiyo.Data[idx].price)
            {
                DialogControl.CreateWindow(
                    "コインが足りません。\nリズムゲームを遊んでコインをゲットしよう！",
                    ButtonType.OK, null, string.Empty,
                    -1);
                return;
            }

            // The window invokes OnBuy on this instance by method name, so that method must keep
            // this exact name.
            var wt = DialogControl.CreateWindow(
                name + "を\n購入しますか?",
                ButtonType.いいえ | ButtonType.はい, this, "OnBuy",
                -1);

            DialogControl.CloneSpriteWithPrice(wt, t.GetChild(0).GetComponent<UISprite>(), Data.Model.Master.Eiyo.Data[idx].price);
        }

        private void OnBuy()
        {
            // Only the pressed window button reaches here through UIButton.current. Any button
            // type other than yes does nothing.
            var b = UIButton.current;
            if (b == null)
            {
                return;
            }

            var bo = b.GetComponent<ButtonObject>();

            if (bo.type == ButtonType.はい)
            {
                // 購入
                AddQty(idx, 1);

                // This subtracts the same price that OnSelect compared against the coin balance.
                // The quantity has already been raised by one at this point.
                Data.Model.User.Header.Instance.Coin -= Data.Model.Master.Eiyo.Data[idx].price;

                var name = Data.Model.Master.Eiyo.Data[idx].name;

                var wt = DialogControl.CreateWindow(
                    name + "を\n購入しました。",
                    ButtonType.OK, null, string.Empty,
                    -1);

                // A before/after pane is attached under the result window, with child 0 showing
                // the old count and child 1 the new one. For example, with 2 owned, AddQty makes
                // it 3, and the pane reads 2 and 3.
                var wtc = NGUITools.AddChild(wt, IkuseiControl.Instance.ChangeWindowPrefab);
                wtc.transform.GetChild(0).GetComponent<UILabel>().text = string.Format("{0}", GetQty(idx) - 1);
                wtc.transform.GetChild(1).GetComponent<UILabel>().text = string.Format("{0}", GetQty(idx));
                
                return;
            }
        }
    }
}
