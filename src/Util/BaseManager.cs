/*
 * Singleton base for managers that are plain objects. GetInstance creates T on first use, and its
 * constructor runs Init. The new instance is then registered in ManagerCollect. Instance and
 * instance both call GetInstance.
 */
using UnityEngine;

// 非持久类  的管理器基类
// 无需挂载脚本
namespace Util
{
	public abstract class BaseManager <T>: SingleInstance.SingleInstance<T>, IManager where T:class, IManager, new()
	{
		public virtual ManagerFreeType FreeType{ protected set; get; }
		public abstract void Init ();
		public abstract void Dispose ();
		public abstract void Free ();

		public BaseManager()
		{
			Init ();
		}

		public static T GetInstance()
		{
			if(null == Util.SingleInstance.SingleInstance<T>.s_instance)
			{
				Util.SingleInstance.SingleInstance<T>.s_instance = new T();
				SingleInstance.SingleInstance<ManagerCollect>.instance.Add<T>(Util.SingleInstance.SingleInstance<T>.s_instance);
			}
			return Util.SingleInstance.SingleInstance<T>.s_instance;
		}
			
		public static T Instance
		{
			get
			{
				return GetInstance ();
			}
		}
		public static T instance 
		{
			get
			{
				return GetInstance ();
			}
		}

		/// <summary>
		/// The next access builds a new T and registers it again. ManagerCollect.Add rejects an
		/// existing key, so the old entry must already be gone, as ResetAllData ensures.
		/// </summary>
		public void ResetData()
		{
			Util.SingleInstance.SingleInstance<T>.s_instance = null;
		}
	}
}
