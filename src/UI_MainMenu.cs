/*
 * Main menu fields: its buttons, the family badge and the fast-cashier entry, switched on or off
 * by FamilyTag and SetFastTrackCashierGoA. Its Update counts GameData's family countdown down each
 * frame while the menu object is active, whether the family screen is open or not.
 */
using UnityEngine;
using UnityEngine.UI;

//主界面
public class UI_MainMenu : MonoBehaviour
{
    public static UI_MainMenu Instance;

    //主界面按钮
    public Button Manager;

    public Button NewCity;
    public Button Stastistics;
    public Button Task;
    public Button Settings;
    public GameObject Event;
    public Button WatchVideo;
    public GameObject AD;
    public Button BuyEpicUpdate;
    public Button FamilyButton;

    //家园红点
    public Image Tag;

    //快速通道
    public GameObject FastTrackCashierGo;

    //家园倒计时
    public float familyTime;

    public int clickCount;

    private void Awake()
    {
        Instance = this;
    }

    //家园倒计时在这里走，家园关闭时也不停
    private void Update()
    {
        if (GameData.instance.time > 0)
        {
            // With deltaTime 0.125, a time of 0.1 becomes -0.025, so the countdown can end below
            // zero.
            GameData.instance.time -= Time.deltaTime;
        }
    }

    //熄灭家园红点
    public void FamilyTag()
    {
        Tag.gameObject.SetActive(false);
    }

    //显示快速通道
    public void SetFastTrackCashierGoA()
    {
        FastTrackCashierGo.SetActive(true);
    }
}
