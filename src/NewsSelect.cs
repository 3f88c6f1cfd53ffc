/*
 * Opens the news page in a web-view dialog that is added as a child of this object's parent and
 * given the fixed address and title.
 */
using UnityEngine;

public class NewsSelect : MonoBehaviour {

    const string TITLE = "お知らせ";
    const string URL = "http://news.example/news";

    [SerializeField]
    GameObject webDialog;

    GameObject obj;

    public void OnNews() {
        Debug.Log("OnNews");

        // Webview表示
        ShowWebView(URL, TITLE);
    }

    void ShowWebView(string url, string title)
    {
        Debug.Log(title + " の WebViewを表示します。" + url);

        obj = NGUITools.AddChild(transform.parent.gameObject, webDialog);
        var webview = obj.GetComponent<WebScript>();

        // The top offset scales 88 pixels of a 960-pixel-tall layout to the real height, so a
        // 1920-pixel screen gives 176.
        webview.Show(url, title, 0, (88 * Screen.height / 960), 0, 0);
    }
}
