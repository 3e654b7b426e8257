using UnityEngine;
using ProtoMessage;
using ProtoBuf;
using Vector3 = UnityEngine.Vector3;

/// <summary>
/// 队员的属性
/// </summary>
public class TeamPlayerInfo
{
    public long m_id;
    //  名字
    public string m_name;
    // 职业 英雄职业类型
    public Career_Type m_career;
    // 等级
    public int m_level;
    // 当前血量
    public int m_hp;
    // 满血量
    public int m_maxHP;
    // 地图编号
    public int mapId;
    // 位置
    public Vector3 position;

    /// <summary>
    /// Empty on purpose so far; the fields are filled by whoever creates the object.
    /// </summary>
    public void Init()
    {

    }
}
