/*
 * Keeps one queue of pre-built, inactive copies for each prefab, keyed by the prefab's instance
 * ID. CreatePool fills a queue once, and ReuseObject cycles through that queue, placing and
 * activating the copy at the front.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PoolManager : MonoBehaviour
{
    private static PoolManager _Script;

    public static PoolManager instance
    {
        get
        { 
            if (_Script == null)
            {
                _Script = FindObjectOfType<PoolManager>();
            }

            return _Script;
        }
    }

    Dictionary<int, Queue<GameObject>> poolDictionary = new Dictionary<int, Queue<GameObject>>();

    public void CreatePool(GameObject prefab, int poolSize)
    {
        int poolKey = prefab.GetInstanceID();

        // A second call for the same prefab does nothing, so the pool keeps its first size.
        if (!poolDictionary.ContainsKey(poolKey))
        {
            poolDictionary.Add(poolKey, new Queue<GameObject>());

            for (int i = 0; i < poolSize; i++)
            {
                GameObject newObject = Instantiate(prefab, transform);
                newObject.SetActive(false);
                poolDictionary[poolKey].Enqueue(newObject);

            }
        }
    }

    public void ReuseObject(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        int poolKey = prefab.GetInstanceID();

        if (poolDictionary.ContainsKey(poolKey))
        {
            // The copy taken from the front goes back on the end, so the queue never shrinks and a
            // copy still in use is moved again. With a poolSize of 0 the queue is empty and
            // Dequeue throws InvalidOperationException.
            GameObject objectToReuse = poolDictionary[poolKey].Dequeue();

            objectToReuse.transform.position = position;
            objectToReuse.transform.rotation = rotation;
            objectToReuse.SetActive(true);

            poolDictionary[poolKey].Enqueue(objectToReuse);
        }
    }
}
