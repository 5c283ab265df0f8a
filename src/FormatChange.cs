/*
 * Shortens a decimal digit string for display; UI_ProfitBanner passes cash and diamonds through it
 * every frame.
 */
using UnityEngine;

//数字格式转换
public class FormatChange : MonoBehaviour
{
    public static FormatChange instance;

    private void Awake()
    {
        instance = this;
    }

    //大数缩写：三位以内原样，以上保留两位小数加K、M、B、T，超过T的继续在T前变大
    public string NumberFormatChange(string digits)
    {
        var unit = System.Math.Min((digits.Length - 1) / 3, 4);
        if (unit == 0)
        {
            return digits;
        }

        var whole = digits.Length - unit * 3;
        // 1234567 gives unit 2, whole 1 and 1.23M; the cut digits are dropped, not rounded, and
        // past T the whole part grows, as in 1234.56T.
        return digits.Substring(0, whole) + "." + digits.Substring(whole, 2) + "KMBT"[unit - 1];
    }
}
