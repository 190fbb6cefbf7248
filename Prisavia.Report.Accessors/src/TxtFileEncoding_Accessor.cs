/*
 * Gives test code reflective access to the static GetEncoding overloads and IsUTF8Bytes of
 * Prisavia.Report.TxtFileEncoding. The static constructor resolves the type once into
 * m_privateType. Each wrapper then passes an explicit Type[] signature and matching arguments to
 * PrivateType.InvokeStatic and casts the result back. Unlike the formula accessor, no argument
 * here is unwrapped from BaseShadow.
 */
namespace Prisavia.Report
{
    using Microsoft.VisualStudio.TestTools.UnitTesting;
    using System;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Provides a strongly-typed accessor for the <see cref="Prisavia.Report.TxtFileEncoding"/> class.
    /// </summary>
    [ShadowingAttribute("Prisavia.Report.TxtFileEncoding")]
    public class TxtFileEncoding_Accessor : BaseShadow {

        /// <summary>
        /// A type used to invoke any private member.
        /// </summary>
        protected static PrivateType m_privateType;

        /// <summary>
        /// Initializes static members of the TxtFileEncoding_Accessor class.
        /// </summary>
        static TxtFileEncoding_Accessor() {
            // Resolved once by assembly-qualified name before first use; if that fails, every
            // later use of this class throws TypeInitializationException.
            m_privateType = new PrivateType("Prisavia.Report, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null", "Prisavia.Report.TxtFileEncoding");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TxtFileEncoding_Accessor"/> class.
        /// </summary>
        public TxtFileEncoding_Accessor(PrivateObject a) : 
                base(a) {
        }

        /// <summary>
        /// Gets the type object to invoke static members.
        /// Corresponding private type is <see cref="Prisavia.Report.TxtFileEncoding"/>.
        /// </summary>
        public static PrivateType ShadowedType {
            get {
                return m_privateType;
            }
        }

        /// <summary>
        /// Attachs shadow.
        /// </summary>
        /// <param name="a">The private object.</param>
        public static TxtFileEncoding_Accessor AttachShadow(object a) {
            // Binds the instance to the shared PrivateType so that lookups resolve against
            // TxtFileEncoding.
            return new TxtFileEncoding_Accessor(new PrivateObject(a, m_privateType));
        }

        [ShadowingAttribute("GetEncoding@1")]
        public static Encoding GetEncoding(string fileName) {
            Type[] types = new Type[1];
            types[0] = typeof(string);
            object[] args = new object[1];
            args[0] = fileName;
            Encoding result = ((Encoding)(m_privateType.InvokeStatic("GetEncoding", types, args)));
            return result;
        }

        [ShadowingAttribute("GetEncoding@2")]
        public static Encoding GetEncoding(string fileName, Encoding defaultEncoding) {
            Type[] types = new Type[2];
            // Two overloads carry the same GetEncoding@2 tag, one taking (string, Encoding) and
            // the other (FileStream, Encoding). Only the types array tells them apart, so types[0]
            // must stay typeof(string) here.
            types[0] = typeof(string);
            types[1] = typeof(System.Text.Encoding);
            object[] args = new object[2];
            args[0] = fileName;
            args[1] = defaultEncoding;
            Encoding result = ((Encoding)(m_privateType.InvokeStatic("GetEncoding", types, args)));
            return result;
        }

        [ShadowingAttribute("GetEncoding@4")]
        public static Encoding GetEncoding(Encoding targetEncoding, byte byte1, byte byte2, byte byte3) {
            Type[] types = new Type[4];
            types[0] = typeof(System.Text.Encoding);
            types[1] = typeof(byte);
            types[2] = typeof(byte);
            types[3] = typeof(byte);
            object[] args = new object[4];
            args[0] = targetEncoding;
            args[1] = byte1;
            args[2] = byte2;
            // The three bytes are boxed as separate arguments. types[1] through types[3] must all
            // be typeof(byte), because typeof(int) would not match the byte parameters.
            args[3] = byte3;
            Encoding result = ((Encoding)(m_privateType.InvokeStatic("GetEncoding", types, args)));
            return result;
        }

        [ShadowingAttribute("GetEncoding@2")]
        public static Encoding GetEncoding(System.IO.FileStream fs, Encoding targetEncoding) {
            Type[] types = new Type[2];
            types[0] = typeof(System.IO.FileStream);
            types[1] = typeof(System.Text.Encoding);
            object[] args = new object[2];
            // The stream is passed through as-is: this wrapper neither opens, seeks nor disposes
            // it, so the caller owns its lifetime and position.
            args[0] = fs;
            args[1] = targetEncoding;
            Encoding result = ((Encoding)(m_privateType.InvokeStatic("GetEncoding", types, args)));
            return result;
        }

        [ShadowingAttribute("IsUTF8Bytes@1")]
        public static bool IsUTF8Bytes(byte[] data) {
            Type[] types = new Type[1];
            types[0] = typeof(byte[]);
            object[] args = new object[1];
            args[0] = data;
            // data is forwarded as the same array reference, not a copy, and the object result is
            // unboxed to bool.
            bool result = ((bool)(m_privateType.InvokeStatic("IsUTF8Bytes", types, args)));
            return result;
        }
    }
}
