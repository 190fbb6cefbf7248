/*
 * Provides the static functions that report formulas reach by name through reflection. They join a
 * list's items, or one property of each item, into text; find the 1-based positions of wanted
 * values that occur in a list; choose between two texts; and format a single value. The Loop
 * overloads fill in defaults one step at a time (no property, every item, a new-line separator,
 * start at the first item) and end in the five-argument form. That form resolves the property
 * once, from the first non-null item, and hands it to GetLoopValue. A property that cannot be
 * found comes back as text, the name followed by an error note, rather than as an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Collections;
using System.Linq.Expressions;

namespace Prisavia.Report
{
    /// <summary>
    /// 公式方法实体类项，实现 Loop  If
    /// </summary>
    public static class FormulaUtility
    {
        #region formula method...
        /// <summary>
        /// 显示集合类型数据
        /// </summary>
        /// <param name="objDatas"></param>        
        /// <returns></returns>
        public static string Loop(object objDatas)
        {
            return Loop(objDatas, "");
        }

        /// <summary>
        /// Cuts the separator that the join loops append after every item. An empty input means no
        /// item was written, so it is returned unchanged. Example: "a,b," with length 1 gives
        /// "a,b".
        /// </summary>
        private static string RemoveLastLR(string str,int removeLastLength)
        {
            if (!string.IsNullOrEmpty(str))
                str = str.Substring(0, str.Length - removeLastLength);
            return str;
        }
        /// <summary>
        /// 显示集合类型数据
        /// </summary>
        /// <param name="objDatas"></param>
        /// <param name="propertyName">某一实体的属性名称,不给出示则当做object直接处理</param>
        /// <returns></returns>
        public static string Loop(object objDatas, string propertyName)
        {
            return Loop(objDatas, propertyName, -1);
        }

        /// <summary>
        /// The property is taken from the first non-null item's type, so every item must share
        /// that property. An empty list throws here, so callers look at the count first.
        /// </summary>
        private static PropertyInfo GetPrppertyName(string propertyName, IList datas)
        {
            // First with a predicate throws InvalidOperationException when every item is null, not
            // only when the list is empty.
            Type objType = datas.Cast<object>().First(v => v != null).GetType();
            // Null comes back when the type has no public instance property with exactly this
            // name, and the callers turn that into an error text.
            return objType.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetField);
        }
        /// <summary>
        /// 显示集合类型数据
        /// </summary>
        /// <param name="objDatas"></param>
        /// <param name="propertyName">某一实体的属性名称,不给出示则当做object直接处理</param>
        /// <param name="lenth">显示数据的长度,默认为-1,即全部被显示</param>
        /// <returns></returns> 
        public static string Loop(object objDatas, string propertyName, int lenth)
        {
            return Loop(objDatas, propertyName, lenth, Environment.NewLine);
        }

        /// <summary>
        /// Joins items from the 1-based startIndex onward, at most lenth of them, each followed by
        /// splitString, then trims the final separator. Example: items a, b, c, d with startIndex
        /// 2, lenth 2 and "," build "b,c," and return "b,c".
        /// </summary>
        private static string GetLoopValue(IList datas, PropertyInfo pInfo, int startIndex, int lenth, string splitString)
        {
            string ret = string.Empty;
            int k = 0;
            int index = startIndex;
            // A zero or negative start means the first item, which is how the 0 passed by the
            // four-argument Loop is read.
            if (index <= 0) index = 1;

            // -1 means no limit. Any other negative length stops the loop before its first item,
            // giving an empty string.
            if (lenth == -1) lenth = datas.Count;

            if (pInfo != null)
            {
                // A start past the last item writes nothing, so the result is an empty string.
                if (index <= datas.Count)
                {
                    for (int i = index - 1; i < datas.Count && k < lenth; i++, k++)
                    {
                        // A null item, or a null property value, writes nothing before its
                        // separator, so its position stays visible as an empty field, as in
                        // "a,,c".
                        ret += (datas[i] == null ? null : pInfo.GetValue(datas[i], null)) + splitString;
                    }
                }
            }
            else
            {
                if (index <= datas.Count)
                {
                    for (int i = index - 1; i < datas.Count && k < lenth; i++, k++)
                    {
                        // Items are written through string concatenation, so a null item gives an
                        // empty field.
                        ret += datas[i] + splitString;
                    }
                }
            }
            return RemoveLastLR(ret, splitString.Length);
        }
        /// <summary>
        /// 显示集合类型数据
        /// </summary>
        /// <param name="objDatas"></param>
        /// <param name="propertyName">某一实体的属性名称,不给出示则当做object直接处理</param>
        /// <param name="lenth">显示数据的长度,默认为-1,即全部被显示</param>
        /// <param name="splitString">每项数据的分隔符号</param>
        /// <returns></returns>
        public static string Loop(object objDatas, string propertyName, int lenth, string splitString)
        {
            return Loop(objDatas, propertyName, 0, lenth, splitString);
        }

        public static string Loop(object objDatas, string propertyName, int startIndex, int lenth, string splitString)
        {
            bool isEmpty = false;
            // propertyName must not be null, since it is trimmed. A blank or white-space name
            // means each item is written whole.
            if (string.IsNullOrEmpty(propertyName.Trim()))
                isEmpty = true;
            string ret = string.Empty;
            // Anything that is not an IList, null included, gives an empty string.
            IList datas = objDatas as IList;
            if (datas != null)
            {
                bool isError = false;
                PropertyInfo pInfo = null;
                // The lookup is skipped for an empty list, which GetPrppertyName cannot handle;
                // GetLoopValue then returns an empty string.
                if (!isEmpty && datas.Count > 0)
                {
                    pInfo = GetPrppertyName(propertyName, datas);
                    if (pInfo == null)
                    {
                        // The error text becomes the result instead of an exception, so it appears
                        // in the report output.
                        ret = propertyName + " 解释出错!";
                        isError = true;
                    }
                }
                if (!isError)
                    ret = GetLoopValue(datas, pInfo, startIndex, lenth, splitString);
            }
            return ret;
        }

        /// <summary>
        /// 公式方法
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="contentTrue"></param>
        /// <param name="contentFalse"></param>
        /// <returns></returns>
        public static string IIF(bool condition, string contentTrue, string contentFalse)
        {
            return condition ? contentTrue : contentFalse;
        }

        /// <summary>
        /// 当父表中的某一个数据集包含子表数据中各行的某一列的条件之一时，这一父数据集才显示
        /// </summary>
        /// <param name="objDatas"></param>
        /// <param name="propertyName"></param>
        /// <param name="parentItems">父链接字段值集合</param>
        /// <returns></returns>
        public static string In(object objDatas, string propertyName, object[] parentItems)
        {
            return In(objDatas, propertyName, parentItems, " ", "");
        }

        /// <summary>
        /// 当父表中的某一个数据集包含子表数据中各行的某一列的条件之一时，这一父数据集才显示
        /// </summary>
        /// <param name="objDatas"></param>
        /// <param name="propertyName"></param>
        /// <param name="parentItems">所有父链接字段值集合</param>
        /// <param name="splitString"></param>
        /// <param name="noneItemContent"></param>
        /// <returns></returns>
        public static string In(object objDatas, string propertyName, object[] parentItems, string splitString, string noneItemContent)
        {
            // No wanted values gives an empty string. Further down, a missing or empty data list
            // gives null, and a list without matches gives noneItemContent.
            if (parentItems == null || parentItems.Length == 0) return string.Empty;
            string str = "";
            List<int> lstIndex = new List<int>();
            IList datas = objDatas as IList;
            if (datas != null && datas.Count > 0)
            {
                PropertyInfo pInfo = null;
                bool is_object = true;
                // Unlike Loop, the name is not trimmed here, so only a null or empty name compares
                // items whole.
                if (!string.IsNullOrEmpty(propertyName))
                {
                    is_object = false;
                    pInfo = GetPrppertyName(propertyName, datas);
                    if (pInfo == null) return propertyName + " 解释出错!";
                }
                foreach (object ob in datas)
                {
                    var tmp = ob;
                    //means object value
                    if (!is_object && ob != null)
                    {
                        // A null item stays null and is then compared as an empty string.
                        tmp = pInfo.GetValue(ob, null);
                    }
                    // Every data item is checked against every wanted value, and each hit records
                    // the wanted value's 1-based position, so repeats are kept. Example: wanted A,
                    // B, C and item values C, A, C record 3, 1, 3, which sort to "1 3 3" with the
                    // default separator. Equals runs on the wanted value against a string, so with
                    // the string arrays the formula parser builds this is exact string equality.
                    for (int i = 0; i < parentItems.Length; i++)
                    {
                        if (parentItems[i].Equals((tmp ?? "").ToString()))
                            lstIndex.Add(i + 1);
                    }
                }
                if (lstIndex.Count > 0)
                {
                    //order
                    lstIndex.Sort((int x, int y) => { return x - y; });
                    lstIndex.ForEach(v => str += v + splitString);
                    return RemoveLastLR(str, splitString.Length);
                }
                else
                    return noneItemContent;
            }
            return null;
        }

        /// <summary>
        /// 当父表中的某一个数据集包含子表数据中各行的某一列的条件的值等于content值时，这一父数据集才显示
        /// </summary>
        /// <param name="objDatas">第一个任意类型的对象,最后为一个集合</param>
        /// <param name="propertyName">将被比较的属性名称</param>
        /// <param name="content">比较的字符串</param>
        /// <param name="strForTrue"></param>
        /// <param name="strForFalse"></param>
        /// <returns></returns>
        public static string IfContains(object objDatas, string propertyName, string content, string strForTrue, string strForFalse)
        {
            string ret = strForFalse;
            //1.data or content is null
            if (objDatas == null || string.IsNullOrEmpty(content))
                return ret;
            IList datas = objDatas as IList;
            if (datas == null || datas.Count == 0)
                return ret;
            PropertyInfo pInfo = null;
            bool flag_object = true;
            // A null or empty name compares the items whole, as In does.
            if (!string.IsNullOrEmpty(propertyName))
            {
                flag_object = false;
                pInfo = GetPrppertyName(propertyName, datas);
                if (pInfo == null)
                    return propertyName + " 解释出错!";
            }
            //2.compare the value
            foreach (object ob in datas)
            {
                var v = ob;
                //means object value
                if (!flag_object && ob != null)
                {
                    v = pInfo.GetValue(ob, null);
                }
                // The match is exact, case-sensitive equality of the value's text with content,
                // and the first hit ends the scan. Example: values "A" and "b" with content "B"
                // give strForFalse.
                if (content.Equals((v ?? "").ToString()))
                {
                    ret = strForTrue;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Uses ToString(string) when the type has it, for example with "yyyy-MM-dd" on a DateTime.
        /// Otherwise it falls back to plain ToString, and a null target gives an empty string.
        /// </summary>
        public static string Format(object target, string formatString)
        {
            var objType = target == null ? null : target.GetType();
            if (objType != null)
            {
                // The lookup needs a public instance ToString whose single parameter is exactly
                // string, as DateTime.ToString(string) has. A type without one, such as string
                // itself, takes the plain ToString.
                var method = objType.GetMethod("ToString", new Type[] { typeof(string) });
                if (method != null)
                    return method.Invoke(target, new object[] { formatString }).ToString();
                else
                    return target.ToString();
            }
            else
                return "";
        }
        #endregion
    }
}
