/*
 * Static helpers that build dialogs under the DialogControl singleton from two prefabs, so they
 * need Instance to exist. CreateScrollView adds a ScrollViewBase subclass to a dialog instance and
 * initializes it. CreateWindow fills the window's label and has DialogObject add the buttons. Both
 * return the instance's second child. CloseDialogs calls OnClose on the DialogObjects beneath the
 * singleton, and the sprite helpers copy an NGUI sprite, optionally with a coin before-and-after
 * display.
 */
using UnityEngine;

namespace Ralsafen.Ikusei
{
    public class DialogControl : SingletonMonoBehaviour<DialogControl>
    {

        public DialogObject dialog;

        public DialogObject window;

        public static void CloseDialogs(){
            // GetComponentsInChildren skips inactive objects by default, so hidden dialogs are not
            // closed.
            var dialogs = DialogControl.Instance.GetComponentsInChildren<DialogObject> ();
            foreach (var d in dialogs) {
                if (d == null) continue;
                d.OnClose ();
            }
        }
        public static GameObject CreateScrollView<T>() where T:ScrollViewBase{
            var parent = DialogControl.Instance.gameObject;
            var prefab = DialogControl.Instance.dialog.gameObject;
            var obj = NGUITools.AddChild (parent, prefab);
			obj.name = typeof (T).Name;
            // InitScrollView runs right away and relies on the prefab's child order, such as the
            // scroll view sitting at child 1 of child 1.
            var script = obj.AddComponent<T> ();
            script.InitScrollView ();
            return obj.transform.GetChild (1).gameObject;
        }

        public static GameObject CreateWindow(string text,ButtonType buttons, MonoBehaviour target=null,string methodName="",int txtColor=-1){
            var parent = DialogControl.Instance.gameObject;
            var prefab = DialogControl.Instance.window.gameObject;
            var obj = NGUITools.AddChild (parent, prefab);
            var wdw = obj.transform.GetChild(1).gameObject;

			wdw.GetComponentInChildren<UILabel> ().text = text;
            if (txtColor != -1) {
                // txtColor is a decimal int whose bits are RRGGBB: 16744448, which is 0xFF8000,
                // gives r=255, g=128, b=0. The value -1 keeps the prefab's color.
                wdw.GetComponentInChildren<UILabel>().color = HexToColor(txtColor.ToString());
            }


            var dlg = obj.GetComponent<DialogObject>();


            dlg.CreateBtn (buttons,target,methodName);
            return wdw;
        }


        /// <summary>
        /// The string is parsed as decimal digits and then split into bytes; a non-numeric string
        /// makes int.Parse throw FormatException.
        /// </summary>
        public static Color HexToColor(string hexVal)
        {
            // RRGGBB
            int intVal = int.Parse(hexVal);
            int r = (intVal >> 16) & 0xff;
            int g = (intVal >> 8) & 0xff;
            int b = (intVal >> 0) & 0xff;

            return new Color(r / 255f, g / 255f, b / 255f);
        }

        public static UISprite CloneSprite(GameObject parent, UISprite item, int depth = 5)
        {
            var clone = NGUITools.AddWidget<UISprite>(parent, int.MaxValue);
            // Copies atlas, sprite name and size; depth defaults to 5.
            clone.depth = depth;
            clone.name = item.spriteName;
            clone.spriteName = item.spriteName;
            clone.atlas = item.atlas;
            clone.width = item.width;
            clone.height = item.height;
            return clone;
        }
        public static UISprite CloneSpriteWithPrice(GameObject parent, UISprite item, int price)
        {
            UISprite sp = CloneSprite(parent, item);
            sp.transform.localPosition = Vector3.up * 28;

            // Shrinks the sprite to 60% and raises it 28 units, so 100x50 becomes 60x30.
            sp.width = (int)(item.width * 0.6f);
            sp.height = (int)(item.height * 0.6f);
            var floatingWindow = NGUITools.AddChild(parent, SingletonMonoBehaviour<IkuseiControl>.Instance.ChangeWindowPrefab);
            var before = floatingWindow.transform.GetChild(0).GetComponent<UILabel>();
            var after = floatingWindow.transform.GetChild(1).GetComponent<UILabel>();
            // The labels show the current coin total and the total after paying price, for example
            // 500 and 300 for a price of 200; a negative result is shown as is.
            before.text = string.Format("{0}", Data.Model.User.Header.Instance.Coin);
            after.text = string.Format("{0}", Data.Model.User.Header.Instance.Coin - price);
            floatingWindow.transform.GetChild(2).gameObject.SetActive(true);
            // Child 2 is shown and shifted left by the width of the before label.
            floatingWindow.transform.GetChild(2).localPosition += Vector3.left * before.width;
            floatingWindow.transform.localPosition = Vector3.down * 32f;
            return sp;
        }
    }
}
