/*
 * Sells category-5 entries of the master Shop table as store purchases through Store.StoreManager,
 * hiding any product already recorded as got. Selecting a row starts a store purchase and shows a
 * mask. The result arrives through StoreManager events, which are subscribed only while this
 * component is enabled. A success shows the result, records the product and refreshes the rows. A
 * failure hides the mask, and with response 7 it also records the product kept in m_product_id.
 * GetList is rebuilt on every call, so it shrinks as products are recorded.
 */
using System.Collections.Generic;
using System.Linq;
using Ralsafen.Data.Model.Master;

namespace Ralsafen.Ikusei.Dialog
{
    public class Shop : ViewBase
    {
        /// <summary>
        /// Holds the product id of the last purchase started. Only the failure path reads it,
        /// because the success event carries its own id.
        /// </summary>
        private string m_product_id;
        
        protected override string StringTitle
        {
            get { return "商店"; }
        }
        protected override int NumberOfItems
        {
            get { return GetList().Count; }
        }
        protected override string AtlasPath
        {
            get { return "Ikusei/Thumb/UI_Ikusei"; }
        }
        protected override string SpritePrefix
        {
            get { return "area_"; }
        }

        protected override List<global::Ralsafen.Data.Model.User.Have> Haves
        {
            get { return Data.Model.User.Ikusei.Instance.Kinsho; }
        }
        
        private List<Data.Model.Master.Shop> GetList()
        {
            // The filter is re-evaluated on each call. NumberOfItems, row drawing and selection
            // therefore agree on indexes only while the got records stay unchanged between calls.
            return Data.Model.Master.Shop.Data
                .Where(s => s.category == 5
                            && !Data.Model.User.Shop.Instance.IsGot(s.product_id))
                .ToList();
        }
        
        protected override void InitScrollItemAtIndex(UnityEngine.Transform t, int i)
        {
            // ストアとマスタにアイテムがあるのかを確認してアイテムを表示
            Icon(t.gameObject, 0);

            var g = GetList()[i];

            var wkStr = "???";
            // The price text comes from the store's product data. When the store returns none for
            // this id, the placeholder stays.
            var productData = Store.StoreManager.GetProductData( g.product_id );     // 値段などを取得
            if ( productData != null ) { wkStr = productData.price; }

            t.FindChild("LabelHave").gameObject.SetActive(false);
            t.FindChild("Toggle").GetChild(0).gameObject.SetActive(false);
            t.FindChild("Toggle").GetChild(1).gameObject.SetActive(true);
            t.FindChild("Toggle").GetChild(1).gameObject.GetComponentInChildren<UILabel>().text = wkStr;
            
            var title = t.FindChild("LabelTitle").GetComponent<UILabel>();
            title.text = g.name;
            title.fontSize = 26;
            t.FindChild("LabelDescription").GetComponent<UILabel>().text = g.description;
        }
        
        protected override void OnSelect(UnityEngine.Transform t)
        {
            this.idx = t.GetComponent<ItemObject>().index;

            // idx is a position in the filtered list, not in the master Shop table.
            var g = GetList()[idx];
            
            UnityEngine.Debug.logger.LogFormat(UnityEngine.LogType.Log, "OnSelect idx : {0}, プロダクトID : {1}", idx,  g.product_id);

            // The mask stays up until ShowResult or OnPurchaseFailed hides it.
            ConnectionWindow.ShowMask();

            m_product_id = g.product_id;
            Store.StoreManager.purchaseProduct(g.product_id);
        }

        private void ShowResult(Data.Model.Master.Shop result)
        {
            DialogControl.CreateWindow(
                result.name + "を\n購入しました。\n\n" +
                "菌床を置ける場所が\n増えました。\n" +
                "早速配置してみましょう！",
                ButtonType.閉じる,
                null, string.Empty);

            // Recording the product as got drops it from GetList, and UpdateItems is called after
            // that.
            Data.Model.User.Shop.Instance.SaveGot(result.product_id);

            UpdateItems();

            ConnectionWindow.HideMask();
        }
        
        private void OnEnable()
        {
            UnityEngine.Debug.Log("Shop.OnEnable");
            // These subscriptions pair with the removals in OnDisable, so while disabled this
            // dialog receives no purchase events, and re-enabling does not add the handlers twice.
            Store.StoreManager.onPurchaseSucceededEvent += OnPurchaseSucceeded;
            Store.StoreManager.onPurchaseFailedEvent    += OnPurchaseFailed;
        }

        private void OnDisable()
        {
            UnityEngine.Debug.Log("Shop.OnDisable");
            Store.StoreManager.onPurchaseSucceededEvent -= OnPurchaseSucceeded;
            Store.StoreManager.onPurchaseFailedEvent    -= OnPurchaseFailed;
        }
        
        //課金処理が成功したら呼ばれます。
        private void OnPurchaseSucceeded(Store.StorePurchase purchase)
        {
            UnityEngine.Debug.LogWarning("課金成功: " + purchase);
            // Looks the item up by the product id the store reports, before ShowResult records it
            // as got.
            var shopItem = GetList().Find(item => item.product_id == purchase.productId);
            ShowResult(shopItem);
        }
        
        //課金が失敗した、またはキャンセルしたかどうかに関わらず、呼ばれます。
        private void OnPurchaseFailed(string error, int response)
        {
            UnityEngine.Debug.LogWarningFormat("課金失敗orキャンセル: {0} ({1})", error, response);

            // サーバーとのアイテム購入情報が齟齬ったときの救済処置
            if ( 7 == response ) 
            {
                // 齟齬アリ 購入済みですよー
                DialogControl.CreateWindow(
                    string.Format( "このアイテムは購入済みです\n無料で再入手しました" ),
                    ButtonType.OK, null, string.Empty);

                // Only response code 7 takes this path. It records m_product_id, the product of
                // the purchase most recently started from OnSelect.
                Data.Model.User.Shop.Instance.SaveGot( m_product_id );

                UpdateItems();
            }
            // The mask is hidden for every failure response, not only for code 7.
            ConnectionWindow.HideMask();
        }
    }
}
