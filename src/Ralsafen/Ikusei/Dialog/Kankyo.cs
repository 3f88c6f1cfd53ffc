/*
 * Sells environments from the master Kankyo table and switches the active one stored in KankyoId.
 * Ownership is a flag kept as quantity 1 in the user's Kankyo list. A tap goes through OnSelect to
 * either a buy window (OnBuy) or a change window (OnChange), and after a purchase OnBuy offers the
 * change straight away. When area data exists, OnChange asks once more before Change runs. Change
 * clears the saved areas, destroys their scene objects and then sets KankyoId to idx, which every
 * step of this chain shares.
 */
using System.Collections.Generic;
using System.Linq;
using Ralsafen.Ikusei;
using Ralsafen.Data.Model.Master;
using Ralsafen.Data.Model.User;
using UnityEngine;

namespace Ralsafen.Ikusei.Dialog
{
    public class Kankyo : ViewBase
    {
        protected override string StringTitle
        {
            get { return "環境の購入"; }
        }
        protected override int NumberOfItems
        {
            get { return Data.Model.Master.Kankyo.Data.Count; }
        }
        protected override string AtlasPath
        {
            get { return "Ikusei/Thumb/UI_Kankyo"; }
        }
        protected override string SpritePrefix
        {
            get { return "Tw_BG_"; }
        }

        protected override List<global::Ralsafen.Data.Model.User.Have> Haves
        {
            get { return Data.Model.User.Ikusei.Instance.Kankyo; }
        }

        /// <summary>
        /// Owned means quantity above zero. UnLock sets the quantity to exactly 1, so repeated
        /// unlocks never stack.
        /// </summary>
        private bool IsUnLocked(int id)
        {
            return GetQty(id) > 0;
        }

        private void UnLock(int id)
        {
            SetQty(id, 1);
        }

        protected override void InitScrollItemAtIndex(Transform t, int i)
        {
            // Icon receives i − 1 while the master lookup below uses i, so the icon number is one
            // less than the row index.
            Icon(t.gameObject, i - 1);

            var g = Data.Model.Master.Kankyo.Data[i];

            t.FindChild("LabelHave").gameObject.SetActive(false);
            t.FindChild("LabelTitle").GetComponent<UILabel>().text = g.name;
            t.FindChild("LabelDescription").GetComponent<UILabel>().text = g.description;

            // A row takes one of three toggle states. The active environment shows child 2 and has
            // its collider disabled, so it cannot be tapped. Owned rows show child 1. All other
            // rows keep child 0 with the price.
            if (Data.Model.User.Ikusei.Instance.KankyoId == i)
            {
                t.FindChild("Toggle").GetChild(0).gameObject.SetActive(false);
                t.FindChild("Toggle").GetChild(1).gameObject.SetActive(false);
                t.FindChild("Toggle").GetChild(2).gameObject.SetActive(true);
                t.GetComponent<BoxCollider>().enabled = false;
            }
            else if(IsUnLocked(i))
            {
                t.FindChild("Toggle").GetChild(0).gameObject.SetActive(false);
                t.FindChild("Toggle").GetChild(1).gameObject.SetActive(true);
            }
            else
            {
                t.FindChild("Toggle").GetChild(0).GetChild(0).GetComponent<UILabel>().text = g.price.ToString();
            }
        }

        protected override void OnSelect(Transform t)
        {
            this.idx = t.GetComponent<ItemObject>().index;

            // Owned environments skip payment and go straight to the change prompt.
            if (IsUnLocked(idx))
            {
                WinChange(t);
            }
            else
            {
                WinBuy(t);
            }
        }
        
        private void WinChange(Transform t)
        {
            // The name is read back from the row label that InitScrollItemAtIndex filled in.
            var name = t.FindChild("LabelTitle").GetComponent<UILabel>().text;
            
            var wt = DialogControl.CreateWindow(
                "環境を" + name + "に\n変更しますか?",
                ButtonType.いいえ | ButtonType.はい, this, "OnChange",
                -1);

            DialogControl.CloneSprite(wt, t.GetChild(0).GetComponent<UISprite>(), 5);
        }

        private void WinBuy(Transform t)
        {
            // Coins are checked before asking. A short balance ends with an OK notice, and idx is
            // left set but unused.
            if (Data.Model.User.Header.Instance.Coin < Data.Model.Master.Kankyo.Data[idx].price)
            {
                DialogControl.CreateWindow(
                    "コインが足りません。\nリズムゲームを遊んでコインをゲットしよう！",
                    ButtonType.OK, null, string.Empty,
                    -1);
                return;
            }

            var name = t.FindChild("LabelTitle").GetComponent<UILabel>().text;
            
            var wt = DialogControl.CreateWindow(
                "環境:" + name + "を\n購入しますか?",
                ButtonType.いいえ | ButtonType.はい, this, "OnBuy",
                -1);

            DialogControl.CloneSpriteWithPrice(wt, t.GetChild(0).GetComponent<UISprite>(), Data.Model.Master.Kankyo.Data[idx].price);
        }

        private void OnBuy()
        {
            var b = UIButton.current;
            if (b == null)
            {
                return;
            }

            var bo = b.GetComponent<ButtonObject>();

            if (bo.type == ButtonType.はい)
            {
                // 購入
                UnLock(idx);

                // After unlocking and charging, the follow-up yes/no routes to OnChange, so the
                // new environment can be applied without selecting it again.
                Data.Model.User.Header.Instance.Coin -= Data.Model.Master.Kankyo.Data[idx].price;
                        
                // 購入完了ダイアログ
                DialogControl.CreateWindow(
                    "新しい環境が\n開放されました。\n\n設置しますか?",
                    ButtonType.いいえ | ButtonType.はい, this, "OnChange",
                    -1);
            }
        }
        
        private void OnChange()
        {
            var b = UIButton.current;
            if (b == null)
            {
                return;
            }

            var bo = b.GetComponent<ButtonObject>();

            // UIButton.current is the yes button of whichever window invoked this, either the
            // change prompt or the post-purchase prompt.
            if (bo.type == ButtonType.はい)
            {
                // If any area data exists, a further yes/no confirms removal and calls Change.
                // Otherwise Change is called directly within the same button event, so its own
                // UIButton.current check still sees the yes button that led here.
                if (Data.Model.User.Ikusei.Instance._area.Any())
                {
                    DialogControl.CreateWindow(
                        "配置されている菌床があります。\n撤去して環境を変更しても\nよろしいですか?",
                        ButtonType.いいえ | ButtonType.はい, this, "Change",
                        -1);
                }
                else
                {
                    Change();
                }
            }
        }

        private void Change()
        {
            var b = UIButton.current;
            if (b == null)
            {
                return;
            }

            var bo = b.GetComponent<ButtonObject>();

            if (bo.type == ButtonType.はい)
            {
                if(Data.Model.User.Ikusei.Instance._area.Any())
                {
                    // The saved areas are cleared, then every grandchild under Ground/Area in the
                    // scene is destroyed. The direct children of Area themselves are kept.
                    Data.Model.User.Ikusei.Instance._area.Clear();
                    
                    var containerTransform = IkuseiControl.Instance.transform.FindChild("Ground/Area");

                    foreach(Transform li in containerTransform)
                    {
                        foreach(Transform i in li)
                        {
                            GameObject.Destroy(i.gameObject);
                        }
                    }
                }

                // idx is the row index from OnSelect. Storing it here matches the KankyoId == i
                // test used when rows are drawn.
                Data.Model.User.Ikusei.Instance.KankyoId = idx;
                
                DialogControl.CloseDialogs();
            }
        }
    }
}
