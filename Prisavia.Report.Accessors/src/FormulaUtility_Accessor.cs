/*
 * Exposes the static members of Prisavia.Report.FormulaUtility to test code by calling them
 * through reflection. The static constructor resolves that type once into m_privateType. Each
 * wrapper then builds a Type[] signature and a matching object[] argument list, passes both to
 * PrivateType.InvokeStatic, and casts the returned object back to its declared type. Arguments
 * typed as object are unwrapped first, so that when a BaseShadow accessor is passed, its Target
 * reaches the invoked method rather than the wrapper itself.
 */
namespace Prisavia.Report
{
    using Microsoft.VisualStudio.TestTools.UnitTesting;
    using System;
    using System.Collections;
    using System.Reflection;

    /// <summary>
    /// Provides a strongly-typed accessor for the <see cref="Prisavia.Report.FormulaUtility"/> class.
    /// </summary>
    [ShadowingAttribute("Prisavia.Report.FormulaUtility")]
    public class FormulaUtility_Accessor : BaseShadow {

        /// <summary>
        /// A type used to invoke any private member.
        /// </summary>
        protected static PrivateType m_privateType;

        /// <summary>
        /// Initializes static members of the FormulaUtility_Accessor class.
        /// </summary>
        static FormulaUtility_Accessor() {
            // Runs once, before any wrapper is used. The type is looked up by assembly-qualified
            // name, so the assembly name, version and type name must match what is loaded; if they
            // don't, the exception raised here surfaces as a TypeInitializationException on every
            // later use of this class.
            m_privateType = new PrivateType("Prisavia.Report, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null", "Prisavia.Report.FormulaUtility");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FormulaUtility_Accessor"/> class.
        /// </summary>
        public FormulaUtility_Accessor(PrivateObject a) : 
                base(a) {
        }

        /// <summary>
        /// Gets the type object to invoke static members.
        /// Corresponding private type is <see cref="Prisavia.Report.FormulaUtility"/>.
        /// </summary>
        public static PrivateType ShadowedType {
            get {
                // Returns the same shared PrivateType the wrappers use, so callers can invoke
                // static members that have no wrapper here.
                return m_privateType;
            }
        }

        /// <summary>
        /// Attachs shadow.
        /// </summary>
        /// <param name="a">The private object.</param>
        public static FormulaUtility_Accessor AttachShadow(object a) {
            // The PrivateObject is bound to m_privateType rather than to the runtime type of a, so
            // member lookups resolve against FormulaUtility.
            return new FormulaUtility_Accessor(new PrivateObject(a, m_privateType));
        }

        /// <summary>
        /// The number after '@' in each tag equals the wrapped method's parameter count, as in
        /// Loop@1 for this one-argument overload. The Type[] below, not the tag, is what selects
        /// among the five Loop overloads.
        /// </summary>
        [ShadowingAttribute("Loop@1")]
        public static string Loop(object objDatas) {
            Type[] types = new Type[1];
            types[0] = typeof(object);
            object[] args = new object[1];
            // A null argument stays null, a BaseShadow is replaced by its Target, and anything
            // else is passed unchanged. Because the signature entry is typeof(object), a null
            // argument still matches this overload.
            args[0] = ((objDatas == null) ? null : ((objDatas is BaseShadow) ? ((BaseShadow)objDatas).Target : objDatas));
            // InvokeStatic picks the static Loop whose parameter types equal the types array
            // exactly. Its object result is then cast to string, and a non-string return would
            // throw InvalidCastException at this point.
            string result = ((string)(m_privateType.InvokeStatic("Loop", types, args)));
            return result;
        }

        [ShadowingAttribute("RemoveLastLR@2")]
        public static string RemoveLastLR(string str, int removeLastLength) {
            Type[] types = new Type[2];
            types[0] = typeof(string);
            types[1] = typeof(int);
            object[] args = new object[2];
            args[0] = str;
            args[1] = removeLastLength;
            string result = ((string)(m_privateType.InvokeStatic("RemoveLastLR", types, args)));
            return result;
        }

        [ShadowingAttribute("Loop@2")]
        public static string Loop(object objDatas, string propertyName) {
            Type[] types = new Type[2];
            types[0] = typeof(object);
            types[1] = typeof(string);
            object[] args = new object[2];
            // Same unwrapping as the one-argument Loop; propertyName is forwarded untouched, so a
            // null name reaches the invoked method as null.
            args[0] = ((objDatas == null) ? null : ((objDatas is BaseShadow) ? ((BaseShadow)objDatas).Target : objDatas));
            args[1] = propertyName;
            string result = ((string)(m_privateType.InvokeStatic("Loop", types, args)));
            return result;
        }

        [ShadowingAttribute("GetPrppertyName@2")]
        public static System.Reflection.PropertyInfo GetPrppertyName(string propertyName, IList datas) {
            Type[] types = new Type[2];
            types[0] = typeof(string);
            types[1] = typeof(IList);
            object[] args = new object[2];
            args[0] = propertyName;
            // datas is passed as-is with no BaseShadow unwrapping, so a list of accessor objects
            // arrives as accessors rather than their targets. A null PropertyInfo result is
            // returned as null.
            args[1] = datas;
            PropertyInfo result = ((PropertyInfo)(m_privateType.InvokeStatic("GetPrppertyName", types, args)));
            return result;
        }

        [ShadowingAttribute("Loop@3")]
        public static string Loop(object objDatas, string propertyName, int lenth) {
            Type[] types = new Type[3];
            types[0] = typeof(object);
            types[1] = typeof(string);
            types[2] = typeof(int);
            object[] args = new object[3];
            args[0] = ((objDatas == null) ? null : ((objDatas is BaseShadow) ? ((BaseShadow)objDatas).Target : objDatas));
            args[1] = propertyName;
            args[2] = lenth;
            // The Loop overloads differ only in their trailing parameters, so this three-entry
            // signature (object, string, int) is what keeps the call from binding to Loop@2 or
            // Loop@4.
            string result = ((string)(m_privateType.InvokeStatic("Loop", types, args)));
            return result;
        }

        [ShadowingAttribute("GetLoopValue@5")]
        public static string GetLoopValue(IList datas, System.Reflection.PropertyInfo pInfo, int startIndex, int lenth, string splitString) {
            Type[] types = new Type[5];
            types[0] = typeof(IList);
            types[1] = typeof(System.Reflection.PropertyInfo);
            types[2] = typeof(int);
            types[3] = typeof(int);
            types[4] = typeof(string);
            object[] args = new object[5];
            args[0] = datas;
            args[1] = pInfo;
            args[2] = startIndex;
            args[3] = lenth;
            args[4] = splitString;
            // startIndex and lenth both occupy typeof(int) slots, so swapping them still matches
            // the signature; the argument order must follow the wrapped method.
            string result = ((string)(m_privateType.InvokeStatic("GetLoopValue", types, args)));
            return result;
        }

        [ShadowingAttribute("Loop@4")]
        public static string Loop(object objDatas, string propertyName, int lenth, string splitString) {
            Type[] types = new Type[4];
            types[0] = typeof(object);
            types[1] = typeof(string);
            types[2] = typeof(int);
            types[3] = typeof(string);
            object[] args = new object[4];
            args[0] = ((objDatas == null) ? null : ((objDatas is BaseShadow) ? ((BaseShadow)objDatas).Target : objDatas));
            args[1] = propertyName;
            args[2] = lenth;
            args[3] = splitString;
            string result = ((string)(m_privateType.InvokeStatic("Loop", types, args)));
            return result;
        }

        [ShadowingAttribute("Loop@5")]
        public static string Loop(object objDatas, string propertyName, int startIndex, int lenth, string splitString) {
            Type[] types = new Type[5];
            types[0] = typeof(object);
            types[1] = typeof(string);
            types[2] = typeof(int);
            types[3] = typeof(int);
            types[4] = typeof(string);
            object[] args = new object[5];
            args[0] = ((objDatas == null) ? null : ((objDatas is BaseShadow) ? ((BaseShadow)objDatas).Target : objDatas));
            args[1] = propertyName;
            args[2] = startIndex;
            args[3] = lenth;
            args[4] = splitString;
            // Shares the int, int, string tail of GetLoopValue, but starts with the unwrapped
            // object and a property name instead of an IList and a PropertyInfo.
            string result = ((string)(m_privateType.InvokeStatic("Loop", types, args)));
            return result;
        }

        [ShadowingAttribute("IIF@3")]
        public static string IIF(bool condition, string contentTrue, string contentFalse) {
            Type[] types = new Type[3];
            types[0] = typeof(bool);
            types[1] = typeof(string);
            types[2] = typeof(string);
            object[] args = new object[3];
            args[0] = condition;
            args[1] = contentTrue;
            args[2] = contentFalse;
            // Both content strings are evaluated and passed whatever condition is, since C#
            // evaluates every argument before the call; condition is boxed as bool.
            string result = ((string)(m_privateType.InvokeStatic("IIF", types, args)));
            return result;
        }

        [ShadowingAttribute("In@3")]
        public static string In(object objDatas, string propertyName, object[] parentItems) {
            Type[] types = new Type[3];
            types[0] = typeof(object);
            types[1] = typeof(string);
            types[2] = typeof(object[]);
            object[] args = new object[3];
            // Only objDatas is unwrapped. parentItems is forwarded as the same array, so any
            // BaseShadow elements inside it reach the invoked method unchanged.
            args[0] = ((objDatas == null) ? null : ((objDatas is BaseShadow) ? ((BaseShadow)objDatas).Target : objDatas));
            args[1] = propertyName;
            args[2] = parentItems;
            string result = ((string)(m_privateType.InvokeStatic("In", types, args)));
            return result;
        }

        [ShadowingAttribute("In@5")]
        public static string In(object objDatas, string propertyName, object[] parentItems, string splitString, string noneItemContent) {
            Type[] types = new Type[5];
            types[0] = typeof(object);
            types[1] = typeof(string);
            types[2] = typeof(object[]);
            types[3] = typeof(string);
            types[4] = typeof(string);
            object[] args = new object[5];
            args[0] = ((objDatas == null) ? null : ((objDatas is BaseShadow) ? ((BaseShadow)objDatas).Target : objDatas));
            args[1] = propertyName;
            args[2] = parentItems;
            args[3] = splitString;
            args[4] = noneItemContent;
            // Takes the same first three arguments as In@3 plus splitString and noneItemContent;
            // the five-entry signature is what selects this overload over the three-argument one.
            string result = ((string)(m_privateType.InvokeStatic("In", types, args)));
            return result;
        }

        [ShadowingAttribute("IfContains@5")]
        public static string IfContains(object objDatas, string propertyName, string content, string strForTrue, string strForFalse) {
            Type[] types = new Type[5];
            types[0] = typeof(object);
            types[1] = typeof(string);
            types[2] = typeof(string);
            types[3] = typeof(string);
            types[4] = typeof(string);
            object[] args = new object[5];
            args[0] = ((objDatas == null) ? null : ((objDatas is BaseShadow) ? ((BaseShadow)objDatas).Target : objDatas));
            args[1] = propertyName;
            args[2] = content;
            args[3] = strForTrue;
            args[4] = strForFalse;
            // content, strForTrue and strForFalse are all typed string, so the signature cannot
            // detect them being passed in the wrong order.
            string result = ((string)(m_privateType.InvokeStatic("IfContains", types, args)));
            return result;
        }

        [ShadowingAttribute("Format@2")]
        public static string Format(object target, string formatString) {
            Type[] types = new Type[2];
            types[0] = typeof(object);
            types[1] = typeof(string);
            object[] args = new object[2];
            // target gets the same null and BaseShadow handling as objDatas elsewhere;
            // formatString is forwarded unchanged.
            args[0] = ((target == null) ? null : ((target is BaseShadow) ? ((BaseShadow)target).Target : target));
            args[1] = formatString;
            string result = ((string)(m_privateType.InvokeStatic("Format", types, args)));
            return result;
        }
    }
}
