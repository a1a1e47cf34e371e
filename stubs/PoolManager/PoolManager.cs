// Stand-in for PoolManager (PathologicalGames): a small working replacement of the members this game
// calls. PoolManager.Pools holds the SpawnPools by name; a SpawnPool (set up in the scene, with its
// prefabs in its Inspector list) registers itself in Awake, Spawn makes or reuses an instance under
// the pool and sends it OnSpawned, and Despawn sends OnDespawned and puts it away (inactive).
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
    }

    public class SpawnPool : MonoBehaviour
    {
        // Inspector: the name it registers under (empty: the GameObject's name) and its prefabs.
        public string poolName = "";
        public Transform[] prefabList = new Transform[0];

        readonly List<Instance> instances = new List<Instance>();

        sealed class Instance
        {
            public Transform prefab;
            public Transform item;
            public bool spawned;
        }

        // The prefabs by name.
        public Dictionary<string, Transform> prefabs
        {
            get
            {
                var byName = new Dictionary<string, Transform>();
                if (prefabList != null)
                    foreach (Transform prefab in prefabList)
                        if (prefab != null)
                            byName[prefab.gameObject.name] = prefab;
                return byName;
            }
        }

        void Awake()
        {
            if (string.IsNullOrEmpty(poolName))
                poolName = gameObject.name;
            PoolManager.Pools[poolName] = this;
        }

        void OnDestroy()
        {
            SpawnPool registered;
            if (PoolManager.Pools.TryGetValue(poolName, out registered) && ReferenceEquals(registered, this))
                PoolManager.Pools.Remove(poolName);
        }

        // Reuses a put-away instance of the prefab, or makes one; places it under the pool at the
        // given world position and rotation, activates it and sends it OnSpawned.
        public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
        {
            instances.RemoveAll(i => i.item == null);
            Instance instance = instances.Find(i => !i.spawned && i.prefab == prefab);
            if (instance == null)
            {
                instance = new Instance { prefab = prefab, item = Instantiate(prefab, pos, rot) };
                instances.Add(instance);
            }
            Transform item = instance.item;
            item.SetParent(transform, true);
            item.position = pos;
            item.rotation = rot;
            instance.spawned = true;
            item.gameObject.SetActive(true);
            item.gameObject.SendMessage("OnSpawned", this, SendMessageOptions.DontRequireReceiver);
            return item;
        }

        // Sends OnDespawned and deactivates the instance, to be reused by Spawn.
        public void Despawn(Transform instance)
        {
            instances.Find(i => i.item == instance).spawned = false;
            instance.gameObject.SendMessage("OnDespawned", this, SendMessageOptions.DontRequireReceiver);
            instance.gameObject.SetActive(false);
        }
    }
}
