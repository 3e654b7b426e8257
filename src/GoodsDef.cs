using System.IO;
using UnityEngine;
using Util;

// 物品基础
public class GoodsDef
{
	public int m_id; //ID
	public string m_name; //名称
	public string m_icon; //icon
	public string m_meshname; //meshname
	public string m_drop_meshname; //通天塔掉落模型名
	public string m_des; //简述
	public string m_detail_des; //详述
	public string m_output; //产出
	public int m_type; //大类型 【1:任务道具2:装备3:可使用4:材料】
	public int m_subType; //小类型
	public int m_page; //【裝備类型】 【素材类型】
	public string m_jumpPanel; //獲得途徑
	public int m_functionId; //跳转打开界面ID
	public int m_quality; //品质
	public int m_canSell; //出售　１：出售
	public string m_sellprice; //价格
	public int m_value; //物品价值
	public int m_shop_goods_id; //商店商品id
	public int m_overlay; //叠加（物品列表界面有用）
	public int m_overlayNumber; //叠加数量
	public int m_uselevel; //等级
	public int m_career; //适用职业
	public int m_auction_price; //拍卖价
	public string m_get_ways; //获取途径ID
	public int m_material_type; //材料类型[1:日常活动类 2:精英领主类 3:总裁甄选类 4:巨兽猎人类 5:碎片类]
	public int m_activateSkillID; //激活技能
	public string m_maket_filter; //	市场过滤器
	public int m_standPrice; //摆摊价格
	public int m_stall_currency_type; //摆摊货币类型	1：绑定钻石金币2：钻石，钻石进玉帛币3：玉帛币&銀幣 金币 绑定钻 钻石
	public int m_useOne; //能否道具整叠 0: 按照数量递减（默认） 1.按照叠加数订阅
	public int m_suitId; //套装id，用于分解界面

	/// <summary>
	/// 31 columns: 20 Int32 (80 bytes) and 11 length-prefixed strings, read strictly in declared
	/// order. A string under 128 bytes takes one prefix byte, so "abc" costs 4 bytes.
	/// </summary>
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_name = reader.ReadString(); //名称
		m_icon = reader.ReadString(); //icon
		m_meshname = reader.ReadString(); //meshname
		m_drop_meshname = reader.ReadString(); //通天塔掉落模型名
		m_des = reader.ReadString(); //简述
		m_detail_des = reader.ReadString(); //详述
		m_output = reader.ReadString(); //产出
		m_type = reader.ReadInt32(); //大类型 【1:任务道具2:装备3:可使用4:材料】
		m_subType = reader.ReadInt32(); //小类型
		m_page = reader.ReadInt32(); //【裝備类型】 【素材类型】
		m_jumpPanel = reader.ReadString(); //獲得途徑
		m_functionId = reader.ReadInt32(); //跳转打开界面ID
		m_quality = reader.ReadInt32(); //品质
		m_canSell = reader.ReadInt32(); //出售　１：出售
		// The sell price is read as a string, while m_value and m_auction_price are Int32. Column
		// types must stay in step with the file.
		m_sellprice = reader.ReadString(); //价格
		m_value = reader.ReadInt32(); //物品价值
		m_shop_goods_id = reader.ReadInt32(); //商店商品id
		m_overlay = reader.ReadInt32(); //叠加（物品列表界面有用）
		m_overlayNumber = reader.ReadInt32(); //叠加数量
		m_uselevel = reader.ReadInt32(); //等级
		m_career = reader.ReadInt32(); //适用职业
		m_auction_price = reader.ReadInt32(); //拍卖价
		// Way ids stay as one raw string here, even though GetwaysDef keys are Int32.
		m_get_ways = reader.ReadString(); //获取途径ID
		m_material_type = reader.ReadInt32(); //材料类型[1:日常活动类 2:精英领主类 3:总裁甄选类 4:巨兽猎人类 5:碎片类]
		m_activateSkillID = reader.ReadInt32(); //激活技能
		m_maket_filter = reader.ReadString(); //	市场过滤器
		m_standPrice = reader.ReadInt32(); //摆摊价格
		m_stall_currency_type = reader.ReadInt32(); //摆摊货币类型	1：绑定钻石金币2：钻石，钻石进玉帛币3：玉帛币&銀幣 金币 绑定钻 钻石
		m_useOne = reader.ReadInt32(); //能否道具整叠 0: 按照数量递减（默认） 1.按照叠加数订阅
		m_suitId = reader.ReadInt32(); //套装id，用于分解界面
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
