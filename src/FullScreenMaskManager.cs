/*
 * Shows or hides the top and bottom mask images together, Show2 colouring them first; other code
 * reaches it through the static Instance set in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

//全面屏遮罩
public class FullScreenMaskManager : MonoBehaviour
{
    public static FullScreenMaskManager Instance;

    //上下两块遮罩
    public Image Top;

    public Image Bottom;

    private void Awake()
    {
        Instance = this;
    }

    //按上下两种颜色显示遮罩
    public void Show2(Color top, Color bottom)
    {
        Top.color = top;
        Bottom.color = bottom;
        Top.gameObject.SetActive(true);
        Bottom.gameObject.SetActive(true);
    }

    //隐藏遮罩
    public void Hide()
    {
        Top.gameObject.SetActive(false);
        Bottom.gameObject.SetActive(false);
    }
}
