using UnityEngine;

/// <summary>
/// The chat panel's "Recordings" child, which ChatController keeps in its recordings field. No code
/// calls anything on it.
/// </summary>
public class Chat_Recordings : MonoBehaviour
{
}
