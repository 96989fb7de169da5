using System.Collections.Generic;
using UnityEngine;

namespace BraraNex
{
    /// <summary>
    /// Keeps removed copies of the named prefabs and hands them out again before making new ones.
    /// </summary>
    public class PoolManager : MonoBehaviour
    {
        public static PoolManager Pool;

        [SerializeField]
        private GameObject[] m_Prefabs;

        /// <summary> Inactive copies ready for reuse, by prefab name. </summary>
        private Dictionary<string, List<GameObject>> m_Pooled = new Dictionary<string, List<GameObject>>();

        /// <summary>
        /// The prefab name of every copy made here, since callers rename the copies.
        /// </summary>
        private Dictionary<GameObject, string> m_Names = new Dictionary<GameObject, string>();

        private void Awake()
        {
            Pool = this;
        }

        /// <summary>
        /// Returns an active copy of the named prefab, or null when there is no such prefab.
        /// </summary>
        public GameObject Spawn(string name)
        {
            List<GameObject> pooled;
            if (m_Pooled.TryGetValue(name, out pooled))
            {
                while (pooled.Count > 0)
                {
                    GameObject item = pooled[pooled.Count - 1];
                    pooled.RemoveAt(pooled.Count - 1);
                    // Skips copies destroyed while they were pooled.
                    if (item == null)
                    {
                        continue;
                    }
                    item.SetActive(true);
                    return item;
                }
            }

            GameObject prefab = GetPrefab(name);
            if (prefab == null)
            {
                Debug.LogError("PoolManager has no prefab " + name);
                return null;
            }
            GameObject copy = Instantiate(prefab);
            m_Names[copy] = name;
            return copy;
        }

        /// <summary>
        /// Hides the object under the pool for reuse; an object already in the pool is left as is.
        /// </summary>
        public void Remove(GameObject go)
        {
            if (go == null)
            {
                return;
            }
            string name = m_Names[go];
            List<GameObject> pooled;
            if (!m_Pooled.TryGetValue(name, out pooled))
            {
                pooled = new List<GameObject>();
                m_Pooled.Add(name, pooled);
            }
            if (pooled.Contains(go))
            {
                return;
            }
            go.SetActive(false);
            go.transform.SetParent(transform);
            pooled.Add(go);
        }

        private GameObject GetPrefab(string name)
        {
            for (int i = 0; i < m_Prefabs.Length; i++)
            {
                if (m_Prefabs[i] != null && m_Prefabs[i].name == name)
                {
                    return m_Prefabs[i];
                }
            }
            return null;
        }
    }
}
