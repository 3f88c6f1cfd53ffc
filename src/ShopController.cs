/*
 * Runs the shop screen: it waits for the music data, the shop data and the store to be ready, then
 * lays out the songs still for sale, an optional ad-reward coin item and their prices. Songs for
 * sale are held as music IDs in the static shopMusic list, which is saved to a file. Purchases go
 * through StoreManager, whose success and failure events are subscribed in OnEnable. Each
 * successful grant goes through PurchaseSong, which removes the song from shopMusic, adds it to
 * MusicSelect.myMusic and refreshes both layouts.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System;
using Store;
using UnityEngine.Advertisements;
using Ralsafen.Data.Model.Master;
using Ralsafen.Ikusei;

public class ShopController : MonoBehaviour {
  public const bool RESET_DATA = false;
  public const string KEY_SHOP_MUSIC = "shop_music";

  /// <summary>
  /// Music IDs still for sale, shared by every instance and kept for the whole process. It is
  /// loaded once, by InitMusic.
  /// </summary>
  public static List<int> shopMusic;

  public UISprite[] songObjects;
  public GameObject addCoinObject;
  public UILabel coinsLabel;
  public MusicSelect musicSelect;
  public GameObject quizDialog;
  public string purchaseItem;
  public string purchaseItemID;
  private bool adsReady;

  private void Start() {
    StartCoroutine("WaitForInitilization");
  }

  /// <summary>
  /// The order of steps matters. The coin item must be shown or hidden before SetUpItems, because
  /// the layout reads addCoinObject.activeSelf. InitMusic must run before SetUpItems, which indexes
  /// shopMusic. Once the ad service reports ready, adsReady is set.
  /// </summary>
  private IEnumerator WaitForInitilization() {
    ConnectionWindow.ShowMask();
    EnableAdds(false);

    for (int i = 0; i < songObjects.Length; i++)
      songObjects[i].gameObject.SetActive(false);

    while (Music.Data.Count == 0)
      yield return new WaitForSeconds(0.0f);

    while (Shop.Data.Count == 0)
      yield return new WaitForSeconds(0.0f);

    yield return new WaitUntil(() => { return StoreInit.isReady; });
    Debug.Log("StoreInit.isReady: " + StoreInit.isReady);

    ConnectionWindow.HideMask();
    if (!Ralsafen.Data.Model.User.Reward.Instance.IsGot(1)) {
      EnableAdds(true);
    }
    quizDialog.GetComponent<QuizScript>().InitQuiz();
    InitMusic();
    SetUpItems();

    while (!MonoSingleton<UnityAdsScript>.instance.IsReady()) {
      yield return new WaitForSeconds(0.0f);
    }

    if (MonoSingleton<UnityAdsScript>.instance.IsReady()) {
      adsReady = true;
    } else {
      adsReady = false;
    }
  }
  /// <summary>
  /// Loads the list only while the static list is still null. When no saved list exists, it builds
  /// the defaults and saves them at once.
  /// </summary>
  public void InitMusic() {
    if (shopMusic == null) {
      shopMusic = Load();
      if (shopMusic == null) {
        shopMusic = GetDefaultMusic();
        Save();
      }
    }
  }

  public void OnAdds() {
    // Until the wait loop in WaitForInitilization sees the ad service ready, taps on the ad button
    // are ignored.
    if (adsReady) {
      MonoSingleton<UnityAdsScript>.instance.OnShowAd(FinishedAd);
    }
  }

  public void EnableAdds(bool enable) {
    addCoinObject.gameObject.SetActive(enable);
    if (enable) {
      RefreshItems();
    }
  }

  public void RefreshItems() {
    coinsLabel.text = "500";
  }

  /// <summary>
  /// Collects the IDs of every non-free song without duplicates, then fixes their order and slot
  /// count with OrderList.
  /// </summary>
  public List<int> GetDefaultMusic() {
    List<int> defaultMusic = new List<int>();
    List<Music> listMusic = Music.Data.Where(s => s.is_free == false).ToList();
    foreach (Music val in listMusic) {
      if (defaultMusic.IndexOf(val.id) == -1) {
        defaultMusic.Add(val.id);
      }
    }
    defaultMusic = OrderList(defaultMusic);
    return defaultMusic;
  }

  /// <summary>
  /// Each ID is placed at its position in target, and IDs not in target are dropped. The result
  /// always has three entries, with 0 left in any slot whose ID is absent. For example, [3, 7, 5]
  /// becomes [5, 3, 0].
  /// </summary>
  public List<int> OrderList(List<int> list) {
    int[] target = { 5, 3, 4 };
    List<int> result = new List<int>() { 0, 0, 0 };
    foreach (int musicId in list) {
      int i = Array.IndexOf(target, musicId);
      if (i != -1) {
        result[i] = musicId;
      }
    }
    return result;
  }

  public int GetMusicIDByName(string name) {
    List<Music> list = Music.Data;
    foreach (Music val in list) {
      if (val.name == name) {
        return val.id;
      }
    }
    // -1 is returned when no song has this exact name. PurchaseSong then finds nothing to remove.
    return -1;
  }

  /// <summary>
  /// The index into songObjects is treated as a music ID, so sprite i is shown only when shopMusic
  /// contains ID i. Its vertical slot is its position in shopMusic, at 0.26 units per slot. While
  /// the coin item is visible, items from position 1 onward move down one slot to free slot 1 for
  /// it. For example, [5, 3, 4] with coins gives offsets 0, 0.52 and 0.78, with the coin item at
  /// 0.26.
  /// </summary>
  public void SetUpItems() {
    Vector3 firstItemPosition = songObjects[0].transform.position;
    float subFactor = 0.26f;
    for (int i = 0; i < songObjects.Length; i++) {
      int index = shopMusic.IndexOf(i);
      bool show = index != -1;
      songObjects[i].gameObject.SetActive(show);
      if (show) {
        if (addCoinObject.activeSelf && index >= 1)
          index = ++index;
        songObjects[i].transform.position = firstItemPosition - new Vector3(0, subFactor * index);
        SetPrice(songObjects[i], i);
      }
    }

    if (addCoinObject.activeSelf) {
      // With fewer than two songs, the coin item goes right after them; otherwise it takes slot 1.
      int indexCoin = shopMusic.Count < 2 ? shopMusic.Count : 1;
      addCoinObject.transform.position = firstItemPosition - new Vector3(0, subFactor * indexCoin);
    }

    int itemCount = shopMusic.Count + (addCoinObject.activeSelf ? 1 : 0);
    // With one or two visible items, the last sprite objects are turned on to fill slots 1 and 2.
    // A single item gets the last two sprites, and two items get only the second-to-last sprite,
    // at slot 2.
    if (itemCount > 0 && itemCount < 3) {
      if (itemCount == 1) {
        songObjects[songObjects.Length - 2].transform.position = firstItemPosition - new Vector3(0, subFactor * 1);
        songObjects[songObjects.Length - 2].gameObject.SetActive(true);

        songObjects[songObjects.Length - 1].transform.position = firstItemPosition - new Vector3(0, subFactor * 2);
        songObjects[songObjects.Length - 1].gameObject.SetActive(true);
      } else {
        songObjects[songObjects.Length - 2].transform.position = firstItemPosition - new Vector3(0, subFactor * 2);
        songObjects[songObjects.Length - 2].gameObject.SetActive(true);
      }
    }
  }


  /// <summary>
  /// Only IDs 3 and 4 get a price. The child named "Price" is located on songItem, but the write
  /// goes through songObjects[musicID]. SetUpItems passes songObjects[i] with i, so both refer to
  /// the same sprite. Because currency stays empty, the label shows the store price text alone.
  /// </summary>
  public void SetPrice(UISprite songItem, int musicID) {
    if (musicID == 3 || musicID == 4) {
      int childrenNumber = songItem.transform.childCount;
      string currency = string.Empty;
      for (int i = 0; i < childrenNumber; i++) {
        if (songItem.transform.GetChild(i).name == "Price") {
          string displayText = GetPrice(musicID);
          songObjects[musicID].transform.GetChild(i).GetComponent<UILabel>().text = currency + displayText;
          break;
        }
      }
    }
  }

  /// <summary>
  /// Returns an empty string when no song has this ID, and "Not Set" when the store has no product
  /// data for it.
  /// </summary>
  public string GetPrice(int musicID) {
    Debug.Log("musicID " + musicID);
    List<Music> list = Music.Data.Where(s => s.id == musicID).ToList();
    string displayText = string.Empty;
    if (list.Count > 0) {
      StoreItem val = GetStoreProduct(list[0].name, true);
      Debug.Log("val.name " + list[0].name);
      displayText = (val != null) ? val.price : "Not Set";
    }
    return displayText;
  }

  /// <summary>
  /// Matching is by substring on the shop entry's name, and the first category-4 entry not yet
  /// owned wins. With allowPopUp set, a null product from StoreManager also opens an error dialog.
  /// </summary>
  public StoreItem GetStoreProduct(string itemName, bool allowPopUp = false) {
    StoreItem product = null;
    List<Shop> list = GetShopList();
    Debug.Log("shopData Count " + list.Count);
    foreach (Shop val in list) {
      if (val.name.Contains(itemName)) {
        Debug.Log("val.product_id " + val.product_id);
        product = StoreManager.GetProductData(val.product_id);
        if (allowPopUp && product == null) {
          DialogControl.CreateWindow("StoreManager.GetProductData is returning null with " + val.product_id, ButtonType.OK, null, string.Empty, -1);
        }
        Debug.Log("item " + product);
        break;
      }
    }
    return product;
  }

  /// <summary>
  /// Uses the same substring match as GetStoreProduct. It returns an empty string when nothing
  /// matches, and OnBuySong relies on that to skip the purchase.
  /// </summary>
  public string GetShopProductID(string itemName) {
    string productID = string.Empty;
    List<Shop> list = GetShopList();
    Debug.Log("shopData Count " + list.Count);
    foreach (Shop val in list) {
      if (val.name.Contains(itemName)) {
        Debug.Log("val.product_id " + val.product_id);
        productID = val.product_id;
        break;
      }
    }
    return productID;
  }

  public void OnBuySong(GameObject button) {
    // The song name is read from the button's own label. It is kept in purchaseItem and
    // purchaseItemID because the store callbacks only carry the product and not the song.
    string songName = button.GetComponent<UILabel>().text;
    string productID = GetShopProductID(songName);
    Debug.LogFormat("OnBuySong: {0}({1})", songName, productID);
    if (productID != string.Empty) {
      purchaseItem = songName;
      purchaseItemID = productID;
      Debug.Log("productID " + productID);
      StoreManager.purchaseProduct(productID);
    }
  }

  void OnEnable() {
    Debug.Log("Shop.OnEnable");
    // These subscriptions are undone in OnDisable, so handlers do not pile up when the object is
    // enabled again.
    StoreManager.onPurchaseSucceededEvent += OnPurchaseSucceeded;
    StoreManager.onPurchaseFailedEvent += OnPurchaseFailed;

    if (MasterDataScript.isLoaded) {
      // OnEnable comes before Start, so the song lists are loaded here for PurchaseSong.
      InitMusic();
      musicSelect.InitMusic();
      // Replays every category-4 product already recorded as owned, matching songs by the entry's
      // subid, so owned songs leave the sale list even without a store callback.
      var purchases = Shop.Data.Where(s => s.category == 4 && Ralsafen.Data.Model.User.Shop.Instance.IsGot(s.product_id)).ToList();
      foreach (Shop val in purchases) {
        var music = Music.Data.Where(d => d.id == val.subid);

        if (music.Any()) {
          PurchaseSong(music.First().name);
        }
      }
    }
  }

  void OnDisable() {
    Debug.Log("Shop.OnDisable");
    StoreManager.onPurchaseSucceededEvent -= OnPurchaseSucceeded;
    StoreManager.onPurchaseFailedEvent -= OnPurchaseFailed;
  }

  void OnPurchaseSucceeded(StorePurchase purchase) {
    Debug.Log("OnPurchaseSucceeded ");
    Debug.LogWarning("課金成功: " + purchase);
    Shop val = GetShopList().Find((Shop item) => item.product_id == purchase.productId);
    ShowPurchaseResult(val);
  }

  void ShowPurchaseResult(Shop result) {
    DialogControl.CreateWindow(
        string.Format("{0}を\n購入しました。\n\n{1}", result.name, result.description),
        ButtonType.閉じる, null, string.Empty, -1
    );
    // Grants the song stored by the last OnBuySong call, not the one named by the purchase.
    PurchaseSong(purchaseItem);
  }

  private List<Shop> GetShopList() {
    return Shop.Data.Where(s => s.category == 4 && !Ralsafen.Data.Model.User.Shop.Instance.IsGot(s.product_id)).ToList();
  }
  void OnPurchaseFailed(string error, int response) {
    Debug.LogWarningFormat("charging failure or cancellation: {0} ({1})", error, response);
    // Only response code 7 is treated as a grant. The product is recorded as owned, and the stored
    // song is then given through PurchaseSong.
    if (response == 7) {
      DialogControl.CreateWindow(
          "このアイテムは購入済みです\n無料で再入手しました",
          ButtonType.OK, null, string.Empty, -1
      );
      Ralsafen.Data.Model.User.Shop.Instance.SaveGot(purchaseItemID);
      PurchaseSong(purchaseItem);
    }
    // The connection mask is hidden for every failure, whatever the response code.
    ConnectionWindow.HideMask();
  }
  /// <summary>
  /// Does nothing if the song is not in shopMusic. Otherwise it saves the shortened list and lays
  /// it out again. The song is added to myMusic only if it is missing there, so repeated grants do
  /// not duplicate it.
  /// </summary>
  public void PurchaseSong(string songName) {
    int musicID = GetMusicIDByName(songName);
    int index = shopMusic.IndexOf(musicID);
    if (index != -1) {
      shopMusic.RemoveAt(index);
      Save();
      SetUpItems();
      if (MusicSelect.myMusic.IndexOf(musicID) == -1) {
        MusicSelect.myMusic.Add(musicID);
        MusicSelect.Save();
        musicSelect.SetUpItems(true);
      }
    }
  }

  public void OnQuiz() {
    if (!quizDialog.GetComponent<QuizScript>().CheckQuizAllowed()) {
      DialogControl.CreateWindow(
          "クイズに答えられるのは1日2回までです。",
          ButtonType.OK, null, string.Empty, 16711680
      );
    } else {
      // A fresh copy of the quiz dialog is added as a child and moved to the world origin before
      // it asks its question.
      GameObject quiz = NGUITools.AddChild(gameObject, quizDialog);
      quiz.transform.position = Vector3.zero;
      quiz.GetComponent<QuizScript>().SetQuizQuestion();
    }
  }

  private void FinishedAd(ShowResult result) {
    switch (result) {
      case ShowResult.Finished:
        Debug.Log("Video completed. User rewarded");
        HeaderScript.RewardWindow("今日の報酬を受け取りました。", 1, false);
        // Hiding the coin item and laying out again closes the slot it held. Skipped and failed
        // views keep the coin item visible so the ad can be tried again.
        EnableAdds(false);
        SetUpItems();
        break;
      case ShowResult.Skipped:
        Debug.LogWarning("Video was skipped.");
        EnableAdds(true);
        break;
      case ShowResult.Failed:
        Debug.LogError("Video failed to show.");
        EnableAdds(true);
        break;
    }
  }

  /// <summary>
  /// Whatever FileManager returns is passed through unchanged, and InitMusic treats null as "no
  /// saved list".
  /// </summary>
  public static List<int> Load() {
    return FileManager.Load<List<int>>(KEY_SHOP_MUSIC);
  }

  public static void Save() {
    FileManager.Save(KEY_SHOP_MUSIC, shopMusic);
  }
}
