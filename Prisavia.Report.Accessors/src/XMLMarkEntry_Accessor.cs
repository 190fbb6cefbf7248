/*
 * Gives tests read and write access to the properties of Prisavia.Report.XMLMarkEntry. It does
 * this by calling the property accessor methods get_X and set_X by name on the wrapped
 * m_privateObject. An instance has to come from AttachShadow or the PrivateObject constructor,
 * since the class offers no parameterless constructor. Each get or set here reaches the live
 * target object, so values flow to and from that object rather than to a copy held by the
 * accessor.
 */
namespace Prisavia.Report
{
using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;


    [ShadowingAttribute("Prisavia.Report.XMLMarkEntry")]
    public class XMLMarkEntry_Accessor : BaseShadow
    {
        
        static XMLMarkEntry_Accessor()
        {
            // Locates the target type by its full display name once, before any member of this
            // class is used.
            m_privateType = new PrivateType("Prisavia.Report, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null", "Prisavia.Report.XMLMarkEntry");
        }
        
        /// <summary>
        /// The PrivateObject has to wrap an XMLMarkEntry, since every property call below is sent
        /// through it.
        /// </summary>
        public XMLMarkEntry_Accessor(PrivateObject a):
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
        
        public static XMLMarkEntry_Accessor AttachShadow(object a)
        {
            // Wraps an existing entry so tests can read and set its properties.
            return new XMLMarkEntry_Accessor(new PrivateObject(a, m_privateType));
        }

        #region Accessor for Property MarkName
        [ShadowingAttribute("MarkName")]
        public string MarkName
        {
            [ShadowingAttribute("get_MarkName@0")]
            get
            {
                // A property getter is an ordinary method named get_X with no parameters, so an
                // empty type array selects it.
                Type[] m_argTypes = new Type[0];
                object[] m_argValues = new object[0];
                return ((string)(m_privateObject.Invoke("get_MarkName", m_argTypes, m_argValues)));
            }
            [ShadowingAttribute("set_MarkName@1")]
            set
            {
                // The setter method set_X takes one argument, the new value, declared here as
                // string so the lookup matches.
                Type[] m_argTypes = new Type[1];
                object[] m_argValues = new object[1];
                m_argTypes[0] = typeof(string);
                m_argValues[0] = ((string)(value));
                m_privateObject.Invoke("set_MarkName", m_argTypes, m_argValues);
            }
        }
        #endregion

        #region Accessor for Property OutText
        [ShadowingAttribute("OutText")]
        public string OutText
        {
            [ShadowingAttribute("get_OutText@0")]
            get
            {
                Type[] m_argTypes = new Type[0];
                object[] m_argValues = new object[0];
                return ((string)(m_privateObject.Invoke("get_OutText", m_argTypes, m_argValues)));
            }
            [ShadowingAttribute("set_OutText@1")]
            set
            {
                Type[] m_argTypes = new Type[1];
                object[] m_argValues = new object[1];
                m_argTypes[0] = typeof(string);
                m_argValues[0] = ((string)(value));
                m_privateObject.Invoke("set_OutText", m_argTypes, m_argValues);
            }
        }
        #endregion

        #region Accessor for Property MarkKind
        [ShadowingAttribute("MarkKind")]
        public MarkKind MarkKind
        {
            [ShadowingAttribute("get_MarkKind@0")]
            get
            {
                Type[] m_argTypes = new Type[0];
                object[] m_argValues = new object[0];
                // The result is cast to the real enum type MarkKind, not to MarkKind_Accessor.
                return ((MarkKind)(m_privateObject.Invoke("get_MarkKind", m_argTypes, m_argValues)));
            }
            [ShadowingAttribute("set_MarkKind@1")]
            set
            {
                Type[] m_argTypes = new Type[1];
                object[] m_argValues = new object[1];
                // The enum value is declared with its own type so the lookup finds set_MarkKind's
                // single MarkKind parameter.
                m_argTypes[0] = typeof(MarkKind);
                m_argValues[0] = ((MarkKind)(value));
                m_privateObject.Invoke("set_MarkKind", m_argTypes, m_argValues);
            }
        }
        #endregion
    }
}
