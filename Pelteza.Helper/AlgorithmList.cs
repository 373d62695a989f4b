using System.Collections.Generic;


namespace Pelteza.Helper
{
    /// <summary>
    /// List of all recognized cryptographic algorithms
    /// </summary>
    public class AlgorithmList
    {
        /// <summary>
        /// Symmetric encryption algorithms
        /// </summary>
        public enum Symmetric { RIJNDAEL, AES, GOST }
        /// <summary>
        /// Assymetric keyexange algorithms
        /// </summary>
        public enum KeyExchange { RSA, DIH };
        /// <summary>
        /// Assymetric encryption algorithms
        /// </summary>
        public enum Assymetric { RSA, GOSTRF94, GOSTRF2001, USDST, STBRB };
        /// <summary>
        /// Hash function algorithms
        /// </summary>
        public enum Hash { MD5, SHA1, GOSTRF94, USDST, STBRB };
        /// <summary>
        /// Fixed HASH algorithm
        /// </summary>
        public static string SHA1 = "SHA1";
    }
}
