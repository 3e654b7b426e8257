/*
 * Describes one map row and reads it from a binary stream in fixed field order; GetKey exposes
 * m_id for use as a dictionary key.
 */
using System.IO;

public class MapDef
{
public int m_id; //主键 
public int m_blockid; //对应blockid 
public string m_name; //地图名称索引 
public int m_type; //性质，2一般，3野外场景，6国家，9野外bossspace_script=9001/spaceops_script=9002/spacekingdom_script=9005zx_script=9008 
public int m_team_forbidden; //组队禁止状态 
public int m_without_load_switch; //读载屏延迟控制 
public string m_minimap_size; //小地图大小 
public int m_use_forbidden; //禁止使用 
public int m_limitlevel; //进入地图的最低等级，1级开始0表示无限制 
public int m_suggest_level; //建议级别 
public string m_revive; //地图默认重生点<{x,y,z,r},{x,y,z,r}>3d中所在的局部坐标，r是半径随机偏移 
public int m_team_follow; //队伍跟随 
public int m_mount_use; //地图坐骑使用状态 
public float m_flyMaxHeight; //飞行最高高度 
public string m_flySize; //飞行区域大小(高度可以做出自动计算，但估计会有大面积缺坑，可以手动检查) 
public int m_limitPkState; //强制PK状态，0---和平 1---杀戮 2---友好 
public string m_bgm; //地图代背景音乐 
public int m_duel_able; //能否发起决斗 
public float m_shadow_dir; //移动端影子方向 
  
public void LoadPublicData(System.IO.BinaryReader reader)
{
    // Reads 19 fields, 12 ints, 5 strings and 2 floats, so each row spans 56 fixed bytes plus its
    // five length-prefixed strings.
    m_id = reader.ReadInt32();  
    m_blockid = reader.ReadInt32();  
    m_name = reader.ReadString();  
    m_type = reader.ReadInt32();  
    m_team_forbidden = reader.ReadInt32();  
    m_without_load_switch = reader.ReadInt32();  
    m_minimap_size = reader.ReadString();  
    m_use_forbidden = reader.ReadInt32();  
    m_limitlevel = reader.ReadInt32();  
    m_suggest_level = reader.ReadInt32();  
    m_revive = reader.ReadString();  
    m_team_follow = reader.ReadInt32();  
    m_mount_use = reader.ReadInt32();  
    // ReadSingle takes 4 little-endian bytes as an IEEE 754 float, the same width as ReadInt32; a
    // float and an int swapped in the file would leave later fields in place but load wrong
    // values.
    m_flyMaxHeight = reader.ReadSingle();  
    m_flySize = reader.ReadString();  
    m_limitPkState = reader.ReadInt32();  
    m_bgm = reader.ReadString();  
    m_duel_able = reader.ReadInt32();  
    m_shadow_dir = reader.ReadSingle();  
}
    public int GetKey()
    {
        return m_id;
    }
}
