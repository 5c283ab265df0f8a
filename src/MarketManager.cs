/*
 * Holds scene references that whoever builds the scene fills in, reached through the static
 * Instance set in Awake.
 */
using UnityEngine;

//场景管理
public class MarketManager : MonoBehaviour
{
    public static MarketManager Instance;

    //全面屏为2
    public int IsFullScreen;

    //特效的父物体
    public Transform EffectManager;

    //男女主模型，子物体boy1到boy6、girl1到girl6
    public GameObject boy;

    public GameObject girl;

    //动画
    public GameObject Ani;

    private void Awake()
    {
        Instance = this;
    }
}
