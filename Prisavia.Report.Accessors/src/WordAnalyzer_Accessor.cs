/*
 * Exposes the static methods of Prisavia.Report.WordAnalyzer to tests by invoking each one by name
 * through m_privateType. Every wrapper declares the parameter types in one array and the values in
 * a parallel array. Parameters typed object are unwrapped from accessor objects before the call.
 * For ref parameters, the wrapper declares a by-ref type, passes the caller's value in, and copies
 * the slot back after the call. The boxed result is then cast to the declared return type. None of
 * these wrappers need an instance, though AttachShadow and the PrivateObject constructor exist for
 * wrapping one.
 */
namespace Prisavia.Report
{
using System.Collections.Generic;
using System.Text;
using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;


    [ShadowingAttribute("Prisavia.Report.WordAnalyzer")]
    public class WordAnalyzer_Accessor : BaseShadow
    {
        
        static WordAnalyzer_Accessor()
        {
            // Binds to the target type by its full display name. All the static wrappers below go
            // through this handle.
            m_privateType = new PrivateType("Prisavia.Report, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null", "Prisavia.Report.WordAnalyzer");
        }
        
        /// <summary>
        /// Wraps an existing WordAnalyzer object already held in a PrivateObject.
        /// </summary>
        public WordAnalyzer_Accessor(PrivateObject a):
                base(a)
        {
        }
        
        protected static PrivateType m_privateType;
        
        public static PrivateType ShadowedType
        {
            get
            {
                return m_privateType;
            }
        }
        
        public static WordAnalyzer_Accessor AttachShadow(object a)
        {
            // Pairs the given object with m_privateType so later lookups search WordAnalyzer's
            // members.
            return new WordAnalyzer_Accessor(new PrivateObject(a, m_privateType));
        }

        [ShadowingAttribute("GetSingleMarkString@2")]
        public static StringBuilder GetSingleMarkString(string sourceFunc, ref string replaceText)
        {
            Type[] m_argTypes = new Type[2];
            object[] m_argValues = new object[2];
            m_argTypes[0] = typeof(string);
            // A ref parameter has to be declared as a by-ref type. A plain typeof(string) would
            // not match a signature that takes ref string.
            m_argTypes[1] = BaseShadow.MakeByRefType(typeof(string));
            m_argValues[0] = ((string)(sourceFunc));
            // The caller's current value goes in, so the target starts from what was passed.
            m_argValues[1] = replaceText;
            #region Invoke of Method GetSingleMarkString
            {
                object result;
                result = m_privateType.InvokeStatic("GetSingleMarkString", m_argTypes, m_argValues);
                // Reflection writes the callee's final ref value back into the argument array, and
                // this copy is what gives the caller ref semantics. For example, if replaceText
                // was "a" and the target assigned "b", replaceText is "b" after return; without
                // this line it would stay "a".
                replaceText = ((string)(m_argValues[1]));
                return ((StringBuilder)(result));
            }
            #endregion
        }

        [ShadowingAttribute("GetMarkName@1")]
        public static void GetMarkName(XMLMarkEntry entry)
        {
            Type[] m_argTypes = new Type[1];
            object[] m_argValues = new object[1];
            // Declared as XMLMarkEntry, so only a real entry fits. An XMLMarkEntry_Accessor has to
            // be turned back into its Target before it can be used here.
            m_argTypes[0] = typeof(XMLMarkEntry);
            m_argValues[0] = ((XMLMarkEntry)(entry));
            m_privateType.InvokeStatic("GetMarkName", m_argTypes, m_argValues);
        }

        [ShadowingAttribute("WordAnalyseAndExecute@2")]
        public static string WordAnalyseAndExecute(string func, object[] dataEntities)
        {
            Type[] m_argTypes = new Type[2];
            object[] m_argValues = new object[2];
            m_argTypes[0] = typeof(string);
            m_argTypes[1] = typeof(object[]);
            m_argValues[0] = ((string)(func));
            m_argValues[1] = ((object[])(dataEntities));
            // The string result is cast back from object. A null return stays null.
            return ((string)(m_privateType.InvokeStatic("WordAnalyseAndExecute", m_argTypes, m_argValues)));
        }

