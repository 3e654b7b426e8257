/*
 * Lazily created MonoBehaviour that survives scene loads and serves as a coroutine host and a
 * per-frame hook: Update invokes onUpdate whenever a handler is set.
 */
using UnityEngine;

public class CoroutineProvider: MonoBehaviour
{
	public System.Action onUpdate;

	private static CoroutineProvider instance = null;

	public static CoroutineProvider I
	{
		get
		{
			if (instance == null)
			{
				var go = new GameObject("CoroutineProvider");
				instance = go.AddComponent<CoroutineProvider>();
				DontDestroyOnLoad(instance);
			}
            return instance;
		}
	}

	public void Update()
	{
		if( onUpdate != null)
		{
			onUpdate();
		}
	}

}
