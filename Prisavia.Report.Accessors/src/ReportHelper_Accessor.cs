/*
 * Lets tests call the methods of Prisavia.Report.ReportHelper by name through reflection. Each
 * wrapper fills two parallel arrays, one of declared parameter types and one of argument values.
 * It passes them to m_privateObject.Invoke for instance methods or m_privateType.InvokeStatic for
 * static ones, then casts the returned object back. The type array picks the overload, so both
 * ReportBuild wrappers share one shadow name yet reach different targets. The class has no
 * parameterless constructor, so instance calls need an object wrapped through AttachShadow or the
 * PrivateObject constructor.
 */
namespace Prisavia.Report
{
using System.IO;
using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;


    [ShadowingAttribute("Prisavia.Report.ReportHelper")]
    public class ReportHelper_Accessor : BaseShadow
    {
        
        static ReportHelper_Accessor()
        {
            // Resolved once per run. Every static wrapper below depends on this type handle.
            m_privateType = new PrivateType("Prisavia.Report, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null", "Prisavia.Report.ReportHelper");
        }
        
        /// <summary>
        /// The PrivateObject must already wrap a ReportHelper instance, because the instance calls
        /// in this class are sent through it.
        /// </summary>
        public ReportHelper_Accessor(PrivateObject a):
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
        
        public static ReportHelper_Accessor AttachShadow(object a)
        {
            // Wraps an existing ReportHelper object so its instance methods can be called.
            // m_privateType tells PrivateObject which type's members to search.
            return new ReportHelper_Accessor(new PrivateObject(a, m_privateType));
        }

        [ShadowingAttribute("ReportBuild@2")]
        public MemoryStream ReportBuild(string templateAbsolutePath, object dataEntity)
        {
            // The two arrays are indexed in step: slot i of each describes argument i. The
            // declared types, not the runtime types of the values, decide which overload the
            // lookup finds.
            Type[] m_argTypes = new Type[2];
            object[] m_argValues = new object[2];
            m_argTypes[0] = typeof(string);
            m_argTypes[1] = typeof(object);
            m_argValues[0] = ((string)(templateAbsolutePath));
            // If a test passes another accessor instead of a real object, the accessor's Target is
            // sent, so the target method receives the underlying instance. A null argument stays
            // null.
            m_argValues[1] = ((object)(((dataEntity == null) ? null : ((dataEntity is BaseShadow) ? ((BaseShadow)(dataEntity)).Target : dataEntity))));
            return ((MemoryStream)(m_privateObject.Invoke("ReportBuild", m_argTypes, m_argValues)));
        }

        [ShadowingAttribute("ReportBuild@2")]
        public MemoryStream ReportBuild(string templateAbsolutePath, object[] dataEntities)
        {
            Type[] m_argTypes = new Type[2];
            object[] m_argValues = new object[2];
            m_argTypes[0] = typeof(string);
            // Declaring object[] here selects the array overload. The array's elements are passed
            // as given, and accessor objects inside it are not unwrapped.
            m_argTypes[1] = typeof(object[]);
            m_argValues[0] = ((string)(templateAbsolutePath));
            m_argValues[1] = ((object[])(dataEntities));
            return ((MemoryStream)(m_privateObject.Invoke("ReportBuild", m_argTypes, m_argValues)));
        }

        [ShadowingAttribute("GetString@2")]
        public static string GetString(StreamReader sr, int len)
        {
            Type[] m_argTypes = new Type[2];
            object[] m_argValues = new object[2];
            m_argTypes[0] = typeof(StreamReader);
            m_argTypes[1] = typeof(int);
            m_argValues[0] = ((StreamReader)(sr));
            // The int is boxed into the value array. Its declared type stays int, so the lookup
            // matches an int parameter rather than object.
            m_argValues[1] = ((object)(len));
            return ((string)(m_privateType.InvokeStatic("GetString", m_argTypes, m_argValues)));
        }

        [ShadowingAttribute("CreateReport@3")]
        public static void CreateReport(object[] dataEntities, StreamReader sr, StreamWriter sw)
        {
            Type[] m_argTypes = new Type[3];
            object[] m_argValues = new object[3];
            m_argTypes[0] = typeof(object[]);
            m_argTypes[1] = typeof(StreamReader);
            m_argTypes[2] = typeof(StreamWriter);
            m_argValues[0] = ((object[])(dataEntities));
            m_argValues[1] = ((StreamReader)(sr));
            m_argValues[2] = ((StreamWriter)(sw));
            // The target returns void, so the result of InvokeStatic is not read.
            m_privateType.InvokeStatic("CreateReport", m_argTypes, m_argValues);
        }

        [ShadowingAttribute("RemoveMarkElement@1")]
        public static string RemoveMarkElement(string func)
        {
            Type[] m_argTypes = new Type[1];
            object[] m_argValues = new object[1];
            m_argTypes[0] = typeof(string);
            m_argValues[0] = ((string)(func));
            // Static targets need no instance, so these calls go through m_privateType and work
            // without AttachShadow.
            return ((string)(m_privateType.InvokeStatic("RemoveMarkElement", m_argTypes, m_argValues)));
        }

        [ShadowingAttribute("GetReplaceValue@2")]
        public static string GetReplaceValue(object[] dataEntities, string sourceFunc)
        {
            Type[] m_argTypes = new Type[2];
            object[] m_argValues = new object[2];
            m_argTypes[0] = typeof(object[]);
            m_argTypes[1] = typeof(string);
            m_argValues[0] = ((object[])(dataEntities));
            m_argValues[1] = ((string)(sourceFunc));
            return ((string)(m_privateType.InvokeStatic("GetReplaceValue", m_argTypes, m_argValues)));
        }

        [ShadowingAttribute("AnalyseMark@2")]
        public static string AnalyseMark(string func, object[] dataEntities)
        {
            Type[] m_argTypes = new Type[2];
            object[] m_argValues = new object[2];
            m_argTypes[0] = typeof(string);
            m_argTypes[1] = typeof(object[]);
            m_argValues[0] = ((string)(func));
            m_argValues[1] = ((object[])(dataEntities));
            return ((string)(m_privateType.InvokeStatic("AnalyseMark", m_argTypes, m_argValues)));
        }
    }
}