        [ShadowingAttribute("GetValue@2")]
        public static string GetValue(string prop, object entity)
        {
            Type[] m_argTypes = new Type[2];
            object[] m_argValues = new object[2];
            m_argTypes[0] = typeof(string);
            m_argTypes[1] = typeof(object);
            m_argValues[0] = ((string)(prop));
            // Only the entity is unwrapped from an accessor. The property name string is passed as
            // given.
            m_argValues[1] = ((object)(((entity == null) ? null : ((entity is BaseShadow) ? ((BaseShadow)(entity)).Target : entity))));
            return ((string)(m_privateType.InvokeStatic("GetValue", m_argTypes, m_argValues)));
        }

        [ShadowingAttribute("ProcessFormula@2")]
        public static string ProcessFormula(string func, object[] dataEntities)
        {
            Type[] m_argTypes = new Type[2];
            object[] m_argValues = new object[2];
            m_argTypes[0] = typeof(string);
            m_argTypes[1] = typeof(object[]);
            m_argValues[0] = ((string)(func));
            m_argValues[1] = ((object[])(dataEntities));
            // Same call shape as WordAnalyseAndExecute: a string plus the entity array, which is
            // passed without unwrapping its elements.
            return ((string)(m_privateType.InvokeStatic("ProcessFormula", m_argTypes, m_argValues)));
        }

        [ShadowingAttribute("InvokeMethod@3")]
        public static string InvokeMethod(string methodName, object target, object[] parms)
        {
            Type[] m_argTypes = new Type[3];
            object[] m_argValues = new object[3];
            m_argTypes[0] = typeof(string);
            m_argTypes[1] = typeof(object);
            m_argTypes[2] = typeof(object[]);
            m_argValues[0] = ((string)(methodName));
            // target is unwrapped from an accessor if needed, but the parms array and its elements
            // are passed as given.
            m_argValues[1] = ((object)(((target == null) ? null : ((target is BaseShadow) ? ((BaseShadow)(target)).Target : target))));
            m_argValues[2] = ((object[])(parms));
            return ((string)(m_privateType.InvokeStatic("InvokeMethod", m_argTypes, m_argValues)));
        }

        [ShadowingAttribute("GetTypes@1")]
        public static Type[] GetTypes(object[] parms)
        {
            Type[] m_argTypes = new Type[1];
            object[] m_argValues = new object[1];
            m_argTypes[0] = typeof(object[]);
            m_argValues[0] = ((object[])(parms));
            // The result is cast to Type[] without conversion. The target must return that exact
            // array type or the cast throws.
            return ((Type[])(m_privateType.InvokeStatic("GetTypes", m_argTypes, m_argValues)));
        }

        [ShadowingAttribute("ProcessNestedMark@2")]
        public static string ProcessNestedMark(string func, object[] dataEntities)
        {
            Type[] m_argTypes = new Type[2];
            object[] m_argValues = new object[2];
            m_argTypes[0] = typeof(string);
            m_argTypes[1] = typeof(object[]);
            m_argValues[0] = ((string)(func));
            m_argValues[1] = ((object[])(dataEntities));
            // Takes the same string and entity array as ProcessFormula, again with no unwrapping
            // inside the array.
            return ((string)(m_privateType.InvokeStatic("ProcessNestedMark", m_argTypes, m_argValues)));
        }

        [ShadowingAttribute("AnalyseLoop@3")]
        public static object[] AnalyseLoop(string parmsSttring, object[] dataEntities, ref object targetFirst)
        {
            Type[] m_argTypes = new Type[3];
            object[] m_argValues = new object[3];
            m_argTypes[0] = typeof(string);
            m_argTypes[1] = typeof(object[]);
            // targetFirst is declared as ref object, so the lookup matches a by-ref object
            // parameter.
            m_argTypes[2] = BaseShadow.MakeByRefType(typeof(object));
            m_argValues[0] = ((string)(parmsSttring));
            m_argValues[1] = ((object[])(dataEntities));
            // Unlike the plain object parameters in this class, targetFirst is sent as given and
            // is not unwrapped from an accessor.
            m_argValues[2] = ((object)(targetFirst));
            #region Invoke of Method AnalyseLoop
            {
                object result;
                result = m_privateType.InvokeStatic("AnalyseLoop", m_argTypes, m_argValues);
                // Copies back whatever the target left in its ref parameter, so a value it assigns
                // there reaches the caller. The object[] result is returned separately.
                targetFirst = ((object)(m_argValues[2]));
                return ((object[])(result));
            }
            #endregion
        }

