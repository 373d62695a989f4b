/*
 * Static helpers that read fields from X.509 certificates, import certificates from files, base64
 * text, byte arrays or a URL, mail public certificates through MAPI, and re-export a personal
 * certificate under a new password. Subject and issuer values are taken by splitting the
 * distinguished-name string on commas or spaces, not by a real DN parser. The PFX paths show a
 * passwordForm dialog and then read the password from the shared static _password once the dialog
 * returns. CertificatesListImport and CertificateDownload run through CertificateImportFromFile,
 * and CertificateChangePassword runs through CertificateImportPersonal, so those methods show the
 * same prompts and follow the same error handling.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

using Pelteza.Helper;
using Pelteza.MAPI.Helper;

namespace Pelteza.Certificates.Helper
{
    public class CertificateHelper
    {
        #region Enums

        public enum CERTTYPE
        {
            EMAIL,
            AUTHCLIENT,
            AUTHSERVER,
            CODESIGN 
        }

        #endregion

        #region Public variables

        /// <summary>
        /// Shared password slot that the PFX import paths read right after passwordForm closes. It
        /// is public and static, so it holds the last value for every caller, and none of these
        /// methods clears it.
        /// </summary>
        public static string _password = "";

        #endregion

        #region Public methods

        /// <summary>
        /// Certificate owner name 
        /// </summary>
        public static string GetCertificateOwnerName(X509Certificate2 certificate)
        {
            // Stays null when no comma-separated part contains "CN=", and the caller then gets
            // null.
            string ownerName = null;
            if (certificate == null)
            {
                throw new ArgumentNullException(Resources.ERROR_CERT_EMPTY);
            }
            string subjectName = certificate.SubjectName.Name;
            foreach (string subj in subjectName.Split(','))
            {
                // Contains rather than StartsWith, so the first part that holds "CN=" anywhere is
                // used.
                if (subj.Contains("CN="))
                {
                    // The name follows "CN=": for "O=Acme, CN=Jo" the part " CN=Jo" gives "Jo", and
                    // a CN written first gives its whole name too.
                    ownerName = subj.Substring(subj.IndexOf("CN=") + 3);
                    break;
                }
            }
            return ownerName;
        }


        /// <summary>
        /// Certificate email
        /// </summary>
        public static string GetCertificateEmail(X509Certificate2 certificate)
        {
            string email = null;
            if (certificate == null)
            {
                throw new ArgumentNullException(Resources.ERROR_CERT_EMPTY);
            }
            string subjectName = certificate.SubjectName.Name;
            // Splits on spaces rather than commas, so a value containing spaces is broken across
            // pieces; the comma that ends a part is trimmed.
            foreach (string subj in subjectName.Split(' '))
            {
                if (subj.Contains("E="))
                {
                    //Get Email from Subject structure
                    email = subj.Substring(2).TrimEnd(',');
                    break;
                }
            }
            return email;
        }


        /// <summary>
        /// Certificate Address (City, State, Country)
        /// </summary>
        public static string GetCertificateAddress(X509Certificate2 certificate)
        {
            string city = "";
            string state = "";
            string country = "";
            if (certificate == null)
            {
                throw new ArgumentNullException(Resources.ERROR_CERT_EMPTY);
            }
            string subjectName = certificate.SubjectName.Name;
            // There is no break, so for each field the last matching piece wins.
            foreach (string subj in subjectName.Split(' '))
            {
                if (subj.Contains("L="))
                {
                    city = subj.Substring(2).TrimEnd(',');
                }
                if (subj.Contains("S="))
                {
                    state = subj.Substring(2).TrimEnd(',');
                }
                if (subj.Contains("C="))
                {
                    country = subj.Substring(2).TrimEnd(',');
                }
            }
            // Always two commas, with empty slots for missing parts: "L=Madrid, S=Madrid, C=ES"
            // gives "Madrid,Madrid,ES", and a subject with only C=ES gives ",,ES".
            return (city+","+state+","+country);
        }


        /// <summary>
        /// Certificate Issuer name 
        /// </summary>
        public static string GetCertificateIssuerName(X509Certificate2 certificate)
        {
            if (certificate == null)
            {
                throw new ArgumentNullException(Resources.ERROR_CERT_EMPTY);
            }
            String issuerName = certificate.IssuerName.Name;
            // For "CN=Root CA, O=Acme", fields[1] is "Root CA, O", and cutting at the comma leaves
            // "Root CA".
            String[] fields = issuerName.Split('=');
            // Takes the value of the issuer's first part, the text between the first "=" and the
            // comma that follows it. An issuer with no "=" throws IndexOutOfRangeException.
            return fields[1].Split(',')[0];
        }


        /// <summary>
        /// Certificate key usages
        /// </summary>
        public static string GetCertificateKeyUsage(X509Certificate2 certificate)
        {
            string keyUsage = "";
            if (certificate == null)
            {
                throw new ArgumentNullException(Resources.ERROR_CERT_EMPTY);
            }
            foreach (X509Extension ext in certificate.Extensions)
            {
                if (ext.Oid.Value == "2.5.29.37")
                {
                    X509EnhancedKeyUsageExtension usageExtension = (X509EnhancedKeyUsageExtension)ext;
                    foreach (Oid oid in usageExtension.EnhancedKeyUsages)
                    {
                        // Names are joined with no separator, so "Client Authentication" plus
                        // "Secure Email" gives "Client AuthenticationSecure Email". The result is
                        // "" when the extension is absent, and a null friendly name adds nothing.
                        keyUsage += oid.FriendlyName;
                    }
                }
            }
            return keyUsage;
        }

        /// <summary>
        /// Show certificate details
        /// </summary>
        public static void CertificateView(X509Certificate2 certificate)
        {
            if (certificate == null)
            {
                throw new ArgumentNullException(Resources.ERROR_CERT_EMPTY);
            }
            // Opens the modal Windows certificate dialog, so this call blocks until the user
            // closes it.
            X509Certificate2UI.DisplayCertificate(certificate);
            return;
        }

        public static bool CertificateCheckForDecrypt(X509Certificate2 certificate)
        {
            if (certificate == null)
            {
                throw new ArgumentNullException(Resources.ERROR_CERT_EMPTY);
            }
            // This only reports whether a private key is linked. It does not try the key.
            return certificate.HasPrivateKey;
        }

        /// <summary>
        /// Import a certificate from a file
        /// </summary>
        public static X509Certificate2 CertificateImportFromFile(string fileName)
        {
            bool isPFX = false; 
            bool isCER = false; 
            X509Certificate2 certificate = null;
            if (String.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException(Resources.ERROR_FILENAME_EMPTY);
            }
            // A missing file is reported as an ArgumentNullException that carries the formatted
            // file name.
            if (!File.Exists(fileName))
            {
                throw new ArgumentNullException(String.Format(Resources.ERROR_FILE_NOTEXIST, fileName));
            }
            // Only the file's extension is upper-cased. The resource values are compared exactly
            // as they are stored.
            isPFX = (Path.GetExtension(fileName).ToUpper() == "." + Resources.CERTFILE_EXT_PFX);
            isCER = (Path.GetExtension(fileName).ToUpper() == "." + Resources.CERTFILE_EXT_CER);
            // A file that matches neither extension falls through and returns null without an
            // error.
            if (isPFX)
            {
                passwordForm pwd = new passwordForm(false);
                pwd.TopMost = true;
                pwd.ShowDialog();
                // If the dialog leaves _password empty, for example when the user cancels, the
                // method returns null.
                if (!String.IsNullOrEmpty(_password))
                {
                  try
                  {
                      // Exportable lets CertificateChangePassword re-export the key later. The
                      // constructor, unlike Import, also works where certificates are immutable (Mono).
                      certificate = new X509Certificate2(fileName, _password, X509KeyStorageFlags.Exportable);
                  }
                  catch (Exception ex)
                  {
                      // PFX failures are wrapped and rethrown, whereas .cer failures below are
                      // only shown to the user.
                      throw new Exception(Resources.ERROR_CERT_FROM_PFX +
                          ex.Message);
                  }
                }
            }
            else if (isCER)
            {
                try
                {
                    certificate = new X509Certificate2(fileName);
                }
                catch (Exception ex)
                {
                    // A .cer failure is only shown to the user. The method then returns null
                    // instead of throwing.
                    UserMessage.ErrorMessage(Resources.ERROR_CERT_FROM_CER +
                        ex.Message);

                }
            }
            return certificate;
        }

        /// <summary>
        /// Import certificates from a list of files
        /// </summary>
        public static X509Certificate2Collection CertificatesListImport(string[] fileNames)
        {
            X509Certificate2Collection myCerts = new X509Certificate2Collection();
            X509Certificate2 myCert;
            // A null or empty list throws before any file is touched.
            if (fileNames == null || fileNames.Length == 0)
            {
                throw new ArgumentNullException(Resources.ERROR_FILELIST_EMPTY);
            }
            foreach (string fileName in fileNames)
            {
                try
                {
                    // One failing file aborts the whole list and discards the certificates
                    // collected so far. A file that gives no certificate is skipped.
                    myCert = CertificateImportFromFile(fileName);
                    if (myCert != null) myCerts.Add(myCert);
                }
                catch (Exception ex)
                {
                    throw new Exception(String.Format(Resources.ERROR_CERT_FROM_FILE,
                        fileName, ex.Message));
                }
            }
            return myCerts;
        }

        /// <summary>
        /// Import a certificate from base64 array
        /// </summary>
        public static X509Certificate2 CertificateImport(string certificate)
        {
            byte[] certArray = null;
            if (String.IsNullOrEmpty(certificate))
            {
                throw new ArgumentNullException(Resources.ERROR_CERT_EMPTY);
            }
            try
            {
                // Malformed base64 is rethrown with the decoder's message appended.
                certArray = Convert.FromBase64String(certificate);
            }
            catch (Exception ex)
            {
                throw new Exception(Resources.ERROR_FROM_BASE64 +
                    ex.Message);
            }
            // Zero decoded bytes return null instead of reaching the byte overload, which would
            // throw.
            if (certArray != null && certArray.Length > 0)
            {
                return CertificateImport(certArray);
            }
            return null;
        }

        /// <summary>
        /// Import a certificate from an array
        /// </summary>
        public static X509Certificate2 CertificateImport(byte[] certificate)
        {
            X509Certificate2 myCert = null;

            if (certificate == null || certificate.Length == 0)
            {
                throw new ArgumentNullException(Resources.ERROR_CERT_EMPTY);
            }
            try
            {
                // No password is passed, so this serves public certificate data. Any failure is
                // replaced by one generic error, and the original exception is dropped.
                myCert = new X509Certificate2(certificate);
            }
            catch
            {
                throw new Exception(Resources.ERROR_CERT_IMPORT);
            }
            return myCert;
        }


        /// <summary>
        /// Import a personal certificate from base64 string
        /// </summary>
        public static X509Certificate2 CertificateImportPersonal(string certificate, SecureString password)
        {
            byte[] certArray = null;
            if (String.IsNullOrEmpty(certificate))
            {
                throw new ArgumentNullException(Resources.ERROR_CERT_EMPTY);
            }
            try
            {
                // Decoded the same way as in CertificateImport(string); only the overload it hands
                // off to differs.
                certArray = Convert.FromBase64String(certificate);
            }
            catch (Exception ex)
            {
                throw new Exception(Resources.ERROR_FROM_BASE64 +
                    ex.Message);
            }
            if (certArray != null && certArray.Length > 0)
            {
                return CertificateImportPersonal(certArray, password);
            }
            return null;
        }

        /// <summary>
        /// Import a personal certificate from array
        /// </summary>
        public static X509Certificate2 CertificateImportPersonal(byte[] certificate, SecureString password)
        {
            X509Certificate2 myCert = null;
            if (certificate == null || certificate.Length == 0)
            {
                throw new ArgumentNullException(Resources.ERROR_CERT_EMPTY);
            }
            // Only null is rejected here; an empty SecureString still reaches the first import
            // attempt.
            if (password == null)
            {
                throw new ArgumentNullException(Resources.ERROR_PASSWORD_EMPTY);
            }
            try
            {   
                try
                {
                  // First attempt uses the caller's password. Its failure is swallowed so that the
                  // user can be prompted instead.
                  myCert = new X509Certificate2(certificate, password, X509KeyStorageFlags.Exportable);
                }
                catch { }
                // Reached both when the given password fails and when the data can't be read at
                // all; both cases lead to the prompt.
                if (myCert == null)
                {
                    passwordForm pwd = new passwordForm(false);
                    pwd.TopMost = true;
                    pwd.ShowDialog();
                    if (!String.IsNullOrEmpty(_password))
                    {
                        try
                        {
                            // Exportable, as in the first attempt, so that CertificateChangePassword
                            // can export the key again.
                            myCert = new X509Certificate2(certificate, _password, X509KeyStorageFlags.Exportable);
                        }
                        catch (Exception ex)
                        {
                            // A failure with the typed password is only shown to the user, and the
                            // method returns null.
                            UserMessage.ErrorMessage(Resources.ERROR_CERT_FROM_PFX +
                                ex.Message);
                        }
                    }
                }
            }
            catch 
            {
                // Anything else thrown while prompting is turned into the generic import error.
                throw new Exception(Resources.ERROR_CERT_IMPORT);
            }
            return myCert;
        }

        /// <summary>
        /// Download a certificate from url
        /// </summary>
        public static X509Certificate2 CertificateDownload(string url)
        {
            if (String.IsNullOrEmpty(url))
            {
                throw new ArgumentNullException(Resources.ERROR_URL_EMPTY);
            }
            try 
            {
                // An invalid URL throws here. Errors already wrapped by the Uri overload are
                // wrapped again, so the MSG_ERROR_URL prefix then appears twice.
                Uri uri = new Uri(url);
                return CertificateDownload(uri);
            }
            catch (Exception ex)
            {
                throw new Exception(Resources.MSG_ERROR_URL + ex.Message);
            }
        }

        /// <summary>
        /// Download a certificate from url
        /// </summary>
        public static X509Certificate2 CertificateDownload(Uri url)
        {
            if (url == null || String.IsNullOrEmpty(url.ToString()))
            {
                throw new ArgumentNullException(Resources.ERROR_URI_EMPTY);
            }
            string tempFile = "";
            try 
            {
                WebClient webClient = new WebClient();
                string tempName = url.Segments[url.Segments.Length - 1];
                tempFile = Path.GetTempPath() + @"\" + tempName;
                // An existing temp file with the same name is overwritten, and the downloaded file
                // is left in the temp folder afterwards.
                webClient.DownloadFile(url, tempFile);
                if (File.Exists(tempFile) && new FileInfo(tempFile).Length > 0)
                {
                    return CertificateImportFromFile(tempFile);
                }
                else
                {
                    // Missing or zero-length downloads are caught just below and rethrown with the
                    // URL prefix.
                    throw new Exception(Resources.MSG_ERROR_DOWNLOADCERTIFICATE);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(Resources.MSG_ERROR_URL + ex.Message);
            }
        }


        /// <summary>
        /// Send certificates by email
        /// </summary>
        public static void CertificatesSendByEmail(X509Certificate2Collection myCerts, X509Certificate2Collection friendCerts)
        {
            // Only myCerts is checked. A null friendCerts makes the recipient loop throw, and that
            // exception is wrapped by the catch.
            if (myCerts == null || myCerts.Count == 0)
            {
                throw new ArgumentNullException(Resources.ERROR_CER_EMPTY);
            }
            Pelteza.MAPI.Helper.MAPI mapi = new Pelteza.MAPI.Helper.MAPI();
            try
            {
                //Attach my certificates
                foreach(X509Certificate2 myCert in myCerts)
                {
                    // The file is named after the owner's CN. Certificates that share an owner
                    // name reuse one path, so each later file overwrites the earlier one.
                    string filename = Path.GetTempPath() +
                       "\\" + GetCertificateOwnerName(myCert) + "." +
                       Resources.CERTFILE_EXT_CER;
                    if (File.Exists(filename))
                    {
                        File.Delete(filename);
                    }
                    // X509ContentType.Cert exports only the public certificate, never the private
                    // key.
                    File.WriteAllBytes(filename, myCert.Export(X509ContentType.Cert));
                    if (File.Exists(filename))
                    {
                        mapi.AddAttachment(filename);
                    }
                }
                
                //Send the email
                foreach(X509Certificate2 friendCert in friendCerts)
                {
                    // GetCertificateEmail returns null when there is no "E=" part, and that null
                    // is passed to MAPI as it is.
                    mapi.AddRecipientTo(GetCertificateEmail(friendCert));
                }
                // Subject and body text come from resources.
                mapi.SendMailPopup(Resources.EMAIL_CERTS_TITLE, Resources.SendCertificates);
            }
            catch (Exception ex)
            {
                throw new Exception(Resources.ERROR_CERTS_EMAIL + ex.Message);
            }
            return;
        }


        /// <summary>
        /// Change a certificate PIN
        /// </summary>
        /// <param name="certificate"></param>
        /// <param name="oldPassword"></param>
        /// <param name="newPassword"></param>
        public static string CertificateChangePassword(string certificate, SecureString oldPassword, SecureString newPassword)
        {
            if (String.IsNullOrEmpty(certificate))
            {
                throw new ArgumentNullException(Resources.ERROR_CERT_EMPTY);
            }
            // Unlike CertificateImportPersonal, these checks also reject empty passwords.
            if (oldPassword == null || oldPassword.Length == 0)
            {
                throw new ArgumentNullException(Resources.ERROR_PASSWORD_EMPTY);
            }
            if (newPassword == null || newPassword.Length == 0)
            {
                throw new ArgumentNullException(Resources.ERROR_PASSWORD_EMPTY);
            }
            // If oldPassword fails, the user is prompted; a cancelled or failed prompt yields
            // null, and the method returns null.
            X509Certificate2 myCert = CertificateImportPersonal(certificate, oldPassword);
            if (myCert != null && !myCert.HasPrivateKey)
            {
                // Without a private key there is nothing to protect with a new password, so the
                // serial number is reported instead.
                throw new Exception(String.Format(Resources.ERROR_NOT_SECRETKEY, myCert.SerialNumber));
            }
            if (myCert != null)
            {
                //Export certificate in new Base64
                return Convert.ToBase64String(myCert.Export(X509ContentType.Pfx, newPassword));
            }
            return null;
        }
        #endregion
    }
}
