// Stands in for PoolManager's PathologicalGames.SpawnPool (asset-store object pool): Spawn reuses a
// despawned instance of the named prefab or instantiates one under the pool; Despawn deactivates an
// instance and keeps it for reuse.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public class SpawnPool : MonoBehaviour
    {
        // The prefabs this pool spawns, by name (the scene's pool list; the host fills it).
        public Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>();
        readonly Dictionary<Transform, string> spawned = new Dictionary<Transform, string>();
        readonly List<KeyValuePair<string, Transform>> despawned = new List<KeyValuePair<string, Transform>>();

        public Transform Spawn(string prefabName)
        {
            Transform prefab = prefabs[prefabName];
            despawned.RemoveAll(d => d.Value == null);
            int i = despawned.FindIndex(d => d.Key == prefabName);
            Transform inst;
            if (i < 0) inst = Instantiate(prefab, transform);
            else
            {
                inst = despawned[i].Value;
                despawned.RemoveAt(i);
                inst.localPosition = prefab.localPosition;
                inst.localRotation = prefab.localRotation;
                inst.localScale = prefab.localScale;
            }
            spawned.Add(inst, prefabName);
            inst.gameObject.SetActive(true);
            return inst;
        }

        public void Despawn(Transform instance)
        {
            string prefabName = spawned[instance];
            spawned.Remove(instance);
            instance.gameObject.SetActive(false);
            instance.SetParent(transform, false);
            despawned.Add(new KeyValuePair<string, Transform>(prefabName, instance));
        }

        public bool IsSpawned(Transform instance) => spawned.ContainsKey(instance);
    }
}
