/*
 * Data types for the beginner guide. They hold two fixed IDs for special guides, a group that
 * wraps a list of guide items, and a guide item that sorts by its definition's small step.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AI;
using ProtoMessage;
using Util;


namespace Game
{
	/// <summary>
	/// 特殊指引ID
	/// 该ID为主动触发,特殊逻辑
	/// 
	/// </summary>
	public static class BeginnerGuideSpecialID
	{
		public static readonly int GUILD_LIST_REFRESH = 1;

		/// <summary>
		/// 背包已满指引
		/// </summary>
		public static readonly int BAG_FULL = 2;
	}

	public  class GuideItemGroup
	{
		public List<GuideItem> targetList = new List<GuideItem>();

		public GuideItemGroup(List<GuideItem> list)
		{
			this.targetList = list;
		}
	}

	public class GuideItem:IComparable<GuideItem>
	{
		public Beginner_guideDef guideDef;
		public GuideItem(Beginner_guideDef def)
		{
			this.guideDef = def;
		}

		public int CompareTo(GuideItem other)
		{
			// Only m_small_step decides the order, so List.Sort puts a step-1 item before a step-3
			// item.
			return guideDef.m_small_step.CompareTo(other.guideDef.m_small_step);
		}
	}
}
