using UnityEngine;
using Game;

/// <summary>
/// Both Unity callbacks are empty; attaching this component has no effect.
/// </summary>
public class DuJieLianQi : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