        [ShadowingAttribute("AnalyseFormat@3")]
        public static object[] AnalyseFormat(string parmsSttring, object[] dataEntities, ref object targetFirst)
        {
            Type[] m_argTypes = new Type[3];
            object[] m_argValues = new object[3];
            m_argTypes[0] = typeof(string);
            m_argTypes[1] = typeof(object[]);
            // Same ref round trip as AnalyseLoop: the caller's targetFirst goes in and the
            // callee's final value comes back through the array slot.
            m_argTypes[2] = BaseShadow.MakeByRefType(typeof(object));
            m_argValues[0] = ((string)(parmsSttring));
            m_argValues[1] = ((object[])(dataEntities));
            m_argValues[2] = ((object)(targetFirst));
            #region Invoke of Method AnalyseFormat
            {
                object result;
                result = m_privateType.InvokeStatic("AnalyseFormat", m_argTypes, m_argValues);
                // Without this copy, an assignment the target makes to targetFirst would be lost
                // to the caller.
                targetFirst = ((object)(m_argValues[2]));
                return ((object[])(result));
            }
            #endregion
        }

        [ShadowingAttribute("AnalyseIn@3")]
        public static object[] AnalyseIn(string parmsString, object[] dataEntities, ref object targetFirst)
        {
            Type[] m_argTypes = new Type[3];
            object[] m_argValues = new object[3];
            m_argTypes[0] = typeof(string);
            m_argTypes[1] = typeof(object[]);
            m_argTypes[2] = BaseShadow.MakeByRefType(typeof(object));
            m_argValues[0] = ((string)(parmsString));
            m_argValues[1] = ((object[])(dataEntities));
            m_argValues[2] = ((object)(targetFirst));
            #region Invoke of Method AnalyseIn
            {
                object result;
                result = m_privateType.InvokeStatic("AnalyseIn", m_argTypes, m_argValues);
                // Updates the caller's targetFirst from the argument array after the call, as in
                // the other Analyse wrappers.
                targetFirst = ((object)(m_argValues[2]));
                return ((object[])(result));
            }
            #endregion
        }

        [ShadowingAttribute("AnalyseIfContains@3")]
        public static object[] AnalyseIfContains(string parmsSttring, object[] dataEntities, ref object targetFirst)
        {
            Type[] m_argTypes = new Type[3];
            object[] m_argValues = new object[3];
            m_argTypes[0] = typeof(string);
            m_argTypes[1] = typeof(object[]);
            m_argTypes[2] = BaseShadow.MakeByRefType(typeof(object));
            m_argValues[0] = ((string)(parmsSttring));
            m_argValues[1] = ((object[])(dataEntities));
            m_argValues[2] = ((object)(targetFirst));
            #region Invoke of Method AnalyseIfContains
            {
                object result;
                result = m_privateType.InvokeStatic("AnalyseIfContains", m_argTypes, m_argValues);
                // Copies the possibly replaced targetFirst back to the caller before returning the
                // object[] result.
                targetFirst = ((object)(m_argValues[2]));
                return ((object[])(result));
            }
            #endregion
        }

        [ShadowingAttribute("AnalyseIIF@3")]
        public static object[] AnalyseIIF(string parmsSttring, object[] dataEntities, ref object targetFirst)
        {
            Type[] m_argTypes = new Type[3];
            object[] m_argValues = new object[3];
            m_argTypes[0] = typeof(string);
            m_argTypes[1] = typeof(object[]);
            m_argTypes[2] = BaseShadow.MakeByRefType(typeof(object));
            m_argValues[0] = ((string)(parmsSttring));
            m_argValues[1] = ((object[])(dataEntities));
            m_argValues[2] = ((object)(targetFirst));
            #region Invoke of Method AnalyseIIF
            {
                object result;
                result = m_privateType.InvokeStatic("AnalyseIIF", m_argTypes, m_argValues);
                // Copies the ref slot back to the caller; the order of this copy and the return
                // does not matter because result was already captured.
                targetFirst = ((object)(m_argValues[2]));
                return ((object[])(result));
            }
            #endregion
        }

