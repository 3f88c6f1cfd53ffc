/*
 * Home menu buttons that switch to the ikusei or otoge- scene through ScheneSwitcher.
 */
using UnityEngine;

public class HomeScript : MonoBehaviour
{

    //育成ボタン
    public void OnIkusei()
    {
        Debug.Log("OnIkusei");
        ScheneSwitcher.LoadScene("ikusei", false);
    }    //遊戯ボタン
    public void OnOtoge()
    {
        Debug.Log("OnOtoge");
        ScheneSwitcher.LoadScene("otoge-", false);
    }

}
