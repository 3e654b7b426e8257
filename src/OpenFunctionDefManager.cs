/*
 * Loads function-unlock rules from a binary resource into an id-keyed dictionary and decides
 * whether a function is open. CheckFunctionOpen fetches the rule through the singleton instance
 * and branches on m_functionType. Type 1 needs the id in OpenFunctionData's OpenIDs, type 2 also
 * needs a level of at least m_unLockLevel, and type 0 or a missing rule means closed. Any other
 * type counts as open, and optional tips go out as MoveTips events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Game;
using ProtoMessage;
using Util;
using Util.SingleInstance;
public class OpenFunctionDefManager : ResourceBinaryFile
{
    private Dictionary<int, OpenFunctionDef> m_data;

    public string m_fileName = "OpenFunctionDef";

    public OpenFunctionDefManager()
    {
        m_data = new Dictionary<int, OpenFunctionDef>();
        m_path = "OpenFunctionDef";
    }

	/// <summary>
	/// Reads through the singleton rather than this instance, and uses the enum's integer value as
	/// the record id.
	/// </summary>
	public OpenFunctionDef GetDataByEnum(GameDefine.FunctionOpen functionOpen)
	{
		return SingleInstance<OpenFunctionDefManager>.instance.GetDataByID((int)functionOpen);
	}

	/// <summary>
	/// level matters only for type 2. With m_unLockLevel 30, a level of 25 returns false and may
	/// show a tip, while a level of 30 returns true.
	/// </summary>
	public bool CheckFunctionOpen(GameDefine.FunctionOpen functionOpen, int level, bool isShowTips = false)
	{
		OpenFunctionDef data = SingleInstance<OpenFunctionDefManager>.Instance.GetDataByEnum(functionOpen);

		if (data == null)
		{
			if (isShowTips)
			{
				SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, 
					Helper.GetLanguage(50020000));
				UnityEngine.Debug.Log("找不到功能开启 " + functionOpen);
			}
			return false;
		}

		if (data.m_functionType == 0)
		{
			// 0 表示该功能 OpenFunctionDef 暂时还没有策划
			return false;
		}
		// 1 主线任务关联
		else if (data.m_functionType == 1)
		{
            bool openfunc = true;
            if (BaseManager<OpenFunctionData>.Instance.OpenIDs == null)
            {
               openfunc = false;
            }
            else
            {
                if (!BaseManager<OpenFunctionData>.Instance.OpenIDs.Contains((int)functionOpen))
                {
                    openfunc = false;
                } 
            }
            if (!openfunc)
			{
				if (isShowTips)
				{
					// The tip names the unlocking task, looked up by m_taskID and localized,
					// together with the function's name.
					string taskName = Helper.GetLanguage(SingleInstance<TaskDefManager>.Instance.GetDataByID(data.m_taskID).m_name);
					SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, 
						string.Format(Helper.GetLanguage(1350162), taskName, data.m_name));
				}
				return false;
			}
		}

		// 2 用等级去确定
		else if (data.m_functionType == 2)
		{
			// Unlike type 1, a null or non-matching OpenIDs here returns false without showing any
			// tip, even when isShowTips is true.
			if (BaseManager<OpenFunctionData>.instance.OpenIDs == null
				|| !BaseManager<OpenFunctionData>.instance.OpenIDs.Contains((int)functionOpen))
			{
				return false;
			}

			if (data.m_unLockLevel > level)
			{
				if (isShowTips)
				{
					SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, 
						string.Format(Helper.GetLanguage(1350161), data.m_unLockLevel, data.m_name));
				}
				return false;
			}
		}
		// Any m_functionType other than 0, 1 or 2 falls through to here and counts as open.
		return true;
	}



    public OpenFunctionDef GetDataByID(int id)
    {
        // An unknown id returns null instead of throwing.
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }


    public Dictionary<int, OpenFunctionDef> data
    {
        get { return m_data; }
    }

    protected override void Save(BinaryWriter writer)
    {
    }

    /// <summary>
    /// Clears first, so a reload replaces the data rather than merging into it. It then reads
    /// back-to-back records until the position reaches the stream length. A repeated id makes Add
    /// throw.
    /// </summary>
    protected override void Load(BinaryReader reader)
    {
        m_data.Clear();
        //数据存放在配置文件OpenFunctionDef中
        while (reader.BaseStream.Length != reader.BaseStream.Position)//Length 获取流的长度，以字节为单位。
        {
            OpenFunctionDef svd = new OpenFunctionDef();
            svd.LoadPublicData(reader);
            m_data.Add(svd.GetKey(), svd);
        }
    }
}
