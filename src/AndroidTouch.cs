/*
 * Keeps a static pointer to the instance, set in Awake; Scene.Open clears IsCanControol whenever a
 * screen opens.
 */
using UnityEngine;

//触摸控制
public class AndroidTouch : MonoBehaviour
{
    public static AndroidTouch instance;

    public static AndroidTouch Instance
    {
        get { return instance; }
    }

    //能否操作场景
    public bool IsCanControol = true;

    //家园系统是否显示
    public bool IsShowFamily;

    private void Awake()
    {
        instance = this;
    }
}
