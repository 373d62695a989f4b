/*
 * Finds and removes the on-disk key container behind a certificate's private key. GetContainerName
 * asks crypt32 for the certificate's key-provider property with the two-call pattern: the first
 * call gets the size and the second fills a buffer. It then reads the container name from that
 * buffer. DeleteContainer turns the name into the path of the current user's RSA key file and
 * deletes it, unless StoreHelper.StoreIsInPersonal reports the certificate as held in the personal
 * store.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;

using Pelteza.Helper;

namespace Pelteza.Certificates.Helper {
    public class PrivateKeyHelper {
        /// <summary>
        /// Mirrors the native CRYPT_KEY_PROV_INFO layout. Field order and types must match it for
        /// PtrToStructure to read the buffer correctly.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 8)]
        public struct CryptKeyProviderInfo {
            [MarshalAs(UnmanagedType.LPWStr)]
            public string pwszContainerName;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string pwszProvName;
            public uint dwProvType;
            public uint dwFlags;
            public uint cProvParam;
            public IntPtr rgProvParam;
            public uint dwKeySpec;
        }

        public const uint CERT_KEY_PROV_INFO_PROP_ID = 2;

        #region externals

        [DllImport("crypt32.dll", SetLastError = true)]
        internal static extern bool CertGetCertificateContextProperty(
            IntPtr pCertContext,
            uint dwPropId,
            IntPtr pvData,
            ref uint pcbData);

        [DllImport("crypt32.dll", SetLastError = true)]
        internal static extern bool CryptFindCertificateKeyProvInfo(
            IntPtr pCertContext,
            uint dwFlags,
            ref uint pvReserved);

        #endregion

        #region

        public static string GetContainerName(X509Certificate2 certificate) {
            IntPtr pCryptKeyProviderInfo = IntPtr.Zero;
            String containerName = String.Empty;
            try {
                uint dataSize = 0;
                // The first call passes no buffer and only fills dataSize. It fails when the
                // certificate has no key-provider property, and "" is then returned.
                if (!PrivateKeyHelper.CertGetCertificateContextProperty(certificate.Handle, CERT_KEY_PROV_INFO_PROP_ID, IntPtr.Zero, ref dataSize)) {
                    return String.Empty; // GetLastError can be obtained by calling Marshal.GetLastWin32Error()
                }
                pCryptKeyProviderInfo = Marshal.AllocHGlobal((int)dataSize);
                PrivateKeyHelper.CryptKeyProviderInfo cryptKeyProviderInfo;
                if (PrivateKeyHelper.CertGetCertificateContextProperty(certificate.Handle, CERT_KEY_PROV_INFO_PROP_ID, pCryptKeyProviderInfo, ref dataSize)) {
                    // The LPWStr fields are copied into managed strings here, so containerName
                    // stays valid after the buffer is freed.
                    cryptKeyProviderInfo = (CryptKeyProviderInfo)Marshal.PtrToStructure(pCryptKeyProviderInfo, typeof(CryptKeyProviderInfo));
                    containerName = cryptKeyProviderInfo.pwszContainerName;
                }
                // Freed and zeroed on the normal path so that the finally block doesn't free it a
                // second time. The finally only frees it when an exception skips this step.
                if (pCryptKeyProviderInfo != IntPtr.Zero) {
                    Marshal.FreeHGlobal(pCryptKeyProviderInfo);
                    pCryptKeyProviderInfo = IntPtr.Zero;
                }
            }
            finally {
                if (pCryptKeyProviderInfo != IntPtr.Zero) {
                    Marshal.FreeHGlobal(pCryptKeyProviderInfo);
                }
            }
            return containerName;
        }

        public static void DeleteContainer(X509Certificate2 certificate) {
            string containerName = "";

            if (certificate == null) return;

            // Certificates that StoreIsInPersonal reports as personal keep their key file.
            if (StoreHelper.StoreIsInPersonal(certificate)) return;

            containerName = GetContainerName(certificate);

            if (String.IsNullOrEmpty(containerName)) return;

            WindowsIdentity identity = WindowsIdentity.GetCurrent();

            // The SID of the account running the code, so only that user's key folder is searched.
            String IdentityStr = identity.User.ToString();

            // Per-user RSA key folder: the user's SID, then the container's unique name (a hash
            // of its name) as the file name. Delete failures are ignored.
            String filePath =
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
                + @"\Microsoft\Crypto\RSA\" + IdentityStr + @"\" + new CspKeyContainerInfo(new CspParameters(1, null, containerName)).UniqueKeyContainerName;

            // Only that single file is removed. If it doesn't exist, nothing happens.
            try {
                if (File.Exists(filePath)) {
                    File.Delete(filePath);
                }
            }
            catch { }
        }
        #endregion
    }
}
