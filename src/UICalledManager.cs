/*
 * Holds the id of the open screen, -1 for none; Scene.Open sets it.
 */
using UnityEngine;

//界面调用管理
public class UICalledManager : MonoBehaviour
{
    public static UICalledManager Instance;

    //当前打开的界面，-1为没有
    public int OpenUIID = -1;

    private void Awake()
    {
        Instance = this;
    }
}