        [ShadowingAttribute("GetOneExprValue@3")]
        public static bool GetOneExprValue(string expr, object[] dataEntities, ref object targetFirst)
        {
            Type[] m_argTypes = new Type[3];
            object[] m_argValues = new object[3];
            m_argTypes[0] = typeof(string);
            m_argTypes[1] = typeof(object[]);
            m_argTypes[2] = BaseShadow.MakeByRefType(typeof(object));
            m_argValues[0] = ((string)(expr));
            m_argValues[1] = ((object[])(dataEntities));
            m_argValues[2] = ((object)(targetFirst));
            #region Invoke of Method GetOneExprValue
            {
                object result;
                result = m_privateType.InvokeStatic("GetOneExprValue", m_argTypes, m_argValues);
                targetFirst = ((object)(m_argValues[2]));
                // The boxed result is unboxed to bool. This cast needs the target's return type to
                // be exactly bool.
                return ((bool)(result));
            }
            #endregion
        }

        [ShadowingAttribute("GetCombineExpression@2")]
        public static string[] GetCombineExpression(string expr, ref string[] logicOperate)
        {
            Type[] m_argTypes = new Type[2];
            object[] m_argValues = new object[2];
            m_argTypes[0] = typeof(string);
            // The array is passed by reference, so the callee may replace the whole array, not
            // just change its elements.
            m_argTypes[1] = BaseShadow.MakeByRefType(typeof(string[]));
            m_argValues[0] = ((string)(expr));
            m_argValues[1] = logicOperate;
            #region Invoke of Method GetCombineExpression
            {
                object result;
                result = m_privateType.InvokeStatic("GetCombineExpression", m_argTypes, m_argValues);
                // If the callee assigns a new array to its ref parameter, that new array replaces
                // the caller's logicOperate here; otherwise the caller keeps the same reference.
                logicOperate = ((string[])(m_argValues[1]));
                return ((string[])(result));
            }
            #endregion
        }

        [ShadowingAttribute("ComparerResult@3")]
        public static bool ComparerResult(object dataSource, string target, string comparerOperator)
        {
            Type[] m_argTypes = new Type[3];
            object[] m_argValues = new object[3];
            m_argTypes[0] = typeof(object);
            m_argTypes[1] = typeof(string);
            m_argTypes[2] = typeof(string);
            // Only dataSource is unwrapped. The comparison value and operator strings are passed
            // as given.
            m_argValues[0] = ((object)(((dataSource == null) ? null : ((dataSource is BaseShadow) ? ((BaseShadow)(dataSource)).Target : dataSource))));
            m_argValues[1] = ((string)(target));
            m_argValues[2] = ((string)(comparerOperator));
            return ((bool)(m_privateType.InvokeStatic("ComparerResult", m_argTypes, m_argValues)));
        }

        [ShadowingAttribute("CompareTrue@2")]
        public static bool CompareTrue(int cresult, string comparerOperator)
        {
            Type[] m_argTypes = new Type[2];
            object[] m_argValues = new object[2];
            m_argTypes[0] = typeof(int);
            m_argTypes[1] = typeof(string);
            // The int goes into the value array boxed, while its declared type stays int for the
            // lookup.
            m_argValues[0] = ((int)(cresult));
            m_argValues[1] = ((string)(comparerOperator));
            return ((bool)(m_privateType.InvokeStatic("CompareTrue", m_argTypes, m_argValues)));
        }

