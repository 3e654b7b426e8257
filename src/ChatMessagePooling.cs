/*
 * Keeps recycled chat message objects in queues, one per key. Get dequeues one for its key, or
 * instantiates the prefab when none is stored. Recover enqueues an object and parents it under the
 * Pooling child.
 */
using UnityEngine;
using System.Collections.Generic;
using Util;
using Game;

// 对象池
public class ChatMessagePooling : MonoBehaviour
{
	private Transform poolingContainer;

	private 	Dictionary<string,Queue<GameObject>> pooling = new Dictionary<string,Queue<GameObject>>();

    private void Awake()
    {
		poolingContainer = UITools.RecursionSearch(transform, "Pooling");
    }

	public GameObject Get(string key, GameObject prefab)
	{
		if (!pooling.ContainsKey(key) || pooling[key].Count == 0)
		{
			return Instantiate<GameObject>(prefab);
		}
		return pooling[key].Dequeue();
	}

	public void Recover(string key, GameObject go)
	{
		if (!pooling.ContainsKey(key))
		{
			pooling.Add(key, new Queue<GameObject>());
		}
		pooling[key].Enqueue(go);
		go.transform.SetParent(poolingContainer);

	}
}
