/*
 * Loads VIP recharge records into an id-keyed dictionary and checks the main character's VIP level
 * against four thresholds for automatic juling and xianmojie options. FindVipAuth computes these
 * thresholds on the first access of any Is* property, by scanning the records in ascending VIP
 * level. The values are then cached, so Load must have run before the first check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Game;
using Util;
using Util.SingleInstance;

public class Vip_rechargeDefManager : ResourceBinaryFile
{
    /// <summary>
    /// Once set, this stays true and the thresholds are not recomputed, even if Load runs again.
    /// </summary>
    bool VipAuth = false;
    /// <summary>
    /// Each threshold holds the lowest VIP level whose matching flag is nonzero. A value of 0 means
    /// no record enabled the option, which makes its check true for any VIP level of 0 or more.
    /// </summary>
    int vipJulingLoop = 0;
    int vipJulingFast = 0;
    int vipXianmojieLoop = 0;
    int vipXianmojieFast = 0;
    /// <summary>
    /// Sorting ascending makes the first nonzero flag found the minimum level. For example, if
    /// m_auto_transfer_juling is set only at levels 3 and 5, vipJulingFast becomes 3.
    /// </summary>
    void FindVipAuth()
    {
        // 从低到 vip level 数据
        List<Vip_rechargeDef> sortedList = new List<Vip_rechargeDef>();
        foreach (var item in m_data.Values)
        {
            sortedList.Add(item);
        }
        sortedList.Sort(delegate (Vip_rechargeDef a, Vip_rechargeDef b)
        {
            return a.m_vipLevel.CompareTo(b.m_vipLevel);
        });
        foreach (var item in sortedList)
        {
            if (vipJulingFast == 0 && item.m_auto_transfer_juling != 0)
            {
                vipJulingFast = item.m_vipLevel;
            }
            if (vipJulingLoop == 0 && item.m_auto_access_juling != 0)
            {
                vipJulingLoop = item.m_vipLevel;
            }
            if (vipXianmojieFast == 0 && item.m_auto_transfer_xianmojie != 0)
            {
                vipXianmojieFast = item.m_vipLevel;
            }
            if (vipXianmojieLoop == 0 && item.m_auto_access_xianmojie != 0)
            {
                vipXianmojieLoop = item.m_vipLevel;
            }
        }
        VipAuth = true;
    }

    /// <summary>
    /// Compares the main character's current VIP level against the cached threshold, so the answer
    /// follows the character's level on every call.
    /// </summary>
    public bool IsVipJulingLoop
    {
        get
        {
            if (!VipAuth)
            {
                FindVipAuth();
            }
            return MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.VipLevel >= vipJulingLoop;
        }
    }

    public bool IsVipXianmojieLoop
    {
        get
        {
            if (!VipAuth)
            {
                FindVipAuth();
            }
            return MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.VipLevel >= vipXianmojieLoop;
        }
    }

    public bool IsVipJulingFast
    {
        get
        {
            if (!VipAuth)
            {
                FindVipAuth();
            }
            return MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.VipLevel >= vipJulingFast;
        }
    }

    public bool IsVipXianmojieFast
    {
        get
        {
            if (!VipAuth)
            {
                FindVipAuth();
            }
            return MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.VipLevel >= vipXianmojieFast;
        }
    }

    private Dictionary<int, Vip_rechargeDef> m_data;

    public string m_fileName = "Vip_rechargeDef";

    public Vip_rechargeDefManager()
    {
        m_data = new Dictionary<int, Vip_rechargeDef>();
        m_path = "Vip_rechargeDef";
    }

    public Vip_rechargeDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }


    public Dictionary<int, Vip_rechargeDef> data
    {
        get { return m_data; }
    }

    protected override void Save(BinaryWriter writer)
    {
    }

    /// <summary>
    /// Clears, then reads records until the end of the stream; a repeated key makes Add throw.
    /// </summary>
    protected override void Load(BinaryReader reader)
    {
        m_data.Clear();
        //数据存放在配置文件Vip_rechargeDef中
        while (reader.BaseStream.Length != reader.BaseStream.Position)//Length 获取流的长度，以字节为单位。
        {
            Vip_rechargeDef svd = new Vip_rechargeDef();
            svd.LoadPublicData(reader);
            m_data.Add(svd.GetKey(), svd);
        }
    }
}
