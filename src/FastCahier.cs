/*
 * A popup that closes itself through NoThanks or GetReward1: both play a sound, clear the open UI
 * id, give touch control back, hide the shared mask and destroy the panel, and GetReward1 also
 * switches on the fast cashier in GameData, refreshes the main menu and reports a saved counter.
 * GetReward only passes request 2 to BirdSDK.
 */
using UnityEngine;
using UnityEngine.UI;

//快速通道
public class FastCahier : MonoBehaviour
{
    public static FastCahier instance;

    //不了按钮
    [HideInInspector] public Button bt_nothanks;

    //看视频按钮
    [HideInInspector] public Button bt_watchVideo;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        bt_nothanks = GameObject.Find("BG/BT_nothanks").GetComponent<Button>();
        bt_watchVideo = GameObject.Find("BG/BT_watchVideo").GetComponent<Button>();
    }

    public void OnEnable()
    {
        // Only full-screen mode 2 swaps the panel's own background for the shared mask.
        if (MarketManager.Instance.IsFullScreen != 2)
        {
            return;
        }
        transform.GetComponent<Image>().enabled = false;
        FullScreenMaskManager.Instance.Show2(new Color(22f / 255f, 20f / 255f, 20f / 255f, 0.419607843f),
            new Color(22f / 255f, 20f / 255f, 20f / 255f, 0.419607843f));
    }

    //不了
    public void NoThanks()
    {
        Sound.Instance.PlayAudioByName("8");
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        Destroy(gameObject);
    }

    //领取奖励1
    public void GetReward1()
    {
        Sound.Instance.PlayAudioByName("8");
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        GameData.Instance.FastTrackCashierIsTrue();
        UI_MainMenu.Instance.SetFastTrackCashierGoA();
        // The event carries the already incremented count, which writeUmengTimes then saves.
        GameData.instance.UmengFastCashierNum++;
        SDKManager.Instance.UmengEventSDK("2", ""+GameData.instance.UmengFastCashierNum);
        GameData.instance.writeUmengTimes();
        Destroy(gameObject);
    }

    //领取奖励
    public void GetReward()
    {
        SDKManager.Instance.BirdSDK(2);
         
    }
}
