/*
 * Result screen for a finished song. Start launches OnAddsReady, which first calls SetItems: this
 * credits ScoreController.Coins to Header, lays out the stars, fills the labels, plays the result
 * sound and shows the ad button on a one-in-five roll. OnAddsReady then polls UnityAdsScript until
 * an ad is ready and sets adsReady. OnAdds spends that flag, and FinishedAd either grants the
 * reward and freePlay or sets the flag again. OnOngaku replays the song, charging the song's heart
 * cost from Header unless freePlay applies.
 */
using UnityEngine;
using System.Collections.Generic;
using Ralsafen.Data.Model;
using Ralsafen.Data.Model.User;
using Ralsafen.Data.Model.Master;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using Ralsafen.Ikusei;

public class FinishScript : SingletonMonoBehaviour<FinishScript>
{
    public UIButton AdsButton;
    public GameObject tweetButton;
    public UILabel songNameLabel;
    public UILabel scoreLabel;
    public UILabel livesLabel;
    public UILabel coinsLabel;
    public GameObject[] stars;

    enum UpdateState
    {
        Waiting,
        Finished        // 終わりました
    }
    private bool adsReady;
    private UpdateState updateState;

    /// <summary>
    /// Does nothing when no instance exists.
    /// </summary>
    public static void SetActive(bool active)
    {

        if (Instance == null) return;
        Instance.gameObject.SetActive(active);
    }

    /// <summary>
    /// Set by a fully watched ad and reset by SetItems; OnOngaku reads it to skip the heart charge.
    /// </summary>
    public bool freePlay;
    // Use this for initialization

    private System.Collections.IEnumerator Start()
    {
        yield return new WaitForSeconds(0);

        StartCoroutine(OnAddsReady());
    }

    public System.Collections.IEnumerator OnAddsReady(string zone = "")
    {
        // SetItems runs before the wait, so the coin credit and labels appear even if no ad ever
        // becomes ready.
        SetItems();


        // Polls once per frame; the coroutine keeps running for as long as no ad is ready.
        while (!MonoSingleton<UnityAdsScript>.instance.IsReady())
        {
            yield return null;
        }

        if (MonoSingleton<UnityAdsScript>.instance.IsReady())
        {
            adsReady = true;
        }
        else
        {
            Debug.Log("広告準備未完了");
        }
    }

    public void OnAdds()
    {
        if (adsReady)
        {
            // The flag is cleared at once so repeated taps during the ad cannot start a second
            // one; FinishedAd sets it again on skip or failure.
            MonoSingleton<UnityAdsScript>.instance.OnShowAd(FinishedAd);
            adsReady = false;
        }
    }

    private void FinishedAd(ShowResult result)
    {
        switch (result)
        {
            // Only a completed view hides the ad button and enables freePlay for the next
            // OnOngaku.
            case ShowResult.Finished:
                Debug.Log("Video completed. User rewarded");
                HeaderScript.RewardWindow("今日の報酬を受け取りました。", 1, false); //ハート１個プレゼント
                RefreshItems();
                AdsButton.gameObject.SetActive(false);
                freePlay = true;
                break;
            case ShowResult.Skipped:
                Debug.LogWarning("Video was skipped.");
                adsReady = true;
                break;
            case ShowResult.Failed:
                Debug.LogError("Video failed to show.");
                adsReady = true;
                break;
        }
    }

    public void OnTweet()
    {
        Debug.Log("OnTweet");

        Debug.Log("Twitter ScreenShot");
        MonoSingleton<TwitterScript>.instance.ScreenShot(SongDataManager.GetMusicInfo(SongDataManager.INDEX).name, ScoreController.Score);
        updateState = UpdateState.Waiting;
        StartCoroutine(IsFinishTweet());
    }

    public System.Collections.IEnumerator IsFinishTweet()
    {
        yield return new WaitUntil(() => TwitterScript.IsLogining == false);
        
    }

    public void SetItems()
    {
        // Resets freePlay and adds this song's ScoreController.Coins to the saved Header total;
        // every call adds them again.
        freePlay = false;

        //仕様変更 ４ー６１
        Header.Instance.Coin += ScoreController.Coins;
        
        SetStars();
        RefreshItems();
        SetSound();
        
        // Random.Range with ints excludes the maximum, so it returns 0 to 4 and the button shows
        // in one case out of five.
        AdsButton.gameObject.SetActive(UnityEngine.Random.Range(0, 5) == 2);
        
    }
    public void RefreshItems()
    {

        // Shows the same heart value that OnOngaku charges for a replay.
        livesLabel.text = SongDataManager.GetMusicInfo(-1).heart.ToString(); //（仕様変更４－６１）0～499

        coinsLabel.text =ScoreController.Coins.ToString();
        scoreLabel.text = ScoreController.Score.ToString();
        updateState = UpdateState.Finished;

        songNameLabel.text = SongDataManager.GetMusicInfo(-1).name;

    }

    /// <summary>
    /// Centres the visible stars on the first star's position. With Stars = 3 and spacing 0.28, the
    /// row starts 0.28 left of stars[0], so the stars land at -0.28, 0 and +0.28 from its x; new
    /// Vector3(x, y) sets z to 0.
    /// </summary>
    public void SetStars()
    {
        float diff = 0.28f;
        Vector3 rowStartPos = new Vector3(stars[0].transform.position.x, stars[0].transform.position.y);
        rowStartPos.x -= ((ScoreController.Stars - 1) * diff) / 2;
        for (int i = 0; i < stars.Length; i++)
        {
            // Stars beyond ScoreController.Stars are hidden and keep their old positions.
            stars[i].active = (i < ScoreController.Stars);
            if (stars[i].active)
            {
                stars[i].transform.position = rowStartPos + new Vector3(i * diff, 0);
            }
        }
    }


    public void SetSound()
    {
        MonoSingleton<SEManager>.instance.Play(SEType.Result);
    }


    public void OnOngaku(){
        // Autoplay or debug mode forces a free replay; otherwise the ad reward decides.
        freePlay = MidiManager.state == MidiManager.STATE_AUTO_PLAY || Game.debug ? true : freePlay;
        if (!freePlay) {
            // The cost comes from the current song's info; when Header holds fewer hearts, a
            // dialog opens and the scene does not change.
            int heart = SongDataManager.GetMusicInfo (-1).heart; // 仕様変更 ４－５８
            if (Header.Instance.Heart < heart){
                DialogControl.CreateWindow ("ハートが足りません。\nしめじを育成してハートをゲットしよう！", ButtonType.OK);
                return;
            }
            Header.Instance.Heart -= heart;
        }
        ScheneSwitcher.LoadScene ("otoge-", false);
    }

}
