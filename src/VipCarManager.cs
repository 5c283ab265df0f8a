/*
 * Only holds the effect pool, reached through the static Instance set in Awake.
 */
using PathologicalGames;
using UnityEngine;

//VIP车管理
public class VipCarManager : MonoBehaviour
{
    public static VipCarManager Instance;

    //特效对象池
    public SpawnPool Spawnpool;

    private void Awake()
    {
        Instance = this;
    }
}
