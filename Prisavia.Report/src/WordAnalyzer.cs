/*
 * Parses and evaluates the text of one report mark. GetSingleMarkString and GetXMLMark scan a mark
 * that contains tags for the tags that do not pair up. WordAnalyseAndExecute reads the tag-free
 * text in one of three ways: as a property of the first data object, as a dotted path whose first
 * name is a data object's type, or as a "=Name(...)" formula. Each formula's Analyse method turns
 * the argument text into values whose runtime types pick a public static FormulaUtility method
 * through reflection, and IIF conditions are first reduced to one bool. Exceptions inside a
 * formula come back as their message text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;

namespace Prisavia.Report
{
    public static class WordAnalyzer
    {
        /// <summary>
        /// Walks the mark with a stack. An EndElement pops a same-named StartElement from the top;
        /// with nothing stacked it goes straight to the result; otherwise it is pushed. Other kinds
        /// are dropped. Whatever remains stacked is appended afterwards, after those direct end
        /// tags. replaceText receives a new GUID string when any text was seen, and GetReplaceValue
        /// only tests it for emptiness.
        /// </summary>
        public static StringBuilder GetSingleMarkString(string sourceFunc, ref string replaceText)
        {
            StringBuilder sb = new StringBuilder();

            string outKey = string.Empty;

            Stack<XMLMarkEntry> stack = new Stack<XMLMarkEntry>();
            int startIndex = 0;
            string txt = string.Empty;

            // Uses "at most the length" because GetXMLMark steps one past the end once nothing is
            // left, and that step ends the loop.
            while (startIndex <= sourceFunc.Length)
            {
                XMLMarkEntry xm = GetXMLMark(sourceFunc, ref startIndex,ref txt);
                //get xml mark element
                if (xm != null)
                {
                    if (xm.MarkKind == MarkKind.EndElement)
                    {
                        if (stack.Count > 0)
                        {
                            XMLMarkEntry peek = stack.Peek();
                            if (peek.MarkKind == MarkKind.StartElement && peek.MarkName == xm.MarkName)
                                stack.Pop();
                            else
                                stack.Push(xm);
                        }
                        else
                        {
                            sb.Append(xm.OutText);
                        }
                    }
                    else if (xm.MarkKind == MarkKind.StartElement)
                        stack.Push(xm);
                    else
                        continue;
                }
                //the characters
                else if (!string.IsNullOrEmpty(txt))
                {
                    if (string.IsNullOrEmpty(outKey))
                    {
                        outKey = System.Guid.NewGuid().ToString("N");
                    }
                    continue;
                }
                else
                {
                    //not xml mark & return null
                    continue;
                }
            }
            // A Stack enumerates from the top, so Reverse restores the order in which entries were
            // pushed.
            foreach (XMLMarkEntry xm in stack.Reverse())
            {
                sb.Append(xm.OutText);
            }
            replaceText = outKey;
            return sb;
        }
        /// <summary>
        /// 解析不符合xml规范的数据
        /// </summary>
        /// <param name="source"></param>
        /// <param name="startIndex"></param>
        /// <param name="innerText"></param>
        /// <returns></returns>
        public static XMLMarkEntry GetXMLMark(string source, ref  int startIndex, ref string innerText)
        {
            XMLMarkEntry entry = new XMLMarkEntry();
            StringBuilder currentMark = new StringBuilder();
            StringBuilder currentChar = new StringBuilder();

            bool isCharacter = false;
            bool markStart = false;
            bool markEnd = false;

            // i and startIndex advance together, so on return startIndex shows where scanning
            // stopped: on the '<' that ended a text run, on a tag's '>' (stepped past below), or
            // at the end.
            for (int i = startIndex; i < source.Length; i++, startIndex++)
            {
                // Once inside a tag, every character is kept as tag text, the closing '>'
                // included.
                if (markStart) currentMark.Append(source[i]);
                if (source[i] == '<')
                {
                    // Text already collected ends at the '<', which is left for the next call.
                    if (isCharacter)
                    {
                        break;
                    }
                    markStart = true;
                    currentMark.Append(source[i]);
                    continue;
                }
                if (source[i] == '>')
                {
                    // A '>' met in text, with no '<' before it in this call, throws.
                    if (!markStart)
                        throw new Exception("开始或结束标记不相匹配!");
                    markEnd = true;
                    break;
                }
                if (source[i] == '/')
                {
                    // At this point currentMark holds "<" plus this '/', so "</" marks an end tag;
                    // any other '/' sets ClosedElement instead.
                    if (currentMark.Length == 2 && currentMark[0] == '<')
                        entry.MarkKind = MarkKind.EndElement;
                    else
                        entry.MarkKind = MarkKind.ClosedElement;
                    continue;
                }
                if (!markStart)
                {
                    isCharacter = true;
                    currentChar.Append(source[i]);
                    continue;
                }
            }
            // Only a tag closed by '>' gets OutText and a name. A '<' with no '>' before the end
            // leaves both unset.
            if (markEnd)
            {
                entry.OutText = currentMark.ToString();
                GetMarkName(entry);
            }

            // A tag call steps past its '>'. A text call returns null, so the caller looks only at
            // innerText.
            if (!isCharacter)
                startIndex++;
            else
                entry = null;
            innerText = currentChar.ToString();
            return entry;
        }

        /// <summary>
        /// Cuts the name from after "&lt;", or "&lt;/" for an EndElement, up to the first space or
        /// else the closing '&gt;'. Example: "&lt;row id&gt;" gives "row", and "&lt;/row&gt;" gives
        /// "row".
        /// </summary>
        private static void GetMarkName(XMLMarkEntry entry)
        {
            int i = 1;
            int k = entry.OutText.IndexOf(' ');
            if (k == -1) k = entry.OutText.Length - 1;
            if (entry.MarkKind == MarkKind.EndElement)
                i = 2;
            entry.MarkName = entry.OutText.Substring(i, k - i);
        }

        /// <summary>
        /// Checks in order: a leading '=' with a trailing ')' is a formula, otherwise any '.' makes
        /// a path, otherwise the text is a property of the first data object. Examples:
        /// "=Loop(Items,Name)", "Order.Total", "Total".
        /// </summary>
        public static string WordAnalyseAndExecute(string func, object[] dataEntities)
        {

            string fromatFunc = func.Trim();
            //1.func is null
            if (string.IsNullOrEmpty(fromatFunc)) return string.Empty;
            //2.no given entity
            if (dataEntities == null || dataEntities.Length == 0) return string.Empty;
            //3.formula
            if (fromatFunc[0] == '=' && fromatFunc[fromatFunc.Length - 1] == ')')
            {
                // ProcessFormula relies on the trailing ')' checked here when it cuts out the
                // arguments.
                return ProcessFormula(fromatFunc.Substring(1), dataEntities);
            }
            //4.for show nested object data, like :  user.email
            else if (fromatFunc.Contains<char>('.'))
            {
                return ProcessNestedMark(fromatFunc, dataEntities);
            }
            //5.show value
            else
            {
                //default entity 1st per set
                return GetValue(fromatFunc, dataEntities[0]);
            }
        }

        /// <summary>
        /// 获取实体上的属性值
        /// </summary>
        /// <param name="prop"></param>
        /// <param name="entity"></param>
        /// <returns></returns>
        private static string GetValue(string prop, object entity)
        {
            // The lookup ignores case. A missing property and a null value both give an empty
            // string. entity must not be null.
            object targetValue = null;
            Type objType = entity.GetType();
            var property = objType.GetProperty(prop, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.IgnoreCase);
            if (property != null)
            {
                targetValue = property.GetValue(entity, null);
            }
            return targetValue + string.Empty;
        }

        /// <summary>
        /// Takes the name before the first '(' and the argument text between that '(' and the final
        /// ')'. Example: "Loop(Items,Name,3)" gives "Loop" and "Items,Name,3". At least two
        /// characters must come before '(', otherwise the empty-name text is returned.
        /// </summary>
        private static string ProcessFormula(string func, object[] dataEntities)
        {
            string methodName = string.Empty;
            int startBracketIndex = func.IndexOf('(');
            if (startBracketIndex > 1)
                methodName = func.Substring(0, startBracketIndex).Trim();
            if (string.IsNullOrEmpty(methodName))
                return "空的方法名称!";
            try
            {
                string parms = func.Substring(startBracketIndex + 1, func.Length - startBracketIndex - 2);
                object[] parmObjs = new object[0];
                //target table object
                object targetFirst = null;
                // The name is matched ignoring case, and the matching parser turns the argument
                // text into FormulaUtility arguments.
                switch (methodName.ToLower())
                {
                    case "loop":
                        parmObjs = AnalyseLoop(parms, dataEntities, ref targetFirst);
                        break;
                    case "in":
                        parmObjs = AnalyseIn(parms, dataEntities, ref targetFirst);
                        break;
                    case "ifcontains":
                        parmObjs = AnalyseIfContains(parms, dataEntities, ref targetFirst);
                        break;
                    case "format":
                        parmObjs = AnalyseFormat(parms, dataEntities, ref targetFirst);
                        break;
                    case "iif":
                        parmObjs = AnalyseIIF(parms, dataEntities, ref targetFirst);
                        break;
                    default:
                        break;
                }
                // An unknown name reaches InvokeMethod with no parms, which finds no method for it.
                // Any exception text is returned as report output instead of being thrown.
                return InvokeMethod(methodName,targetFirst, parmObjs);
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Picks the public static FormulaUtility method by name, ignoring case, whose parameters
        /// fit the runtime types of the arguments, so their number and types choose the overload. A
        /// null result becomes an empty string.
        /// </summary>
        private static string InvokeMethod(string methodName,object target, object[] parms)
        {
            Type type = typeof(FormulaUtility);
            System.Reflection.MethodInfo method = type.GetMethod(methodName, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.IgnoreCase, null, GetTypes(parms), null);
            if (method == null)
                return "公式 " + methodName + " 不存在!";
            object result = method.Invoke(null, parms);
            return result + string.Empty;
        }

        private static Type[] GetTypes(object[] parms)
        {
            // A null argument counts as object, so it still finds the overload that takes object.
            return parms.Select(v => v == null ? typeof(object) : v.GetType()).ToArray();
        }

        /// <summary>
        /// "Order.Customer.Email" selects the data object whose type is named Order, then reads
        /// Customer and then Email. Nothing on this path catches exceptions.
        /// </summary>
        private static string ProcessNestedMark(string func, object[] dataEntities)
        {
            string[] nameSplit = null;
            object targetFirst = GetTargetObject(func, dataEntities, ref nameSplit);
            return GetLastTargetObject(nameSplit, targetFirst) + string.Empty;
        }

        /// <summary>
        /// Arguments map by count: one piece passes only the list, two add the property name, three
        /// add a length, and four add a separator. Five pieces give list, property, start, length
        /// and separator. Example: "Items,Name,2,3,;" passes items, "Name", 2, 3 and ";". Splitting
        /// on every comma means no piece can contain a comma.
        /// </summary>
        private static object[] AnalyseLoop(string parmsSttring, object[] dataEntities, ref object targetFirst)
        {
            List<object> rlist = new List<object>();

            
            string[] funcParms = parmsSttring.Split(',');

            if (funcParms.Length < 1 || funcParms.Length > 5)
                throw new Exception("Loop 公式的参数设置不对!");

            string[] nameSplit = null;
            targetFirst = GetTargetObject(funcParms[0], dataEntities, ref nameSplit);
            if (targetFirst != null)
            {
                object dataTarget = GetLastTargetObject(nameSplit, targetFirst);
                // Loop itself needs an IList; any other collection passes this check but yields an
                // empty string.
                if (dataTarget is System.Collections.ICollection)
                {
                    rlist.Add(dataTarget);
                }
                else
                    throw new Exception("非集合类型数据，不能使用Loop公式!");
                GetLoopParameters(funcParms, rlist);
            }
            return rlist.ToArray();
        }
        /// <summary>
        /// Needs exactly two non-empty pieces, counted after empty ones are dropped: the value path
        /// and the format. Example: "Order.Date,yyyy-MM-dd" passes the date and "yyyy-MM-dd".
        /// </summary>
        private static object[] AnalyseFormat(string parmsSttring, object[] dataEntities, ref object targetFirst)
        {
            List<object> rlist = new List<object>();
            string[] funcParms = parmsSttring.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            if (funcParms.Length != 2)
                throw new Exception("Format 公式的参数设置不对!");
            string[] nameSplit = null;
            targetFirst = GetTargetObject(funcParms[0], dataEntities, ref nameSplit);
            if (targetFirst != null)
            {
                object dataTarget = GetLastTargetObject(nameSplit, targetFirst);
                rlist.Add(dataTarget);
                rlist.Add(GetUserMarkParameters(funcParms[1]));
            }
           
            return rlist.ToArray();
        }

        /// <summary>
        /// Accepts three or five pieces: list path, property name, a braced list of wanted values,
        /// and optionally a separator and the no-match text. Example: "Items,Code,{A,B,C}" passes
        /// items, "Code" and A, B, C. The braces let the list hold its own commas.
        /// </summary>
        private static object[] AnalyseIn(string parmsString, object[] dataEntities, ref object targetFirst)
        {
            List<object> rlist = new List<object>();
            string[] funcParms = SplitNestedParameters(parmsString);
            if (funcParms.Length != 3 && funcParms.Length!=5)
                throw new Exception("In 公式的参数设置不对!");
            string[] nameSplit = null;
            targetFirst = GetTargetObject(funcParms[0], dataEntities, ref nameSplit);
            if (targetFirst != null)
            {
                object dataTarget = GetLastTargetObject(nameSplit, targetFirst);
                rlist.Add(dataTarget);
                GetInParameters(funcParms, rlist);
            }
            return rlist.ToArray();
        }

        /// <summary>
        /// Takes exactly five pieces, in order: list path, property name, content, text when found
        /// and text otherwise, each stripped of enclosing quotes.
        /// </summary>
        private static object[] AnalyseIfContains(string parmsSttring, object[] dataEntities, ref object targetFirst)
        {
            List<object> rlist = new List<object>();
            string[] funcParms = parmsSttring.Split(',');

            if (funcParms.Length != 5)
                throw new Exception("IfContains 公式的参数设置不对!");
            string[] nameSplit = null;
            targetFirst = GetTargetObject(funcParms[0], dataEntities, ref nameSplit);
            if (targetFirst != null)
            {
                object dataTarget = GetLastTargetObject(nameSplit, targetFirst);
                if (dataTarget is System.Collections.ICollection)
                {
                    rlist.Add(dataTarget);
                }
                else
                    throw new Exception("非集合类型数据，不能使用Loop公式!");
                for (int i = 1; i < funcParms.Length; i++)
                {
                    rlist.Add(GetUserMarkParameters(funcParms[i]));
                }
            }
            return rlist.ToArray();
        }

        private static object[] AnalyseIIF(string parmsSttring, object[] dataEntities, ref object targetFirst)
        {
            // An "&&" written in markup arrives as "&amp;&amp;" and is restored here before
            // splitting.
            parmsSttring = parmsSttring.Replace("&amp;", "&");
            List<object> rlist = new List<object>();
            // The condition is the first of exactly three pieces, so neither it nor the two texts
            // may contain a comma.
            string[] funcParms = parmsSttring.Split(',');

            if (funcParms.Length != 3)
                throw new Exception("IIF 公式的参数设置不对!");
            string[] logicOperate = null;
            string[] combines = GetCombineExpression(funcParms[0], ref logicOperate);
            List<bool> lstBool=new List<bool>();
            //for save a entity object
            foreach(string expr in combines)
            {
                // Every comparison is evaluated before combining; targetFirst ends up holding the
                // data object of the last one.
                lstBool.Add(GetOneExprValue(expr, dataEntities, ref targetFirst));
            }
            rlist.Add(GetMultiCondition(lstBool, logicOperate));
            for (int i = 1; i < funcParms.Length; i++)
            {
                // The texts stay strings, so the call resolves to IIF(bool, string, string).
                rlist.Add(GetUserMarkParameters(funcParms[i]));
            }
            return rlist.ToArray();
        }
        /// <summary>
        /// bool1 && bool2 || bool3 ...
        /// </summary>
        /// <param name="lstBool"></param>
        /// <param name="logicOperate"></param>
        /// <returns></returns>
        private static object GetMultiCondition(List<bool> lstBool, string[] logicOperate)
        {
            if (lstBool.Count == 0)
                throw new Exception("计算表达式错误!");
            // Combines strictly left to right with no precedence. Example: true, true, false with
            // || then && give (true || true) && false = false.
            bool _result = lstBool[0];
            for (int i = 1; i < lstBool.Count; i++)
            {
                string op = logicOperate[i - 1];
                if (op == "&&")
                    _result = _result && lstBool[i];
                else
                    _result = _result || lstBool[i];
            }
            return _result;
        }
        /// <summary>
        /// Splits one comparison into a path and a literal, resolves the path against the data
        /// objects (a single name reads from the first one), and compares. Example:
        /// "Order.Total&gt;=100" reads Total from the Order object and compares it with 100.
        /// </summary>
        private static bool GetOneExprValue(string expr, object[] dataEntities, ref object targetFirst)
        {
            string comparerOperater = null;
            string[] exprs = GetIIFExpression(expr, ref comparerOperater);

            string[] nameSplit = null;
            targetFirst = GetTargetObject(exprs[0].Trim(), dataEntities, ref nameSplit);
            if (targetFirst != null)
            {
                object dataTarget = GetLastTargetObject(nameSplit, targetFirst);
                //10,20 or "abc"
                // A null value compares as an empty string.
                return ComparerResult(dataTarget ?? string.Empty,GetUserMarkParameters(exprs[1]), comparerOperater);
                
            }
            else
                throw new Exception("表达式中的实体不存在!");
        }

        /// <summary>
        /// Splits on &amp;&amp; and ||, then walks the piece lengths through the original text to
        /// find which operator sat between each pair. Example: "A==1&amp;&amp;B&gt;2||C" gives
        /// "A==1", "B&gt;2", "C" with "&amp;&amp;" and "||".
        /// </summary>
        private static string[] GetCombineExpression(string expr, ref string[] logicOperate)
        {
            if (expr.Contains("&&") || expr.Contains("||"))
            {
                string[] ret = expr.Split(new string[] { "&&", "||" }, StringSplitOptions.None);
                List<string> params1 = new List<string>();
                int len = 0;
                //&&,||
                foreach (string s in ret)
                {
                    len += s.Length;
                    if (len < expr.Length)
                    {
                        string op = expr.Substring(len, 2);
                        if (op != "&&" && op != "||")
                            throw new Exception("表达式设置错误!");
                        params1.Add(op);
                        len += 2;
                    }
                }
                if (ret.Length <= params1.Count)
                    throw new Exception("表达式设置错误!");
                logicOperate = params1.ToArray();
                return ret;
            }
            else
                return new string[] { expr };
        }

        /// <summary>
        /// An empty literal means the value itself is the condition, as in "Order.IsPaid", and any
        /// non-bool value then throws. Example: decimal 150 with "&gt;=" and "100" parses 100
        /// through decimal.TryParse; 150.CompareTo(100) is positive, so the result is true.
        /// </summary>
        private static bool ComparerResult(object dataSource, string target, string comparerOperator)
        {
            target = target.Trim();
            //bool value
            if (string.IsNullOrEmpty(target))
            {
                if(dataSource.GetType()!=typeof(bool))
                    throw new Exception("条件表达式不正确!");
                return (bool)dataSource;
            }
            
            int compareResult = 0;
            //数值类型
            Type dataType = dataSource.GetType();
            bool isSimpleType = dataType.IsValueType;
            // Value types parse the literal with their own TryParse, and enums with Enum.Parse, and
            // compare typed values.
            // Everything else compares as strings, ordinally by culture.
            if (isSimpleType)
            {
                object obj = Activator.CreateInstance(dataType);

                object[] parms = new object[] { target, obj };
                // Looks up TryParse(string, out T) for the value's own type, as int has; parms[1]
                // receives the parsed value.
                var methodInfo = dataType.GetMethod("TryParse",
                    System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static,
                    null, new Type[] { target.GetType(), dataType.MakeByRefType() },
                    null);
                if (methodInfo!=null)
                {
                    bool ret = (bool)methodInfo.Invoke(null, parms);
                    if (ret)
                    {
                        compareResult = CompareTo(dataSource, parms[1]);
                    }
                    else
                        throw new Exception("条件表达式不正确!");
                }
                else if (dataType.IsEnum)
                    compareResult = CompareTo(dataSource, Enum.Parse(dataType, target));
            }
            //string type,others type is error
            else
            {
                // Comparing as text means a string "10" fails the test >9, because "10" sorts
                // before "9".
                string s = dataSource.ToString();
                compareResult = s.CompareTo(target);
            }
            return CompareTrue(compareResult,comparerOperator);
        }
        /// <summary>
        /// Turns the sign from CompareTo into the outcome for the operator chosen by
        /// GetIIFExpression. An operator not listed gives true.
        /// </summary>
        private static bool CompareTrue(int cresult,string comparerOperator)
        {
            bool result = true;
            switch (comparerOperator)
            {
                case "==":
                    return cresult == 0;
                case "!=":
                    return cresult != 0;
                case ">=":
                    return cresult >= 0;
                case "<=":
                    return cresult <= 0;
                case ">":
                    return cresult > 0;
                case "<":
                    return cresult < 0;
                default:
                    break;
            }
            return result;
        }
        /// <summary>
        /// Calls the CompareTo overload that takes the value's own type, as int.CompareTo(int), so
        /// parseobj must have that type. A type without such an overload throws.
        /// </summary>
        private static int CompareTo(object dataSource, object parseobj)
        {
            Type compareType = dataSource.GetType();
            var  info=compareType.GetMethod("CompareTo",new Type[]{dataSource.GetType()});
            if (info != null)
                return (int)info.Invoke(dataSource, new object[] { parseobj });
            throw new Exception("条件表达式不正确!");
        }
        /// <summary>
        /// Checks != or &lt;&gt;, then &gt;=, &lt;=, == or =, &lt;, and &gt;, so the longer
        /// operators are found before "&lt;", "&gt;" or "=". With no operator, the literal is empty
        /// and ComparerResult treats it as a bool test. Example: "Total&lt;&gt;0" gives "!=" with
        /// "Total" and "0".
        /// </summary>
        private static string[] GetIIFExpression(string source, ref string comparerOperater)
        {
            if (source.Contains("!=") || source.Contains("<>"))
            {
                comparerOperater = "!=";
                return source.Split(new string[] { "!=", "<>" }, StringSplitOptions.RemoveEmptyEntries);
            }
            else if (source.Contains(">="))
            {
                comparerOperater = ">=";
                return source.Split(new string[] { ">=" }, StringSplitOptions.RemoveEmptyEntries);
            }
            else if (source.Contains("<="))
            {
                comparerOperater = "<=";
                return source.Split(new string[] { "<=" }, StringSplitOptions.RemoveEmptyEntries);
            }
            else if (source.Contains("==") || source.Contains("="))
            {
                comparerOperater = "==";
                return source.Split(new string[] { "==", "=" }, StringSplitOptions.RemoveEmptyEntries);
            }
            else if (source.Contains("<"))
            {
                comparerOperater = "<";
                return source.Split(new string[] { "<" }, StringSplitOptions.RemoveEmptyEntries);
            }
             
            else if (source.Contains(">"))
            {
                comparerOperater = ">";
                return source.Split(new string[] { ">" }, StringSplitOptions.RemoveEmptyEntries);
            }
            else
                return new string[] { source, "" };
        }
        /// <summary>
        /// 将Expression分隔为Expression,比如
        /// {m1,m2,m3,{d1,d2,d3},n1,n2} 应分解为 m1,m2,m3,{d1,d2,d3},n1,n2
        /// m1,m2,{d1,d2,d3},n1,n2 应分解为 m1,m2,{d1,d2,d3},n1,n2
        /// </summary>
        /// <param name="parmsString"></param>
        /// <returns></returns>
        private static string[] SplitNestedParameters(string parmsString)
        {
            // Empty input gives null, not an empty array.
            if (string.IsNullOrEmpty(parmsString))
                return null;
            // Only the first '{' and the last '}' count, so the braced part stays whole. Example:
            // "Items,Code,{A,B},;,none" gives Items, Code, {A,B}, ; and none.
            int start = parmsString.IndexOf('{');
            int end = parmsString.LastIndexOf('}');
            if (start != -1 && end != -1)
            {
                //{m1,m2,{d1,d2,d3},n1,n2} 或   m1,m2,{d1,d2,d3},n1,n2
                List<string> _return = new List<string>();
                //level 2
                string part1 = string.Empty;
                if (start > 0) part1 = parmsString.Substring(0, start);
                string part2 = parmsString.Substring(end + 1);
                string bracket = string.Empty;
                if (end < parmsString.Length)
                    bracket = parmsString.Substring(start, end - start + 1);
                if (part1.Contains<char>(','))
                {
                    string[] p1s = part1.Split(',');
                    // The text before '{' ends with the comma that precedes it, so its last split
                    // piece is empty and is dropped.
                    _return.AddRange(p1s.Take(p1s.Length - 1));
                }
                _return.Add(bracket.Trim());

                if (part2.Contains<char>(','))
                {
                    string[] p2s = part2.Split(',');
                    // In the same way, the first piece after '}' is the empty one before its
                    // comma.
                    _return.AddRange(p2s.Skip(1));
                }
                return _return.ToArray();
            }
            return parmsString.Split(',');
        }

        /// <summary>
        /// The third piece becomes the array of wanted values; the others stay quote-stripped
        /// strings.
        /// </summary>
        private static void GetInParameters(string[] parms,List<object> rlist)
        {
            for (int i = 1; i < parms.Length; i++)
            {
                string parm = GetUserMarkParameters(parms[i]);
                if (i == 2)
                {
                    rlist.Add(GetInContents(parms[i]));
                    continue;
                }
                
                rlist.Add(parm);
            }
        }
        /// <summary>
        /// Unwraps {A,"B",C} into A, B and C, each trimmed and stripped of quotes. Text without
        /// braces gives an empty array, which makes In return an empty string.
        /// </summary>
        private static object GetInContents(string p)
        {
            List<string> lstParms = new List<string>();
            string tmp = p.Trim();
            if (tmp[0] == '{' && tmp[tmp.Length - 1] == '}')
            {
                tmp = tmp.Substring(1, tmp.Length - 2);
                string[] parms = tmp.Split(',');
                lstParms.AddRange(parms.Select(v => GetUserMarkParameters(v)));
            }
            return lstParms.ToArray();
        }

        /// <summary>
        /// The piece at index 2 is always parsed as a number. Index 3 is a number only when there
        /// are five pieces, where it is the length after the start.
        /// </summary>
        private static void GetLoopParameters(string[] parms, List<object> rlist)
        {
            for (int i = 1; i < parms.Length; i++)
            {
                string parm = GetUserMarkParameters(parms[i]);
                if (i == 2 || (i == 3 && parms.Length == 5))
                {
                    rlist.Add(TryParseInt(parm));
                    continue;
                }
                rlist.Add(parm);
            }
        }

        /// <summary>
        /// Failure throws, and ProcessFormula returns the message as the formula's output.
        /// </summary>
        private static int TryParseInt(string parmName)
        {
            int ret = 0;
            if (!int.TryParse(parmName, out ret))
                throw new Exception("参数 " + parmName + " 必需为数字!");
            return ret;
        }
        /// <summary>
        /// Trims, then removes one pair of enclosing quotes, straight or curly in any mix. Example:
        /// “yyyy-MM-dd” gives yyyy-MM-dd.
        /// </summary>
        private static string GetUserMarkParameters(string p)
        {
            p = p.Trim();
            if (!string.IsNullOrEmpty(p))
            {
                int len = p.Length - 1;
                //" Or "" left or right
                if ((p[0] == '\"' || p[0] == '“' || p[0] == '”') &&
                    (p[len] == '\"' || p[len] == '“' || p[len] == '”'))
                {
                    return p.Substring(1, p.Length - 2);
                }
            }
            return p;
        }

        /// <summary>
        /// Property names match case-sensitively here, unlike GetValue. Example: Order, Customer,
        /// Email reads Customer and then Email from the Order object.
        /// </summary>
        private static object GetLastTargetObject(string[] nameSplit, object dataTarget)
        {
            object nestTarget = dataTarget;
            
            //加 1 则，不判断与该对象对应的实体类型名称
            int index = nameSplit.Length > 1 ? 1 : 0;
            // A null on the way gives null, as GetValue gives an empty string for a null value.
            for (int i = index; i < nameSplit.Length && nestTarget != null; i++)
            {
                var pinfo = nestTarget.GetType().GetProperty(nameSplit[i], System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
                if (pinfo == null)
                    throw new Exception("不存在属性:" + nameSplit[i]);

                nestTarget = pinfo.GetValue(nestTarget, null);
            }
            return nestTarget;
        }

        /// <summary>
        /// A single name means the first data object. Otherwise the first name must equal the short
        /// type name of a data object, the first such object is used, and no match throws
        /// InvalidOperationException.
        /// </summary>
        private static object GetTargetObject(string targetString, object[] dataEntities, ref string[] splitParams)
        {
            if (string.IsNullOrEmpty(targetString))
                throw new Exception("对象或属性设计不对!");
            splitParams = targetString.Split('.');

            if (splitParams.Length == 1)
                return dataEntities[0];
            string typeName = splitParams[0].Trim();
            return dataEntities.First(obj => obj.GetType().Name == typeName);
        }
    }
}
