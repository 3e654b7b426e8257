/*
 * Base for scene-persistent MonoBehaviour managers. Awake registers s_instance in ManagerCollect
 * after the base Awake runs, OnDestroy removes the entry, and Dispose destroys the object through
 * DestroyThis.
 */
using UnityEngine;
using Util.SingleInstance;

// 持久类型的 单件管理器
// 使用该基类时  需要主动挂载脚本
namespace Util
{
	public abstract class BaseMonoManager <T> :MonoSingleInstanceDontDestroy<T>, IManager where T:MonoBehaviour, IManager,new()
	{
		protected override void Awake()
		{
			base.Awake();
			SingleInstance<ManagerCollect>.instance.Add(s_instance);
		}

		protected override void OnDestroy()
		{
			SingleInstance<ManagerCollect>.instance.Remove<T>();
		}

		public virtual void Dispose()
		{
			MonoSingleInstanceDontDestroy<T>.DestroyThis();
		}

		public void ResetData()
		{

		}

		public virtual ManagerFreeType FreeType{ protected set; get; }

		public abstract void Free();
	}
}
