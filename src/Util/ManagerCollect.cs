/*
 * Registry of manager singletons keyed by their type's full name. It is used for lookups and for
 * bulk Dispose, Free and reset calls.
 */
using UnityEngine;
using System.Collections.Generic;

//  管理器集合  管理BaseMonoManager 和 BaseManager
namespace Util
{
    public class ManagerCollect :Util.SingleInstance.SingleInstance <ManagerCollect>
    {
        private Dictionary<string, object> m_dic = new Dictionary<string, object> ();

        public void Add<T> (T t) where T : class, IManager
        {
            // Dictionary.Add throws if a manager of the same type is already registered.
            m_dic.Add (typeof(T).ToString (), t);
        }

        public T Find<T>()where T:class, IManager
		{
			string key = typeof(T).ToString ();
			T result = null;
			if(!string.IsNullOrEmpty(key) && m_dic.ContainsKey(key))
			{
				result = m_dic [key] as T;
			}
			return result;
        }

		public void Remove<T>()where T:class, IManager
		{
			string key = typeof(T).ToString ();
			if(!string.IsNullOrEmpty(key) && m_dic.ContainsKey(key))
			{
				m_dic.Remove(key);
			}
		}

		public void Release()
		{
			foreach(var v in m_dic)
			{
				IManager ma = v.Value as IManager;
				ma.Dispose();
			}
			m_dic.Clear();
		}

		public void Free(ManagerFreeType freeType)
		{
			foreach(var v in m_dic)
			{
				IManager ma = v.Value as IManager;
				// Calls Free on each manager whose FreeType is at or below the given level in enum
				// order.
				if(ma.FreeType <= freeType)
				{
					ma.Free();
				}
			}
		}

		public void ResetAllData()
		{
			// Values are copied and the registry emptied before ResetData runs, so managers
			// re-created afterwards can register again under the same key.
			List<object> ls = new List<object>();
			foreach(var v in m_dic.Values)
			{
				ls.Add(v);
			}
			m_dic.Clear();
			foreach(var v in ls)
			{
				IManager m = v as IManager;
				if(null != m)
				{
					m.ResetData();
				}
			}
		}
    }
}
