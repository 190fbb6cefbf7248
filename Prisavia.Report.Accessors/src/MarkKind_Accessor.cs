/*
 * Gives tests access to the enum Prisavia.Report.MarkKind through MSTest's PrivateType and
 * PrivateObject reflection wrappers. A static constructor binds m_privateType to the enum by
 * assembly-qualified name before any member runs. Instance members read or write through the
 * inherited m_privateObject. The static members fetch the enum's named values as static fields.
 */
namespace Prisavia.Report
{
using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;


    [ShadowingAttribute("Prisavia.Report.MarkKind")]
    public class MarkKind_Accessor : BaseShadow
    {
        
        static MarkKind_Accessor()
        {
            // The type is found by its display name, so the target assembly must resolve with
            // exactly this name, version and culture, or the PrivateType cannot be built.
            m_privateType = new PrivateType("Prisavia.Report, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null", "Prisavia.Report.MarkKind");
        }
        
        public MarkKind_Accessor(PrivateObject a):
                base(a)
        {
        }
        
        /// <summary>
        /// Wraps a new instance of the target type, created with no constructor arguments, so tests
        /// can work with an enum value without first obtaining one.
        /// </summary>
        public MarkKind_Accessor():
                base(new PrivateObject(m_privateType.ReferencedType, null))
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
        
        public static MarkKind_Accessor AttachShadow(object a)
        {
            // Wraps an existing MarkKind value. m_privateType tells PrivateObject which type's
            // members to look up.
            return new MarkKind_Accessor(new PrivateObject(a, m_privateType));
        }

        #region Accessor for Field value__
        /// <summary>
        /// value__ is the instance field the runtime gives every enum to hold its underlying
        /// number. Getting it returns the integer behind the wrapped value, and setting it changes
        /// that number on the wrapped object.
        /// </summary>
        [ShadowingAttribute("value__")]
        public int value__
        {
            get
            {
                return ((int)(m_privateObject.GetField("value__")));
            }
            set
            {
                m_privateObject.SetField("value__", value);
            }
        }
        #endregion

        #region Accessor for Field StartElement
        [ShadowingAttribute("StartElement")]
        public static MarkKind StartElement
        {
            get
            {
                // Enum members are stored as static fields, so each named value is fetched by its
                // field name and cast back to MarkKind.
                return ((MarkKind)(m_privateType.GetStaticField("StartElement")));
            }
        }
        #endregion

        #region Accessor for Field EndElement
        [ShadowingAttribute("EndElement")]
        public static MarkKind EndElement
        {
            get
            {
                return ((MarkKind)(m_privateType.GetStaticField("EndElement")));
            }
        }
        #endregion

        #region Accessor for Field ClosedElement
        [ShadowingAttribute("ClosedElement")]
        public static MarkKind ClosedElement
        {
            get
            {
                return ((MarkKind)(m_privateType.GetStaticField("ClosedElement")));
            }
        }
        #endregion
    }
}