        [ShadowingAttribute("CompareTo@2")]
        public static int CompareTo(object dataSource, object parseobj)
        {
            Type[] m_argTypes = new Type[2];
            object[] m_argValues = new object[2];
            m_argTypes[0] = typeof(object);
            m_argTypes[1] = typeof(object);
            // Both operands are unwrapped independently, so either one may be a real object or an
            // accessor, and either may be null.
            m_argValues[0] = ((object)(((dataSource == null) ? null : ((dataSource is BaseShadow) ? ((BaseShadow)(dataSource)).Target : dataSource))));
            m_argValues[1] = ((object)(((parseobj == null) ? null : ((parseobj is BaseShadow) ? ((BaseShadow)(parseobj)).Target : parseobj))));
            // The boxed result is unboxed to int, which must be the target's exact return type.
            return ((int)(m_privateType.InvokeStatic("CompareTo", m_argTypes, m_argValues)));
        }

        [ShadowingAttribute("GetIIFExpression@2")]
        public static string[] GetIIFExpression(string source, ref string comparerOperater)
        {
            Type[] m_argTypes = new Type[2];
            object[] m_argValues = new object[2];
            m_argTypes[0] = typeof(string);
            // The operator string is by-ref, so the target can hand back a value through it
            // alongside the returned array.
            m_argTypes[1] = BaseShadow.MakeByRefType(typeof(string));
            m_argValues[0] = ((string)(source));
            m_argValues[1] = comparerOperater;
            #region Invoke of Method GetIIFExpression
            {
                object result;
                result = m_privateType.InvokeStatic("GetIIFExpression", m_argTypes, m_argValues);
                // Copies the callee's final operator value back, so the caller sees any value the
                // target assigned.
                comparerOperater = ((string)(m_argValues[1]));
                return ((string[])(result));
            }
            #endregion
        }

        [ShadowingAttribute("SplitNestedParameters@1")]
        public static string[] SplitNestedParameters(string parmsString)
        {
            Type[] m_argTypes = new Type[1];
            object[] m_argValues = new object[1];
            m_argTypes[0] = typeof(string);
            m_argValues[0] = ((string)(parmsString));
            // The string is passed as given and the result is cast straight to string[].
            return ((string[])(m_privateType.InvokeStatic("SplitNestedParameters", m_argTypes, m_argValues)));
        }

        [ShadowingAttribute("GetInParameters@2")]
        public static void GetInParameters(string[] parms, List<object> rlist)
        {
            Type[] m_argTypes = new Type[2];
            object[] m_argValues = new object[2];
            m_argTypes[0] = typeof(string[]);
            // The list is a reference type and is not copied, so any items the target adds go into
            // the caller's own rlist.
            m_argTypes[1] = typeof(List<object>);
            m_argValues[0] = ((string[])(parms));
            m_argValues[1] = ((List<object>)(rlist));
            m_privateType.InvokeStatic("GetInParameters", m_argTypes, m_argValues);
        }

        [ShadowingAttribute("GetLoopParameters@2")]
        public static void GetLoopParameters(string[] parms, List<object> rlist)
        {
            Type[] m_argTypes = new Type[2];
            object[] m_argValues = new object[2];
            m_argTypes[0] = typeof(string[]);
            m_argTypes[1] = typeof(List<object>);
            m_argValues[0] = ((string[])(parms));
            m_argValues[1] = ((List<object>)(rlist));
            // Same shape as GetInParameters: the caller's list is handed over directly and the
            // target returns nothing.
            m_privateType.InvokeStatic("GetLoopParameters", m_argTypes, m_argValues);
        }

        [ShadowingAttribute("TryParseInt@1")]
        public static int TryParseInt(string parmName)
        {
            Type[] m_argTypes = new Type[1];
            object[] m_argValues = new object[1];
            m_argTypes[0] = typeof(string);
            m_argValues[0] = ((string)(parmName));
            // The boxed result is unboxed to int. Nothing is parsed here; the work is done by the
            // target.
            return ((int)(m_privateType.InvokeStatic("TryParseInt", m_argTypes, m_argValues)));
        }

        [ShadowingAttribute("GetUserMarkParameters@1")]
        public static string GetUserMarkParameters(string p)
        {
            Type[] m_argTypes = new Type[1];
            object[] m_argValues = new object[1];
            m_argTypes[0] = typeof(string);
            m_argValues[0] = ((string)(p));
            // Single string in, string out, invoked statically with no unwrapping.
            return ((string)(m_privateType.InvokeStatic("GetUserMarkParameters", m_argTypes, m_argValues)));
        }
    }
}
