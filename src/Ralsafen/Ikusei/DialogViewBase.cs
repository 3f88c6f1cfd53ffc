/*
 * Base for dialogs that list owned items. InitScrollView sets the title from StringTitle and takes
 * ItemPrefab from the DialogObject. It then runs PreInit, one InitItem per item, and PostInit.
 * Subclasses supply the atlas path, sprite prefix, title and the Haves list of id and quantity
 * pairs. GetQty, AddQty and SetQty read and change that list, save Ikusei and rebuild the items.
 */
namespace Ralsafen.Ikusei
{
    using UnityEngine;
    using System.Linq;
    using System.Collections;
    using System.Collections.Generic;
    using Data.Model.Master;
    using Ralsafen.Data.Model.User;

    public abstract class DialogViewBase : ScrollViewBase {
        
        protected UILabel TitleLabel;
        protected int idx;

        internal override void InitScrollView(){
            var info = transform.GetChild (1);
            TitleLabel = info.GetChild (0).GetComponent<UILabel> ();
            TitleLabel.text = StringTitle;

            ItemPrefab = this.GetComponent<DialogObject>().ItemPrefab;
			PreInit();
			for (int i = 0; i < NumberOfItems; i++) {
				InitItem (i, Grid.gameObject);
			}
			PostInit();
        }

        protected virtual void Icon(GameObject item,int i){
			StartCoroutine (LoadAtlas (item, i));
        }

        IEnumerator LoadAtlas (GameObject item,int i){
            // Sprite names use the 1-based index padded to two digits: i = 0 gives prefix plus 01,
            // and i = 11 gives 12.
            var num = string.Format("{0:D2}", i + 1);
            // Each item starts its own asynchronous load of the same atlas.
            var resReq = Resources.LoadAsync<UIAtlas>(AtlasPath);
            while (!resReq.isDone) {
                yield return null;
            }
            UIAtlas atlas = resReq.asset as UIAtlas;
            UISprite sprite = item.transform.FindChild("Icon").GetComponent<UISprite>();
            sprite.atlas = atlas;
            sprite.spriteName = SpritePrefix + num;
            sprite.MakePixelPerfect();
            // Icons wider than 120 are scaled to 120 wide, keeping the aspect ratio, so 240x100
            // becomes 120x50.
            if (sprite.width > 120) {
                sprite.height = (int)(sprite.height * 120f / sprite.width);
                sprite.width = 120;
            }
			Resources.UnloadUnusedAssets();
        }

        #region Abstract
        protected abstract string AtlasPath { get; }
        protected abstract string SpritePrefix { get; }
        protected abstract string StringTitle { get; }
        protected abstract List<Have> Haves { get; }
        #endregion

        #region Method
        /// <summary>
        /// Returns the first matching entry's quantity, or 0 when the id is absent.
        /// </summary>
        protected int GetQty(int id){
            var item = Haves.Where(o => o.Id == id);
			if (item.Any()) {
				return item.First().Qty;
			} else {
				return 0;
			}
        }

        protected void AddQty(int id,int qty){
            // Nothing bounds the result: AddQty(id, -3) on a quantity of 1 stores -2.
            SetQty(id, GetQty(id) + qty);
        }
        /// <summary>
        /// Creates the entry if it is missing. Each call saves all of Ikusei and rebuilds the whole
        /// list through UpdateItems.
        /// </summary>
        protected void SetQty(int id,int qty){
            var item = Haves.Where(o => o.Id == id);
            if (item.Any()) {
                item.First().Qty = qty;
            } else {
                var have = new Have();
                have.Id = id; 
                have.Qty = qty;
                Haves.Add(have);
            }
            Ikusei.Save();

            UpdateItems();
        }
        #endregion


        protected void OnClose(){
            DialogControl.CloseDialogs();
        }

    }
}
