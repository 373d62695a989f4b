using System;

namespace Pelteza.Helper
{
    /// <summary>
    /// Source type for encryption and decryption keys
    /// </summary>
    public class Mode
    {
        /// <summary>
        /// Text output format of encryption results
        /// </summary>
        public enum OUTPUTFORMAT{
		    /// <summary>
		    /// Ordinal values matter because TextOutputModeMessage passes the format as an int, so
		    /// reordering changes its meaning.
		    /// </summary>
		    BASE64,
		    HEX
	    }
	    /// <summary>
	    /// Type of encryption/decryption activity
	    /// </summary>
	    public enum KEYTYPE{		
		    /// <summary>
		    /// Selects whether keys come from a password or from certificates.
		    /// </summary>
		    PASSWORD,
            CERTIFICATES
	    }
	    /// <summary>
	    /// License of encryption/decryption activity
	    /// </summary>
	    public enum LICENSETYPE{		
		    /// <summary>
		    /// Values are implicitly numbered from zero, so inserting a member shifts the meaning
		    /// of any stored ordinals.
		    /// </summary>
		    DEMO,
		    NORMAL,
            BUYPKI
	    }
    }

}
