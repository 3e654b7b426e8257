/*
 * Static helpers used across the game. They format numbers with a suffix from the language table
 * and parse semicolon- and comma-separated config and award strings. They also handle transforms
 * and render layers, convert between network and Unity vectors, get objects through resource and
 * object pools, and schedule delays through DOTween or timer singletons. Further helpers draw
 * non-repeating random numbers and test whether a point lies in the current scene's safe areas.
 * Most helpers read game singletons such as LanguageDefManager, GoodsDefManager, the main
 * character or the pool managers; the only static state is the Random that Fan reuses.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Game;
using Util.Pool;
using DG.Tweening;
using System.Text.RegularExpressions;
using Util;
using Util.SingleInstance;

namespace Util
{
    public static class Helper
    {
        /// <summary>
        /// Text that is not an integer makes Convert.ToInt64 throw.
        /// </summary>
        public static string FormatCopper(string num)
        {
            return FormatCopper(System.Convert.ToInt64(num));
        }

        public static string FormatCopper(Int64 num)
        {
            // w is a double, so num / w is a floating division. Example: 123456 gives 12.3456,
            // formatted "#0.#" as 12.3, followed by the text for language ID 50010394. Values
            // below 10000, negatives included, are returned as plain digits.
            double w = 10000;
            if (num >= w)
            {
                return (num / w).ToString("#0.#") + Util.Helper.GetLanguage(50010394);
            }
            return num.ToString();
        }

        /// <summary>
        /// 对象克隆
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="RealObject"></param>
        /// <returns></returns>
        public static T Clone<T>(T RealObject)
        {
            // Deep-copies by round-tripping through BinaryFormatter, so T and every object it
            // references must be marked [Serializable] or Serialize throws.
            using (Stream objectStream = new MemoryStream())
            {
                //利用 System.Runtime.Serialization序列化与反序列化完成引用对象的复制   
                IFormatter formatter = new BinaryFormatter();
                formatter.Serialize(objectStream, RealObject);
                // Rewinds the stream so that Deserialize reads from the start of what was just
                // written.
                objectStream.Seek(0, SeekOrigin.Begin);
                return (T)formatter.Deserialize(objectStream);
            }
        }

        /// <summary>
        /// 清除所有节点
        /// </summary>
        /// <param name="parent"></param>
        public static void RemoveAllChildren(Transform parent)
        {
            // Children are gathered into a list before any Destroy call. Destroy is deferred, so
            // childCount still reports the old children until the end of the frame.
            if (parent == null || parent.childCount == 0)
                return;

            List<Transform> childList = new List<Transform>();
            for (int i = 0; i < parent.childCount; i++)
            {
                childList.Add(parent.GetChild(i));
            }

            foreach (var v in childList)
            {
                UnityEngine.Object.Destroy(v.gameObject);
            }

            childList.Clear();
        }

        /// <summary>
        /// Reparents child, then resets its local position, scale and rotation so that it sits at
        /// the parent's origin with the parent's orientation and size. SetParent alone would keep
        /// the child's world pose.
        /// </summary>
        public static void AddChild(this Transform parent, Transform child)
        {
            if (child == null)
            {
                return;
            }
            child.SetParent(parent);
            child.transform.localPosition = Vector3.zero;
            child.transform.localScale = Vector3.one;
            child.transform.localRotation = Quaternion.identity;
        }

        /// <summary>
        /// 切换渲染层级(root改变自己和子节点)
        /// </summary>
        public static void ChangeRenderLayer(Transform root, int layer)
        {
            if (root == null)
            {
                return;
            }
            //根节点设为相机响应层  
            Transform[] children = root.GetComponentsInChildren<Transform>(true);
            //最后将子节点全部设为相机响应层  
            foreach (Transform child in children)
            {
                // children came from GetComponentsInChildren with includeInactive true, so the
                // list holds root itself and inactive descendants, and each one gets the layer.
                child.gameObject.layer = layer;
            }
        }

        /// <summary>
        /// 切换渲染层级(root改变自己和子节点)
        /// </summary>
        public static void ChangeRenderLayer(Transform root, GameDefine.LayerDefine layer)
        {
            // The enum's integer value is used directly as the Unity layer index.
            ChangeRenderLayer(root, (int)layer);
        }

        /// <summary>
        /// 创建游戏对象
        /// </summary>
        public static T CreateGameObject<T>() where T : MonoBehaviour
        {
            // The new GameObject carries only its Transform and the added T; the caller owns it.
            GameObject go = new GameObject();
            return go.AddComponent<T>();
        }

        /// <summary>
        /// 获取语言表信息
        /// </summary>
        /// <param name="languageID"></param>
        /// <returns></returns>
        public static string GetLanguage(this int languageID)
        {
            LanguageDef def = SingleInstance<LanguageDefManager>.instance.GetDataByID(languageID);
            // Unknown IDs give an empty string. The literal two-character sequence backslash-n in
            // table text becomes a real newline.
            return def == null ? string.Empty : def.m_chinese.Replace(@"\n", "\n");
        }

        /// <summary>
        /// 获取语言表信息
        /// </summary> 除去颜色显示
        /// <param name="content"></param>
        /// <returns></returns>
        public static string GetLanguageWithoutColor(string content)
        {
            // Removes every angle-bracket tag, such as rich-text colour tags, and every literal
            // "&nbsp;".
            return System.Text.RegularExpressions.Regex.Replace(content, "<[^>]*>|&nbsp;", string.Empty);
        }

        /// <summary>
        /// 获取语言表信息
        /// </summary> 除去颜色显示
        /// <param name="languageID"></param>
        /// <returns></returns>
        public static string GetLanguageWithoutColor(int languageID)
        {
            LanguageDef def = SingleInstance<LanguageDefManager>.instance.GetDataByID(languageID);
            // Same stripping as the string overload, applied to the table text. Unlike
            // GetLanguage, it does not convert backslash-n into newlines.
            return def == null ? string.Empty : System.Text.RegularExpressions.Regex.Replace(def.m_chinese, "<[^>]*>|&nbsp;", string.Empty);
        }

        /// <summary>
        /// json字符串转换为int数组
        /// </summary>
        /// <param name="json"></param>
        /// <param name="arr"></param>
        /// <returns></returns>
        public static bool JsonStrToArray(string json, out int[] arr)
        {
            // The method returns false only when the mapper yields null; any exception from
            // ToObject reaches the caller.
            arr = LitJson.JsonMapper.ToObject<int[]>(json);
            if (arr == null)
            {
                return false;
            }
            return true;
        }

        public static string NumberFormatW(float number)
        {
            // The threshold is 10,000,000 but the divisor is 10,000. Example: 12,345,678 becomes
            // 1234.57 followed by the text for language ID 50010394, while 9,999,999 is printed in
            // full.
            if (number >= 10000000)
            {
                return (string.Format("{0:0.##}", number * 1f / 10000) + Util.Helper.GetLanguage(50010394));
            }
            return number.ToString();
        }

        public static string NumberFormatW(double number)
        {
            if (number >= 10000000)
            {
                return (string.Format("{0:0.##}", number * 1d / 10000) + Util.Helper.GetLanguage(50010394));
            }
            return number.ToString();
        }

        public static string NumberFormatW(long number)
        {
            if (number >= 10000000)
            {
                // The long is multiplied by 1f, so the division and the result are carried out in
                // float.
                return (string.Format("{0:0.##}", number * 1f / 10000) + Util.Helper.GetLanguage(50010394));
            }
            return number.ToString();
        }

        /// <summary>
        /// 字符串解析,奖励类型,奖励id,奖励数量
        /// </summary>
        /// <returns></returns>
        public static bool AwardStringToItemAndNum(string awardstr, out GoodsDef goodsDef, out int goodsNum)
        {
            // Entries are split on ';' and their fields on ','. The code reads field 0 as a career
            // (0 matches any), field 1 as the goods ID and field 2 as the count. The first entry
            // with a matching career whose ID resolves to a GoodsDef wins. Example: for a career-1
            // character, "2,1001,5;0,1002,3" skips the first entry and yields goods 1002 with
            // count 3.
            goodsDef = null;
            goodsNum = 1;

            // Any exception is swallowed and reported as false, such as a null awardstr or an
            // entry with fewer than three fields.
            try
            {
                string[] arr = awardstr.Split(';');
                foreach (var v in arr)
                {
                    //类型，职业，ID，数量
                    string[] goodsInfo = v.Split(',');
                    int career = 0;
                    int.TryParse(goodsInfo[0], out career);
                    if (career != 0 && career != (int)MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.mInfo.m_career)
                    {
                        continue;
                    }

                    int goodsId = 0;
                    int.TryParse(goodsInfo[1], out goodsId);
                    // TryParse writes 0 when the field is not an integer, and it overwrites
                    // goodsNum for every career-matching entry, including ones whose ID later
                    // fails to resolve.
                    int.TryParse(goodsInfo[2], out goodsNum);

                    //获取物品数据
                    goodsDef = SingleInstance<GoodsDefManager>.instance.GetDataByID(goodsId);
                    if (goodsDef != null)
                    {
                        break;
                    }
                }
                return goodsDef != null;
            }
            catch (System.Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Unlike the overload above, this one collects every career-matching entry instead of
        /// stopping at the first. Null GoodsDef results for unknown IDs are still added, so the two
        /// lists stay index-aligned. Both lists stay null, and the result is false, when no entry
        /// matches.
        /// </summary>
        public static bool AwardStringToItemAndNum(string awardstr, out List<GoodsDef> goodsDefList, out List<int> goodsNums, char splitChar = ',')
        {
            goodsDefList = null;
            goodsNums = null;
            try
            {
                string[] arr = awardstr.Split(';');
                foreach (var v in arr)
                {
                    //类型，职业，ID，数量
                    string[] goodsInfo = v.Split(splitChar);
                    int career = 0;
                    int.TryParse(goodsInfo[0], out career);
                    if (career != 0 && career != (int)MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.mInfo.m_career)
                    {
                        continue;
                    }
                    if (goodsDefList == null)
                        goodsDefList = new List<GoodsDef>();
                    if (goodsNums == null)
                        goodsNums = new List<int>();

                    int goodsId = 0;
                    int.TryParse(goodsInfo[1], out goodsId);
                    //获取物品数据
                    goodsDefList.Add(SingleInstance<GoodsDefManager>.instance.GetDataByID(goodsId));
                    int num = 1;
                    // The count field is optional here. Example: "0:1002" with splitChar ':' adds
                    // goods 1002 with count 1.
                    if (goodsInfo.Length > 2)
                    {
                        int.TryParse(goodsInfo[2], out num);
                    }
                    goodsNums.Add(num);
                }
                return goodsDefList != null;
            }
            catch (System.Exception e)
            {
                return false;
            }
        }

        public static void GetConfigItem(string configStr, out int goodsId, out int num)
        {
            // Expects "id,num". Fewer than two fields throws IndexOutOfRangeException, and
            // non-numeric fields give 0.
            string[] arr = configStr.Split(',');
            int.TryParse(arr[0], out goodsId);
            int.TryParse(arr[1], out num);
        }

        /// <summary>
        /// 从资源池获取物体，没有则新建并加载资源
        /// </summary>
        public static T CreateGameObjectByResourcePool<T>(string res) where T : GameObjectUnit, IPoolObjectBase, new()
        {
            // Reuses a pooled GameObject for res when the pool returns one, otherwise creates a
            // new T and loads res into it. A pooled object that lacks a T component yields null.
            GameObject go = Util.Pool.ResourcePoolManager.GetInstance().GetGameObject(res);
            T t = null;
            if (go != null)
            {
                t = go.GetComponent<T>();
            }
            else
            {
                t = CreateGameObject<T>();
                t.LoadResource(res);
            }
            return t;
        }
        public static void RemoveGameObjectByResourcePool(string res, GameObject go)
        {
            // Hands go back to the resource pool under the same res key that
            // CreateGameObjectByResourcePool used to fetch it.
            Util.Pool.ResourcePoolManager.GetInstance().Recycle(res, go);
        }

        /// <summary>
        /// 释放对象池里面的物体脚本，生成这边动态回收的物体
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static T CreateGameObjectByPool<T>() where T : MonoBehaviour, IPoolObjectBase
        {
            // Returns null when the manager has no pool for T. When Spawn returns null, a new
            // GameObject with T is built; otherwise the spawned object is reactivated. Either way
            // PoolInitObject runs, and AddChild puts the object under the pool root with a reset
            // local transform.
            GameObjectPool<T> garbagePool = Util.Pool.GameObjectPoolManager.GetInstance().GetGameObject<T>();
            if (garbagePool != null)
            {
                T t = garbagePool.Spawn();
                if (t == null)
                {
                    GameObject go = new GameObject();
                    t = go.AddComponent<T>();
                }
                else
                {
                    t.gameObject.SetActive(true);
                }
                t.PoolInitObject();
                AddChild(garbagePool.m_root.transform, t.transform);
                return t;
            }
            return null;
        }

        /// <summary>
        /// 释放生成的动态对象移除到对象池去.
        /// </summary> 
        public static void RemoveGameObject<T>(T t) where T : MonoBehaviour, IPoolObjectBase, new()
        {
            // Nothing happens to t when no pool exists for T.
            GameObjectPool<T> garbagePool = Util.Pool.GameObjectPoolManager.GetInstance().GetGameObject<T>();
            if (garbagePool != null)
            {
                garbagePool.Recycle(t);
            }
        }

        /// <summary>
        /// 获取transform下面所有的子节点
        /// </summary> 
        public static List<Transform> GetAllChildTransform(Transform tf)
        {
            // Walks the hierarchy level by level: parentList holds the current depth and tempList
            // gathers the next. The result is in breadth-first order, includes inactive objects
            // and excludes tf itself. Example: A with children B and C, where B has child D,
            // yields B, C, D.
            List<Transform> childList = new List<Transform>();
            List<Transform> parentList = new List<Transform>();
            List<Transform> tempList = new List<Transform>();
            parentList.Add(tf);
            while (parentList.Count > 0)
            {
                foreach (Transform item in parentList)
                {
                    if (item.childCount > 0)
                    {
                        for (int i = 0; i < item.childCount; i++)
                        {
                            tempList.Add(item.GetChild(i));
                            childList.Add(item.GetChild(i));
                        }
                    }
                }
                parentList.Clear();
                parentList.AddRange(tempList);
                tempList.Clear();
            }

            return childList;
        }
        /// <summary>
        /// 获取transform下所有1级子节点
        /// </summary> 
        public static List<Transform> GetChildTransform(Transform tf)
        {
            List<Transform> childList = new List<Transform>();
            // Only direct children are returned, in sibling order.
            int rootChildCount = tf.transform.childCount;
            for (int i = 0; i < rootChildCount; i++)
            {
                Transform childTf = tf.transform.GetChild(i);
                childList.Add(childTf);
            }
            return childList;
        }

        /// <summary>
        /// 网络向量转换
        /// </summary> 
        public static Vector3 NetV3ToV3(this ProtoMessage.Vector3 v, bool isConver = false)
        {
            // A null message maps to Vector3.zero. By default the point is passed through
            // NavPathControl.GetSamplePosition with 5f; passing isConver true returns the raw
            // coordinates.
            if (v == null)
            {
                return Vector3.zero;
            }
            Vector3 vv = new Vector3();
            vv.x = v.x;
            vv.y = v.y;
            vv.z = v.z;
            if (!isConver)
                return NavPathControl.GetSamplePosition(vv, 5f);
            else
                return vv;
        }

        /// <summary>
        /// 网络向量转换
        /// </summary> 
        public static Vector3 NetV3ToV3NoSample(this ProtoMessage.Vector3 v)
        {
            // There is no null check here, so a null message throws NullReferenceException.
            Vector3 vv = new Vector3();
            vv.x = v.x;
            vv.y = v.y;
            vv.z = v.z;
            return vv;
        }

        public static ProtoMessage.Vector3 V3ToNet3(Vector3 v)
        {
            ProtoMessage.Vector3 netV3 = new ProtoMessage.Vector3();
            netV3.x = v.x;
            netV3.y = v.y;
            netV3.z = v.z;
            return netV3;
        }

        /// <summary>
        /// 网络向量列表转换
        /// </summary> 
        public static List<Vector3> NetV3ListToV3List(List<ProtoMessage.Vector3> v)
        {
            List<Vector3> list = new List<Vector3>();
            for (int i = 0; i < v.Count; i++)
            {
                // Each element goes through NetV3ToV3 with its default sampling, and null elements
                // become Vector3.zero.
                list.Add(NetV3ToV3(v[i]));
            }
            return list;
        }

        public static void V3ToNetV3(Vector3 v, ref ProtoMessage.Vector3 outv)
        {
            // Writes into an existing message, so outv must not be null.
            outv.x = v.x;
            outv.y = v.y;
            outv.z = v.z;
        }

        public static Vector3 StringToV3(string vec)
        {
            string[] nodes = vec.Split(',');
            // float.Parse uses the current culture's decimal separator. Fewer than three parts or
            // non-numeric text throws.
            Vector3 p = new Vector3(float.Parse(nodes[0]), float.Parse(nodes[1]), float.Parse(nodes[2]));

            return p;
        }

        public static bool BitCheck(int i, int bit)
        {
            // Example: i = 5 (binary 101) with bit 2 gives (5 >> 2) & 1 = 1, so true; bit 1 gives
            // false.
            return (((i >> bit) & 1) == 1);
        }

        public static int AddBit(int i, int bit)
        {
            // Sets the bit and leaves the others alone. Example: AddBit(4, 0) = 5, and AddBit(5,
            // 0) stays 5.
            return (1 << bit) | i;
        }

        //分割字符串
        public static string[] SplitConfigStringBySemicolon(string str)
        {
            return str.Split(';');
        }

        //分割字符串
        public static string[] SplitConfigStringByColon(string str)
        {
            return str.Split(':');
        }

        //分割字符串
        public static string[] SplitConfigStringByComma(string str)
        {
            return str.Split(',');
        }

        //延迟执行
        public static Tweener AddDelayAction(float delay, System.Action action)
        {
            int temp = 0;
            // Tweens a local int from 0 to 0 over delay seconds only to get a completion callback.
            // SetUpdate(true) makes it ignore Time.timeScale, so it still fires while the game is
            // paused. The caller can Kill the returned Tweener to cancel.
            Tweener t = DOTween.To(
                () => { return temp; }, r => temp = r,
                0, delay)
                .OnComplete(() =>
                {
                    if (action != null)
                        action();
                })
                .SetUpdate(true);
            return t;
        }

        public static void WaitForCondition(int uuid, System.Action onComplete, System.Action onFailed, CheckDelegate check, float maxTime = 2f)
        {
            // Forwards to the WaitForCondition singleton; the same uuid is the key
            // RemoveWaitForCondition uses.
            MonoSingleInstance<WaitForCondition>.instance.AddWaitForCondition(uuid, onComplete, onFailed, check, maxTime);
        }
        public static void RemoveWaitForCondition(int uuid)
        {
            MonoSingleInstance<WaitForCondition>.instance.RemoveWaitForCondition(uuid);
        }

        public static void AddTimerAction(float delay, System.Action action)
        {
            TimerTools.Instance.AddDelayAction(delay, action);
        }
        public static void StopTimerAction()
        {
            TimerTools.Instance.StopAction();
        }
        #region 随机数字乱序函数
        /// <summary>
        /// 检查是否为数字
        /// </summary> 
        public static bool IsNumeric(string value)
        {
            // Every part of the pattern is optional. It matches "12", "-3.5" and ".5", and also
            // "+" or ".".
            return Regex.IsMatch(value, @"^[+-]?\d*[.]?\d*$");
        }

        /// <summary>
        /// 随机n位数不重复
        /// </summary>
        /// <param name="num">总数.</param>
        /// <param name="minValue">Minimum value.</param>
        /// <param name="maxValue">Max value.</param> 
        public static int[] getRandomNum(int num, int minValue, int maxValue)
        {

            // The generator is seeded from the clock's tick count.
            System.Random random = new System.Random(unchecked((int)DateTime.Now.Ticks));
            int[] arrNum = new int[num];
            for (int k = 0; k < num; k++)
            {
                // Slots are pre-filled with minValue - 1, a value Next(minValue, maxValue) never
                // returns, so unfilled slots never count as duplicates.
                arrNum[k] = unchecked(minValue - 1);
            }
            int candidate = 0;

            for (int i = 0; i <= num - 1; i++)
            {
                // Next's upper bound is exclusive, so values lie in [minValue, maxValue - 1]. num
                // must not exceed maxValue - minValue, or getNum can never find a free value.
                candidate = random.Next(minValue, maxValue);     //首先随机取第一个数字给数组

                //利用getNum方法进行递归判断，是否有重复的值出现，如果有则继续产生新数，如果没有则返回数值      
                arrNum[i] = getNum(arrNum, candidate, minValue, maxValue, random);
            }
            return arrNum;
        }

        /// <summary>
        /// 判断重复出现次数，如果重复的话，则继续产生新的值
        /// </summary>
        /// <param name="arrNum">数组名</param>
        /// <param name="tmp">新值</param>
        /// <param name="minValue">随机数下限</param>
        /// <param name="maxValue">随机数上限</param>
        /// <param name="ra">如果重复则产生新的取数范围</param>
        public static int getNum(int[] arrNum, int tmp, int minValue, int maxValue, System.Random ra)
        {
            // On a collision, a new value is drawn and the whole array is checked again
            // recursively. The outer scan then continues with that value, so the result differs
            // from every entry.
            for (int i = 0; i <= arrNum.Length - 1; i++)
            {
                if (arrNum[i] == tmp)   //如果有重合的数值出现
                {
                    tmp = ra.Next(minValue, maxValue);     //继续产生新的数值
                                                           //使用新的数值重新进行判断是否需要继续产生新数，递归                  
                    tmp = getNum(arrNum, tmp, minValue, maxValue, ra);
                }
            }
            return tmp;   //返回数值
        }

        public static int[] GetRandom(int num, int max)
        {
            System.Random r = new System.Random();

            int isTop = r.Next(0, max);

            // ids starts as zeros, which Fan never returns because it draws from [1, max). Zeros
            // therefore never block a value.
            int[] ids = new int[num];

            for (int j = 0; j < num; j++)//寻找的个数
            {
                // Example: num 3 and max 10 give three distinct values from 1 to 9; num must be at
                // most max - 1.
                isTop = Fan(max, ids);

                ids[j] = isTop;
            }
            return ids;
        }

        /// <summary>
        /// One shared instance lets Fan's recursive retries continue a single sequence instead of
        /// creating a generator per call.
        /// </summary>
        private static readonly System.Random s_fanRandom = new System.Random();

        public static int Fan(int id, int[] index)
        {
            System.Random r = s_fanRandom;

            int isTop = r.Next(1, id);

            for (int i = 0; i < index.Length; i++)
            {
                if (isTop == index[i])
                {
                    // Redraws recursively until the value is absent from index.
                    return Fan(id, index);
                }
            }

            return isTop;

        }


        #endregion

        public static List<T> RandomSortList<T>(List<T> ListT)
        {
            System.Random random = new System.Random();
            List<T> newList = new List<T>();
            foreach (T item in ListT)
            {
                // Inserting each item at a random position between 0 and Count builds a shuffled
                // copy; ListT itself is unchanged.
                newList.Insert(random.Next(newList.Count + 1), item);
            }
            return newList;
        }
        public static Vector3 StringToVecter3(string str)
        {
            Vector3 v;
            v = new Vector3(0, 0, 0);
            string[] vstr = str.Split(',');
            // Same parsing and failure cases as StringToV3.
            float x = float.Parse(vstr[0]);
            float y = float.Parse(vstr[1]);
            float z = float.Parse(vstr[2]);
            v = new Vector3(x, y, z);
            return v;
        }
        /// <summary>
        /// 计算点是不是在安全区域内
        /// </summary> 
        public static bool IsPointInSafeArea(Vector3 pos)
        {
            // Uses ray casting in the x-z plane. A segment runs from pos 1000 units along +z, and
            // the edges it crosses are counted for each polygon, including the closing edge when
            // there are at least 3 points. An odd count means inside. Example: for the square
            // (0,0)-(10,10) and pos (5,0,5), only the top edge is crossed, so the point is inside.
            // No scene or no config gives false.
            bool isInSafeArea = false;
            Game.Scene cs = SceneManager.instance.CurScene;
            if (cs == null)
            {
                return isInSafeArea;
            }
            SafeAreaXmlConfig config = cs.GetSafeArea();
            if (config == null)
            {
                return isInSafeArea;
            }
            foreach (var v in config.data)
            {
                if (isInSafeArea)
                {
                    break;
                }
                int numCross = 0;//相交边的数量
                for (int i = 0; i < v.safeArea.Count - 1; i++)
                {
                    if (IsIntersection(pos, pos + Vector3.forward * 1000, v.safeArea[i], v.safeArea[i + 1]))
                    {
                        numCross++;
                    }
                }
                if (v.safeArea.Count >= 3)
                {
                    if (IsIntersection(pos, pos + Vector3.forward * 1000, v.safeArea[0], v.safeArea[v.safeArea.Count - 1]))
                    {
                        numCross++;
                    }
                }

                if (numCross % 2 == 1)
                {
                    isInSafeArea = true;
                    break;
                }
            }
            return isInSafeArea;

        }
        //计算叉积
        private static double mult(Vector3 a, Vector3 b, Vector3 c)
        {
            // Cross product of (a - c) and (b - c) in x-z. Its sign gives the orientation of c, a,
            // b, and it is zero when they are collinear.
            return (a.x - c.x) * (b.z - c.z) - (b.x - c.x) * (a.z - c.z);
        }

        /// <summary>
        /// 本质上可以利用线段同向性，即cross product的规则  （矢量差乘）
        /// </summary>
        /// <returns></returns>
        private static bool IsIntersection(Vector3 a, Vector3 b, Vector3 c, Vector3 d)
        {
            // The first four checks reject segments whose x-z bounding boxes do not overlap.
            if (Mathf.Max(a.x, b.x) < Mathf.Min(c.x, d.x))
            {
                return false;
            }
            if (Mathf.Max(a.z, b.z) < Mathf.Min(c.z, d.z))
            {
                return false;
            }
            if (Mathf.Max(c.x, d.x) < Mathf.Min(a.x, b.x))
            {
                return false;
            }
            if (Mathf.Max(c.z, d.z) < Mathf.Min(a.z, b.z))
            {
                return false;
            }
            // A negative product means c and d lie strictly on the same side of line ab, so the
            // segments cannot meet. Touching, which gives a product of 0, counts as intersecting.
            if ((mult(c, b, a) * mult(b, d, a)) < 0)
            {
                return false;
            }
            // The same test with the roles swapped: a and b strictly on one side of line cd.
            if ((mult(a, d, c) * mult(d, b, c)) < 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取基础属性
        /// </summary> 
        public static ProtoMessage.BaseAttr GetSplitBaseAttr(string str, params char[] separator)
        {
            ProtoMessage.BaseAttr ba = new ProtoMessage.BaseAttr();
            // Field 0 is the attribute type and field 1 the value. Non-integers give 0, and fewer
            // than two fields throws.
            string[] sArr = str.Split(separator);

            int attrType = 0;
            int.TryParse(sArr[0], out attrType);
            int attnum = 0;
            int.TryParse(sArr[1], out attnum);
            ba.type = (ProtoMessage.AttributeType)attrType;
            ba.attrValue = attnum;
            return ba;
        }


    }
}
