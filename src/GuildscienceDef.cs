/*
 * Defines a guild science row of twelve 32-bit integers, read in field order and keyed by m_id. It
 * also declares a holder class that derives from SingleInstance with GuildscienceDefManager as its
 * type argument.
 */
using System.IO;
using Util.SingleInstance;

public class GuildscienceDef
{
public int m_id; //1~7reopen=7 0默认全开，1手动开启 ，lv2~5开启，每属性加1 reopen     8
public int m_type; //研究类型序号（开通论资数所需级别和研究加成，时间相关）
public int m_level; //研究级别（reopen）
public int m_building_level; //建筑物等级 银币
public int m_silver; //开启消耗建设度
public int m_exp; //加成比例千分比，如果为0代表不加成，如果为-1则没有开启
public int m_resist; //抗性类型
public int m_vertigo; //眩晕减免，说明会带有抗性技能的效果不会被执行
public int m_silence; //沉默减免
public int m_confused; //混乱减免
public int m_fixed; //定身减免
public int m_notreat; //禁疗减免
  
public void LoadPublicData(System.IO.BinaryReader reader)
{
    // Each row takes 48 bytes, twelve ints of 4 bytes each, so the reader must sit on a row
    // boundary; starting mid-row shifts every field.
    m_id = reader.ReadInt32();  
    m_type = reader.ReadInt32();  
    m_level = reader.ReadInt32();  
    m_building_level = reader.ReadInt32();  
    m_silver = reader.ReadInt32();  
    m_exp = reader.ReadInt32();  
    m_resist = reader.ReadInt32();  
    m_vertigo = reader.ReadInt32();  
    m_silence = reader.ReadInt32();  
    m_confused = reader.ReadInt32();  
    m_fixed = reader.ReadInt32();  
    m_notreat = reader.ReadInt32();  
}
    public int GetKey()
    {
        return m_id;
    }
}
public class GuildscienceDefManagerInstance : SingleInstance<GuildscienceDefManager>
{
}
