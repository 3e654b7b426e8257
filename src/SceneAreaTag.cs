/// <summary>
/// A serializable pair of integer coordinates that tags a scene area.
/// </summary>
[System.Serializable]
public struct SceneAreaTag
{
    [UnityEngine.SerializeField]
    public int m_x;
    [UnityEngine.SerializeField]
    public int m_y;
}
