using System.ComponentModel;

namespace Pelteza.Cryptography
{
    /// <summary>
    /// Parameters of password-based encryption
    /// </summary>
    public class EncryptParameters
    {
        /// <summary>
        /// The password is handed in by the caller
        /// </summary>
        [Category("Mode"), Description("Password is given by the caller")]
        public bool ExtPassword { get; set; }
    }
}
