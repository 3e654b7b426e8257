/*
 * Parses one comparison such as "hp<=50" into a tag, an operator code and a target string, then
 * checks it against a value looked up by the tag. Lookups go first to custom parameters loaded
 * from JSON. Next comes a getvalue function bound from a Lua script, which also receives the
 * parameter table as custom_param. With neither, the value is an empty string.
 */
using System.Collections;
using LitJson;
using System.Linq;
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Util.SingleInstance;
using Util;
using Util.Resources;
using XLua;
using ProtoMessage;

namespace BSR
{
    public class BSRCondition
    {
        /// <summary>
        /// 比较类型
        /// </summary>
        public int compareType = -1;

        /// <summary>
        /// 值域的Key
        /// </summary>
        public string tag;

        /// <summary>
        /// 比较值
        /// </summary>
        public string targetValue;

        protected BSRCondition()
        {
        }

        public BSRCondition(string expression)
        {

            // Two-character operators are tested before "<" and ">"; otherwise "lv<=5" would split
            // on "<" and leave "=5" as the target. An expression with none of the six operators
            // leaves arrayStr null, and the indexing below throws.
            string[] arrayStr = null;
            if (expression.Contains("!="))
            {
                arrayStr = Regex.Split(expression, "!=", RegexOptions.IgnoreCase);
                compareType = 0;
            }
            else if (expression.Contains("<="))
            {
                arrayStr = Regex.Split(expression, "<=", RegexOptions.IgnoreCase);
                compareType = 2;
            }
            else if (expression.Contains(">="))
            {
                arrayStr = Regex.Split(expression, ">=", RegexOptions.IgnoreCase);
                compareType = 4;
            }
            else if (expression.Contains("=="))
            {
                arrayStr = Regex.Split(expression, "==", RegexOptions.IgnoreCase);
                compareType = 3;
            }
            else if (expression.Contains("<"))
            {
                arrayStr = Regex.Split(expression, "<", RegexOptions.IgnoreCase);
                compareType = 1;
            }
            else if (expression.Contains(">"))
            {
                arrayStr = Regex.Split(expression, ">", RegexOptions.IgnoreCase);
                compareType = 5;
            }
            // Only the first two pieces are kept, trimmed. " level >= 10 " gives tag "level", code
            // 4 and target "10".
            tag = arrayStr[0].Trim();
            targetValue = arrayStr[1].Trim();
        }

        public bool Check()
        {
            // Codes 0 and 3 compare strings exactly. The others parse both sides with int.Parse,
            // so a non-numeric or empty value, such as GetValue returns for an unknown tag, throws
            // FormatException.
            bool ret = false;
            string value = BSRConditionUtility.GetValue(tag);
            switch (compareType)
            {
                case 0:
                    ret = value != targetValue;
                    break;
                case 1:
                    int tmpInt1 = int.Parse(value);
                    int tmpInt2 = int.Parse(targetValue);
                    ret = tmpInt1 < tmpInt2;
                    break;
                case 2:
                    int tmpInt3 = int.Parse(value);
                    int tmpInt4 = int.Parse(targetValue);
                    ret = tmpInt3 <= tmpInt4;
                    break;
                case 3:
                    ret = value == targetValue;
                    break;
                case 4:
                    int tmpInt5 = int.Parse(value);
                    int tmpInt6 = int.Parse(targetValue);
                    ret = tmpInt5 >= tmpInt6;
                    break;
                case 5:
                    int tmpInt7 = int.Parse(value);
                    int tmpInt8 = int.Parse(targetValue);
                    ret = tmpInt7 > tmpInt8;
                    break;
            }
            return ret;
        }
    }

    public static class BSRConditionUtility
    {
        private static Hashtable customParam = new Hashtable();

        private static GetValueDelegate getValueCallback;

        [CSharpCallLua]
        public delegate string GetValueDelegate(string tag);

        public static void LoadScript(string script)
        {
            var alt = new Action<LuaTable>(
                scriptEnv =>
                {
                    scriptEnv.Get("getvalue", out getValueCallback);
                    // Hands Lua the current Hashtable object. LoadCustomParam replaces that
                    // object, so it has to run before this for the script to see the loaded
                    // values.
                    scriptEnv.Set("custom_param", customParam);
                }
            );
            BaseManager<LuaManager>.Instance.LoadByScript(script, nameof(BSRConditionUtility), alt);
        }

        public static void LoadCustomParam(string customParamJson)
        {
            // Expects a JSON array of objects with key and value, both stored as strings. A
            // repeated key makes Hashtable.Add throw.
            customParam = new Hashtable();
            JsonData objParam = JsonMapper.ToObject(customParamJson);
            for (int i = 0; i < objParam.Count; i++)
            {
                customParam.Add(objParam[i]["key"].ToString(), objParam[i]["value"].ToString());
            }
        }

        public static string GetValue(string tag)
        {
            if (customParam.ContainsKey(tag))
            {
                return customParam[tag].ToString();
            }
            else if (getValueCallback != null)
            {
                return getValueCallback(tag);
            }
            return string.Empty;
        }
    }
}
