/*
 * Holds the player's saved values in fields: Awake reads each from PlayerPrefs under its own key,
 * with a default when the key is missing, and each Write method stores one value back. A field
 * changed without its saving call keeps the change only until the next load. AddDiamond and
 * FastTrackCashierIsTrue change a field and save it in one call.
 */
using System.Globalization;
using System.Linq;
using System.Numerics;
using UnityEngine;

//游戏数据，存在PlayerPrefs里
public class GameData : MonoBehaviour
{
    public static GameData instance;

    public static GameData Instance
    {
        get { return instance; }
    }

    //家园倒计时秒数
    public float time;

    //宝石
    public int gemstone;

    //性别 1男 2女
    public int Sex = 1;

    //家园五样商品的等级 1到6
    public int[] familySystemGrade = {1, 1, 1, 1, 1};

    //快速通道领取次数
    public int UmengFastCashierNum;

    //快速通道是否开启
    public bool FastTrackCashier;

    //现金与钻石
    public BigInteger Cash;

    public BigInteger Diamond;

    //家园商店价格
    public int[] familySystemShopCost = {1, 2, 65, 730, 4097};

    private void Awake()
    {
        instance = this;
        time = PlayerPrefs.GetFloat("FamilyTime");
        gemstone = PlayerPrefs.GetInt("Gemstone");
        Sex = PlayerPrefs.GetInt("Sex", 1);
        // The saved text "2,3,1,1,6" gives grades {2,3,1,1,6}; an entry that is not a number makes
        // int.Parse throw.
        familySystemGrade = PlayerPrefs.GetString("FamilySystemGrade", "1,1,1,1,1").Split(',').Select(int.Parse).ToArray();
        UmengFastCashierNum = PlayerPrefs.GetInt("UmengFastCashierNum");
        FastTrackCashier = PlayerPrefs.GetInt("FastTrackCashier") == 1;
        Cash = BigInteger.Parse(PlayerPrefs.GetString("Cash", "0"));
        Diamond = BigInteger.Parse(PlayerPrefs.GetString("Diamond", "0"));
    }

    //保存家园倒计时
    public void WriteFamilyTime()
    {
        PlayerPrefs.SetFloat("FamilyTime", time);
    }

    //保存家园等级
    public void WriteFamilySystemGrade()
    {
        PlayerPrefs.SetString("FamilySystemGrade", string.Join(",", familySystemGrade));
    }

    //保存宝石
    public void WriteGemstone()
    {
        PlayerPrefs.SetInt("Gemstone", gemstone);
    }

    //保存快速通道领取次数
    public void writeUmengTimes()
    {
        PlayerPrefs.SetInt("UmengFastCashierNum", UmengFastCashierNum);
    }

    //保存家园每分钟钻石，取家园界面刚算好的值
    public void WriteFamilyProfit()
    {
        // Reads UI_FamilySystem.instance, so the family screen must exist when this is called.
        PlayerPrefs.SetInt("FamilyProfit", UI_FamilySystem.instance.profitPerMin);
    }

    //开启快速通道
    public void FastTrackCashierIsTrue()
    {
        FastTrackCashier = true;
        PlayerPrefs.SetInt("FastTrackCashier", 1);
    }

    //加钻石
    public void AddDiamond(int num)
    {
        Diamond += num;
        PlayerPrefs.SetString("Diamond", Diamond.ToString());
    }

    //城市每分钟现金收益，由城市的收益计算存下
    public decimal ProfitPerMin()
    {
        // Invariant culture, so a stored 12.5 parses the same under any phone locale.
        return decimal.Parse(PlayerPrefs.GetString("ProfitPerMin", "0"), CultureInfo.InvariantCulture);
    }
}
