/*
 * Every frame rewrites the cash and diamond texts from GameData through FormatChange, so both
 * instances must be set; perMinProfit is not written here.
 */
using UnityEngine;
using UnityEngine.UI;

//顶部收益栏
public class UI_ProfitBanner : MonoBehaviour
{
    public static UI_ProfitBanner instance;

    public Text cashText;

    public Text diamondText;

    public Text perMinProfit;

    private void Awake()
    {
        instance = this;
    }

    //显示现金与钻石
    private void Update()
    {
        cashText.text = FormatChange.instance.NumberFormatChange(GameData.instance.Cash.ToString());
        diamondText.text = FormatChange.instance.NumberFormatChange(GameData.instance.Diamond.ToString());
    }
}
