/*
 * Removes its own component from its GameObject in Awake with DestroyImmediate.
 */
using UnityEngine;
using Util;
using Game;

public class TestScene : MonoBehaviour
{
    private static TestScene s_ts;

    private void Awake()
    {
        DestroyImmediate(this);
    }

    void Start()
    {

    }

    void Update()
    {

    }
}
