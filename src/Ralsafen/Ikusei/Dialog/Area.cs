/*
 * Shows the player's owned mushroom beds (Kinsho entries with Qty above zero) as a scroll list and
 * places the chosen one in an area. Each row and each selection is built from the same Id-sorted
 * filtered list, so a row index always maps to the same entry. OnSelect stores the chosen Id in
 * idx and opens a yes/no dialog that calls back OnSet by name. On yes, OnSet reduces the count by
 * one, records the bed in the area whose index comes from the static AreaObject, and redraws that
 * area. AreaObject must be set before a selection is confirmed.
 */
using System.Linq;
using UnityEngine;

namespace Ralsafen.Ikusei.Dialog
{
    public class Area : ViewBase
    {
        protected override string StringTitle
        {
            // With nothing owned the title carries an extra "none owned" line, so the empty list
            // still explains itself.
            get { return (NumberOfItems <= 0) ? "菌床の配置\n\n\n所持していません。" : "菌床の配置"; }
        }

        protected override int NumberOfItems
        {
            // Counts only positive-quantity entries, matching the filter used when rows are built
            // and selected.
            get { return Haves.Where(o => o.Qty > 0).Count(); }
        }

        protected override string AtlasPath
        {
            get { return "Ikusei/Thumb/UI_Ikusei"; }
        }

        protected override string SpritePrefix
        {
            get { return "base_"; }
        }

        protected override System.Collections.Generic.List<Data.Model.User.Have> Haves
        {
            get { return Data.Model.User.Ikusei.Instance.Kinsho; }
        }

        protected override void InitScrollItemAtIndex(Transform t, int i)
        {
            // Filtering and sorting must stay identical to OnSelect; e.g. owned Ids 3 and 1 become
            // [1, 3], so row 0 is Id 1 in both places.
            var list = Haves.Where(o => o.Qty > 0).ToList();
            list.Sort((a, b) => a.Id - b.Id);
            var n = list[i];
            Icon(t.gameObject, n.Id);


            // Master data is indexed by the same Id as the owned entry.
            var data = Data.Model.Master.Kinsho.Data[n.Id];
            t.FindChild("LabelHave").GetComponent<UILabel>().text = GetQty(n.Id).ToString() + "個所持";
            t.FindChild("LabelTitle").GetComponent<UILabel>().text = data.name;
            t.FindChild("LabelDescription").GetComponent<UILabel>().text = data.description;
            // The first label under the toggle shows the completion time, and its sibling is
            // hidden.
            t.FindChild("Toggle").GetChild(0).GetChild(0).GetComponent<UILabel>().text = GetTime(data.completion_seconds);
            t.FindChild("Toggle").GetChild(0).GetChild(1).gameObject.SetActive(false);
        }

        /// <summary>
        /// Splits seconds into hours, minutes and seconds and drops zero parts; e.g. 3725 gives
        /// 1時間2分5秒, 3600 gives 1時間, and 0 gives an empty string.
        /// </summary>
        private static string GetTime(int sec)
        {
            string s = string.Empty;
            var hour = sec / 60 / 60;
            var min = sec / 60 % 60;
            sec = sec % 60;
            if (hour > 0)
            {
                s += string.Format("{0}時間", hour);
            }
            if (min > 0)
            {
                s += string.Format("{0}分", min);
            }
            if (sec > 0)
            {
                s += string.Format("{0}秒", sec);
            }
            return s;
        }

        protected override void OnSelect(Transform t)
        {
            int index = t.GetComponent<ItemObject>().index;
            var list = Haves.Where(o => o.Qty > 0).ToList();
            list.Sort((a, b) => a.Id - b.Id);
            // Keeps the Id, not the row index, for OnSet, which runs after the dialog closes.
            idx = list[index].Id;
            string name = Data.Model.Master.Kinsho.Data[idx].name;
            // OnSet is referenced only by this string, so renaming the method breaks the callback.
            GameObject msg = DialogControl.CreateWindow(name + "を置いてよろしいですか?", ButtonType.いいえ | ButtonType.はい, this, "OnSet");
            DialogControl.CloneSprite(msg, t.GetChild(0).GetComponent<UISprite>(), 5);
        }

        private void OnSet()
        {
            var b = UIButton.current;
            // UIButton.current is the NGUI button being clicked; without one there is nothing to
            // act on.
            if (b == null) return;
            var obj = b.GetComponent<ButtonObject>();

            // Only the yes button does anything; no just lets the dialog close.
            switch (obj.type)
            {
                case ButtonType.はい:
                    // A count of 0 would go to -1, so the placement is refused with a message.
                    if ((GetQty(idx) - 1) < 0)
                    {
                        DialogControl.CreateWindow("所持数が足りない。", ButtonType.OK, null, string.Empty);
                        return;
                    }
                    // The count is lowered before the area is assigned and redrawn.
                    SetQty(idx, GetQty(idx) - 1);
                    {
                        // The target area index is read from the ItemObject on the static
                        // AreaObject.
                        int areaIdx = AreaObject.GetComponent<ItemObject>().index;
                        var area = Data.Model.User.Ikusei.Instance.SetArea(areaIdx, idx);
                        ShowArea(AreaObject, area, idx);
                        DialogControl.CloseDialogs();
                    }
                    break;
            }
        }

        /// <summary>
        /// Shared across instances; it holds the area object the dialog places into and must be
        /// assigned before OnSet runs.
        /// </summary>
        public static UnityEngine.GameObject AreaObject;

        /// <summary>
        /// 菌床表示
        /// </summary>
        public static UnityEngine.GameObject _ShowArea(UnityEngine.GameObject parent, Data.Model.User.Area area, int kinsho_id)
        {
            // Clears anything already shown in the area so only one bed remains; Unity destroys
            // these at the end of the frame.
            foreach (Transform child in parent.transform)
            {
                UnityEngine.Object.Destroy(child.gameObject);
            }
            var window = NGUITools.AddChild(parent, SingletonMonoBehaviour<IkuseiControl>.Instance.KinshoPrefab);
            window.transform.localPosition = Vector3.down * 28;
            var sprite = window.GetComponent<UISprite>();
            // Sprite names are one-based and two-digit; e.g. kinsho_id 0 gives base_01 and 11
            // gives base_12.
            var name = string.Format("{0:D2}", kinsho_id + 1);
            sprite.spriteName = "base_" + name;
            sprite.MakePixelPerfect();
            // Higher area Ids get lower depth; area 0 draws at 6 and area 2 at 4.
            sprite.depth = 6 - area.Id;
            UIButton button = window.GetComponent<UIButton>();
            // Replaces any existing click handlers so a click only calls IkuseiControl's
            // OnUseEiyo.
            button.onClick = new System.Collections.Generic.List<EventDelegate>() { new EventDelegate(SingletonMonoBehaviour<IkuseiControl>.Instance, "OnUseEiyo") };

            return window;
        }

        /// <summary>
        /// エリアを表示する
        /// </summary>
        private static void ShowArea(UnityEngine.GameObject parent, Data.Model.User.Area area, int kinsho_id)
        {
            // Builds the bed with _ShowArea, then adds the sound, the chance of an ad button, and
            // the countdown.
            UnityEngine.GameObject window = _ShowArea(parent, area, kinsho_id);
            KinshoObject kobj = window.GetComponent<KinshoObject>();
            MonoSingleton<SEManager>.instance.Play(SEType.cancel6);

            // エリアのどこかに広告アイコンを表示する
            if (Random.Range(0, 10) < 3)
            {
                kobj.ShowAdButton();
            }
            // Starts the area's timer from its stored data.
            kobj.StartCount(area);
        }
    }
}
