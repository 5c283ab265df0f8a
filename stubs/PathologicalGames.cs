// Stand-in for the PoolManager plug-in (PathologicalGames): a pool that lends out the instances it holds.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public class SpawnPool : Component
    {
        // What the pool holds, lent out while active.
        public readonly List<Transform> instances = new List<Transform>();

        // A free instance of that name, shown; null when all are lent out.
        public Transform Spawn(string prefabName)
        {
            var instance = instances.Find(t => t.name == prefabName && !t.gameObject.activeSelf);
            instance?.gameObject.SetActive(true);
            return instance;
        }

        public void Despawn(Transform instance)
        {
            instance.gameObject.SetActive(false);
            instance.parent = transform;
        }
    }
}
