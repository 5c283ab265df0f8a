/*
 * Plays a rewarded video and, when it reports back, routes the reward by id: 2 goes to the fast
 * cashier popup, 6 to the family screen's doubled profit, and other ids give nothing.
 */
using PhoneSdk;
using UnityEngine;

//SDK管理
public class SDKManager : MonoBehaviour
{
    public static SDKManager Instance;

    private void Awake()
    {
        Instance = this;
    }

    //播放激励视频
    public void BirdSDK(int id)
    {
        RewardedVideo.Show(id, Reward);
    }

    //视频看完，按编号发奖励
    private void Reward(int id)
    {
        switch (id)
        {
            case 2:
                FastCahier.instance.GetReward1();
                break;
            case 6:
                UI_FamilySystem.instance.GetTwoTimesProfit1();
                break;
        }
    }

    //统计事件
    public void UmengEventSDK(string id, string value)
    {
        Analytics.Event(id, value);
    }
}
