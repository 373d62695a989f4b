using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Pelteza.Helper
{
    /// <summary>
    /// Conversions between protected and plain values
    /// </summary>
    public class Convertor
    {
        /// <summary>
        /// Returns the plain text of a SecureString; the unmanaged copy is zeroed and freed.
        /// </summary>
        public static string ToUnsecureString(SecureString securePassword)
        {
            if (securePassword == null)
            {
                throw new ArgumentNullException("securePassword");
            }
            IntPtr unmanagedString = IntPtr.Zero;
            try
            {
                unmanagedString = Marshal.SecureStringToGlobalAllocUnicode(securePassword);
                return Marshal.PtrToStringUni(unmanagedString);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(unmanagedString);
            }
        }
    }
}
